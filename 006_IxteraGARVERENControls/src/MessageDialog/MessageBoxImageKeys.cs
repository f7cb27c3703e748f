namespace Ixtera.GARVEREN.Controls.MessageDialog
{
    /// <summary>
    /// Contains keys for wpf themes 
    /// </summary>
    public static class MessageBoxImageKeys
    {
        /// <summary>
        /// Unique name for message box icons
        /// </summary>
        public static string MessageBoxImage_AlertHigh = "04_007_AlertHigh";

        /// <summary>
        ///  Unique name for message box icons
        /// </summary>
        public static string MessageBoxImage_AlertHighHigh = "04_008_AlertHighHigh";

        /// <summary>
        /// Unique name for message box icons
        /// </summary>
        public static string MessageBoxImage_AlertLow = "04_009_AlertLow";

        /// <summary>
        /// Unique name for message box icons
        /// </summary>
        public static string MessageBoxImage_AlertLowLow = "04_010_AlertLowLow";

        /// <summary>
        /// Unique name for message box icons
        /// </summary>
        public static string MessageBoxImage_Error = "04_004_Error";

        /// <summary>
        /// Unique name for message box icons
        /// </summary>
        public static string MessageBoxImage_Info = "04_001_Information";

        /// <summary>
        /// Unique name for message box icons
        /// </summary>
        public static string MessageBoxImage_ProcessError = "04_005_ErrorProcess";

        /// <summary>
        /// Unique name for message box icons
        /// </summary>
        public static string MessageBoxImage_Question = "04_002_Question";

        /// <summary>
        /// Unique name for message box icons
        /// </summary>
        public static string MessageBoxImage_Warning = "04_003_Warning";

        /// <summary>
        /// Unique name for message box Images
        /// </summary>
        public static string MessageBoxImageBG_Process = "GARVEREN_BG_S06";

        /// <summary>
        /// Unique name for message box Image
        /// </summary>
        public static string MessageBoxImageBG_ProcessError = "GARVEREN_BG_S21";

        /// <summary>
        /// Unique name for message box Image
        /// </summary>
        public static string MessageBoxImageBG_ProcessHigh = "GARVEREN_BG_S21";

        /// <summary>
        /// Unique name for message box Image
        /// </summary>
        public static string MessageBoxImageBG_ProcessHighHigh = "GARVEREN_BG_S24";

        /// <summary>
        /// Unique name for message box Image
        /// </summary>
        public static string MessageBoxImageBG_System_Error = "GARVEREN_BG_S21";
        
        /// <summary>
        /// Unique name for message box foreground
        /// </summary>
        public static string MessageBoxImageFG_Process_AlertHigh = "GARVEREN_FG_S01";

        /// <summary>
        /// Unique name for message box foreground
        /// </summary>
        public static string MessageBoxImageFG_Process_AlertHighHigh = "GARVEREN_FG_S01";

        /// <summary>
        /// Unique name for message box foreground
        /// </summary>
        public static string MessageBoxImageFG_Process_AlertLow = "GARVEREN_FG_S01";

        /// <summary>
        /// Unique name for message box foreground
        /// </summary>
        public static string MessageBoxImageFG_Process_AlertLowLow = "GARVEREN_FG_S01";

        /// <summary>
        /// Unique name for message box foreground
        /// </summary>
        public static string MessageBoxImageFG_Process_Error = "GARVEREN_FG_S01";

        /// <summary>
        /// Unique name for message box foreground
        /// </summary>
        public static string MessageBoxImageFG_Process_Information = "GARVEREN_FG_S07";

        /// <summary>
        /// Unique name for message box foreground
        /// </summary>
        public static string MessageBoxImageFG_Process_Question = "GARVEREN_FG_S07";
        
        /// <summary>
        /// Unique name for message box foreground
        /// </summary>
        public static string MessageBoxImageFG_Process_Warning = "GARVEREN_BG_S21";

        /// <summary>
        /// Unique name for message box foreground
        /// </summary>
        public static string MessageBoxImageFG_System_Information = "GARVEREN_FG_S07";

        /// <summary>
        /// Unique name for message box foreground
        /// </summary>
        public static string MessageBoxImageFG_System_Question = "GARVEREN_FG_S07";

        /// <summary>
        /// Unique name for message box foreground
        /// </summary>
        public static string MessageBoxImageFG_System_Warning = "GARVEREN_BG_S21";
    }
}
