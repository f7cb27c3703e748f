/*
 * String constants naming GARVEREN style resources, usable where a compile-time constant is
 * required, such as attribute arguments or switch cases. Each value equals the Description text of
 * the matching StyleResourceKey member; TextBoxSingleline differs from that member's name only in
 * letter case. Because these are const, callers compile the strings into their own assemblies, so
 * a changed value reaches them only after they are rebuilt.
 */
namespace Ixtera.GARVEREN.Controls.Resources
{
    public static class StyleResourceKeysConsts
    {
        public const string TextBoxSingleline = "GARVEREN_TextBox_SingleLine";
        public const string TextBoxMultiLine = "GARVEREN_TextBox_MultiLine";
        public const string WatermarkTextBoxSingleLine = "GARVEREN_WatermarkTextBox_SingleLine";
        public const string CaptionContentBox = "GARVEREN_ContentBoxCaption";
        public const string PasswordBox = "GARVEREN_PasswordBox";
        public const string TextBlock = "GARVEREN_TextBlock";
        public const string TextBlockContentBoxHeader = "GARVEREN_TextBlock_HeaderedContentControl_Header";
        public const string TextBlockContentBoxLabel = "GARVEREN_Dialog_TextBlock";
        public const string TextBlockContentBoxValue = "GARVEREN_Dialog_ReadOnly_TextBlock";
        public const string CheckBox = "GARVEREN_CheckBox";
        public const string ButtonToolbar = "GARVEREN_Toolbar_Button";
        public const string ButtonContentBoxHeader = "GARVEREN_ContentBoxButton";
        /// <summary>
        /// Same string as StyleResourceKey.ButtonHyperlink, which names a Dialog link TextBlock
        /// style rather than a button style.
        /// </summary>
        public const string ButtonHyperlink = "GARVEREN_Dialog_Content_Link_TextBlock";
        public const string ButtonPrimary = "GARVEREN_Button_Primary";
        public const string ButtonSecondary = "GARVEREN_Button_Secondary";
        public const string ButtonTertiary = "GARVEREN_Button_Tertiary";
        /// <summary>
        /// The split button keys carry no GARVEREN_ prefix, as in StyleResourceKey; lookups must
        /// use this exact text.
        /// </summary>
        public const string SplitButtonPrimary = "SplitButtonPrimaryStyle";
        public const string SplitButtonSecondary = "SplitButtonSecondaryStyle";
        public const string ToggleButtonContentBoxHeader = "GARVEREN_ToggleButton";
        public const string ToggleButtonToolbar = "GARVEREN_Toolbar_ToggleButton";
        public const string ComboBox = "GARVEREN_ComboBox";
        public const string ComboBoxItem = "GARVEREN_ComboBox_ComboBoxItem";
        public const string ComboBoxItem_SelectionIndication = "GARVEREN_ComboBox_ComboBoxItem_SelectIndicator";
        public const string Hyperlink = "GARVEREN_Hyperlink";
        public const string ScrollBar = "GARVEREN_ScrollBar";
        public const string ScrollViewer = "GARVEREN_ScrollViewer";
        public const string TabControl = "GARVEREN_TabControl";
        public const string TabItem = "GARVEREN_TabItem";
        public const string ProgressBar = "GARVEREN_ProgressBar";
        /// <summary>
        /// ProgressDots has no StyleResourceKey member, while StyleResourceKey.ContentBox has no
        /// constant here but shares HeaderedContentControl's string.
        /// </summary>
        public const string ProgressDots = "GARVEREN_ProgressDots";
        public const string ProgressBarCircle = "GARVEREN_SmallProgressCircle";
        public const string ListBox = "GARVEREN_ListBox";
        public const string ListBoxItem = "GARVEREN_ListBoxItem_SelectionIndication";
        public const string ListBoxSingleLine = "GARVEREN_RadioButtonListBox";
        public const string TreeView = "GARVEREN_TreeView";
        public const string TreeViewItem = "GARVEREN_TreeView_TreeViewItem";
        public const string HeaderedContentControl = "GARVEREN_HeaderedContentControl";
    }
}
