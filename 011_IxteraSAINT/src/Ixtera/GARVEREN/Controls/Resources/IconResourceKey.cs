/*
 * Defines a fixed set of icon keys for the controls as int-backed enum members. Each member is
 * paired, through a System.ComponentModel DescriptionAttribute, with a resource-name string, which
 * code can read from the member's field by reflection. The member name and that string often
 * differ, so the string, not the name, is the text to match. Values run without gaps from 0 to 202
 * in declaration order.
 */
namespace Ixtera.GARVEREN.Controls.Resources
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Every member has an explicit value, so moving a line keeps each number. A new member should
    /// take 203 to keep the run gapless. Reusing a number would make two names aliases of one
    /// value, and converting that value back to a name could then give either of them.
    /// </summary>
    public enum IconResourceKey : int
    {
        /// <summary>
        /// Description strings are underscore-separated. Most have five parts: numeric segments
        /// first, then a name part, as in 02_002_24_24_Add. In many entries, starting with
        /// AlertStateOutOfService below, the second segment is the literal text xxx rather than
        /// digits.
        /// </summary>
        [Description("02_002_24_24_Add")]
        Add = 0,

        [Description("02_061_24_24_AddBookmark")]
        AddBookmark = 1,

        [Description("03_016_48_48_AddComment")]
        AddComment = 2,

        /// <summary>
        /// The AlertState members map to strings spelled AlarmState and Outof, so searching the
        /// sources for the member name will not find its resource string.
        /// </summary>
        [Description("04_xxx_24_24_AlarmStateOutofService")]
        AlertStateOutOfService = 3,

        [Description("04_xxx_24_24_AlarmStateShelved")]
        AlertStateShelved = 4,

        [Description("04_xxx_48_48_AlertsAcknowledged")]
        AlertsAcknowledged = 5,

        [Description("04_xxx_48_48_AlertsOutofService")]
        AlertsOutOfService = 6,

        [Description("04_xxx_48_48_AlertsShelved")]
        AlertsShelved = 7,
        
        /// <summary>
        /// Reminder sits between AlertsShelved and Alert, and AlertStateOutOfService sits before
        /// the Alerts group, so value order follows name order only in stretches.
        /// </summary>
        [Description("04_xxx_48_48_Reminder")]
        Reminder = 8,

        [Description("03_025_48_48_Alert")]
        Alert = 9,

        /// <summary>
        /// AlertHigh through AlertLowLow, like Error, ErrorProcess, FatalError, Information,
        /// Question and Warning, have only three segments and lack the number pair that other
        /// strings carry. For example, splitting 04_007_AlertHigh on underscores yields three
        /// pieces, not five.
        /// </summary>
        [Description("04_007_AlertHigh")]
        AlertHigh = 10,

        [Description("04_008_AlertHighHigh")]
        AlertHighHigh = 11,

        [Description("04_009_AlertLow")]
        AlertLow = 12,

        [Description("04_010_AlertLowLow")]
        AlertLowLow = 13,

        [Description("02_053_24_24_YLabelBottom")]
        AlignLabelBottom = 14,

        [Description("02_055_24_24_YValueHorizontal")]
        AlignLabelHorizontal = 15,

        [Description("02_052_24_24_YLabelTop")]
        AlignLabelTop = 16,

        [Description("02_054_24_24_YValueVertical")]
        AlignLabelVertical = 17,

        /// <summary>
        /// The name part here contains an underscore itself: splitting
        /// 02_033_24_24_HelpNavigation_back yields six pieces. Code that reads the name from a
        /// fixed position must allow for this.
        /// </summary>
        [Description("02_033_24_24_HelpNavigation_back")]
        Backward = 18,

        [Description("05_050_24_24_BatchStateIndicator")]
        BatchStateIndicator = 19,

        [Description("05_030_24_24_Bookmark")]
        Bookmark = 20,

        [Description("02_037_24_24_Browse")]
        Browse = 21,

        [Description("02_102_24_24_CertificateState")]
        CertificateState = 22,

        [Description("02_026_24_24_CheckBox")]
        Check = 23,

        [Description("02_104_24_24_Checked")]
        Checked = 24,

        [Description("03_002_24_24_CircleSmall")]
        Circle = 25,

        [Description("02_083_24_24_Close")]
        Close = 26,

        /// <summary>
        /// CloseBranch uses the plain TreeviewBullet string, while OpenBranch at 96 uses
        /// TreeviewBulletOpen. The pair is told apart only by that suffix.
        /// </summary>
        [Description("02_060_24_24_TreeviewBullet")]
        CloseBranch = 27,

        [Description("02_084_24_24_CloseMonitoring")]
        CloseMultimonitoring = 28,

        [Description("03_013_48_48_Comment")]
        Comment = 29,

        [Description("02_003_24_24_Confirm")]
        Confirm = 30,

        [Description("03_022_48_48_ConfirmComment")]
        ConfirmComment = 31,

        [Description("05_043_16_16_ControlAuto")]
        ControlModeAuto = 32,

        [Description("05_018_16_16_ControlCalculated")]
        ControlModeCalculated = 33,

        /// <summary>
        /// RemoteCalculated and Unknown sit inside the ControlMode run, share its 16_16 segments
        /// and 05 prefix, and lack the prefix in their names. Unknown's string is ControlUnknown.
        /// </summary>
        [Description("05_xxx_16_16_RemoteCalculated")]
        RemoteCalculated = 34,

        [Description("05_xxx_16_16_ControlUnknown")]
        Unknown = 35,

        [Description("05_017_16_16_ControlCascade")]
        ControlModeCascade = 36,

        [Description("05_051_16_16_ControlLocal")]
        ControlModeLocal = 37,

        [Description("05_015_16_16_ControlManually")]
        ControlModeManually = 38,

        [Description("05_044_16_16_ControlOff")]
        ControlModeOff = 39,

        [Description("05_016_16_16_ControlProfile")]
        ControlModeProfile = 40,

        [Description("05_013_16_16_ControlRemote")]
        ControlModeRemote = 41,

        [Description("02_036_24_24_Copy")]
        Copy = 42,

        [Description("02_010_24_24_Delete")]
        Delete = 43,

        [Description("02_062_24_24_DeleteBookmark")]
        DeleteBookmark = 44,

        /// <summary>
        /// Details maps to the GoTo string, so the member name cannot be used to find its resource.
        /// </summary>
        [Description("02_025_24_24_GoTo")]
        Details = 45,

        [Description("03_005_24_24_DiamondSmall")]
        Diamond = 46,

        [Description("02_100_24_24_Complete")]
        DownloadComplete = 47,

        [Description("02_099_24_24_DownloadUpdate")]
        DownloadUpdate = 48,

        [Description("02_001_24_24_Edit")]
        Edit = 49,

        [Description("03_019_48_48_EditComment")]
        EditComment = 50,

        [Description("04_004_Error")]
        Error = 51,

        [Description("04_005_ErrorProcess")]
        ErrorProcess = 52,

        /// <summary>
        /// Ethernet and EthernetB share the 05_033 prefix and differ only in the trailing A or B.
        /// Ethernet is the one bound to the A string.
        /// </summary>
        [Description("05_033_64_64_InterfaceType_Ethernet_A")]
        Ethernet = 53,

        [Description("05_033_64_64_InterfaceType_Ethernet_B")]
        EthernetB = 54,

        [Description("02_072_24_24_Export")]
        Export = 55,

        [Description("02_098_24_24_ExtendDialog")]
        ExtendDialogHorizontal = 56,

        [Description("04_006_FatalError")]
        FatalError = 57,

        [Description("02_091_24_24_Favourite")]
        Favourite = 58,

        [Description("05_019_24_24_FilterSet")]
        Filtered = 59,

        [Description("05_032_24_24_Finished")]
        Finished = 60,

        [Description("02_011_24_24_X_FitToMax")]
        FitToMaxHorizontal = 61,

        [Description("02_040_24_24_Y_FitToMax")]
        FitToMaxVertical = 62,

        [Description("02_039_16_16_FlyoutArrow")]
        FlyoutArrow = 63,

        [Description("02_034_24_24_HelpNavigation_forward")]
        Forward = 64,

        [Description("02_018_24_24_Fullscreen")]
        Fullscreen = 65,

        [Description("05_054_24_24_AttachmentSign")]
        HasAttachment = 66,

        [Description("02_017_24_24_Help")]
        Help = 67,

        [Description("05_028_24_24_HelpHome")]
        HelpHome = 68,

        [Description("02_028_24_24_HelpNotification")]
        HelpNotification = 69,

        [Description("02_005_24_24_Filter_Hide")]
        HideFilterArea = 70,

        [Description("02_071_24_24_Import")]
        Import = 71,

        [Description("02_068_24_24_Indeterminate")]
        Indeterminate = 72,

        [Description("05_031_24_24_Index")]
        Index = 73,

        [Description("04_001_Information")]
        Information = 74,

        [Description("02_069_24_24_Invert")]
        Invert = 75,

        [Description("02_080_24_24_Linked")]
        Linked = 76,

        [Description("02_029_24_24_ListAccess")]
        ListAccess = 77,

        [Description("02_077_24_24_LoadGroup")]
        LoadGroup = 78,

        [Description("02_022_24_24_LoadTemplate")]
        LoadTemplate = 79,

        [Description("02_079_24_24_LockAccount")]
        LockAccount = 80,

        [Description("02_014_24_24_LogOut")]
        Logout = 81,

        [Description("02_095_24_24_MarkAsRead")]
        MarkAsRead = 82,

        [Description("02_096_24_24_MarkAsUnread")]
        MarkAsUnread = 83,

        [Description("02_066_16_16_Maximize")]
        Maximize = 84,

        [Description("02_016_16_16_Minimize")]
        Minimize = 85,

        /// <summary>
        /// ModifiedValueEdit carries 22_22 where its neighbours carry 24_24. The segments are part
        /// of the lookup text and must be copied exactly as written.
        /// </summary>
        [Description("05_056_22_22_ModifiedValueEdit")]
        ModifiedValueEdit = 86,

        [Description("05_055_24_24_ModifiedValueList")]
        ModifiedValueList = 87,

        [Description("02_019_24_24_Multimonitoring")]
        Multimonitoring = 88,

        [Description("02_107_24_24_MultipleAttachments")]
        MultipleAttachments = 89,

        [Description("02_067_16_16_Normalize")]
        Normalize = 90,

        [Description("05_005_24_24_NotEditable")]
        NotEditable = 91,

        [Description("02_090_24_24_OneLevelBack")]
        OneLevelBack = 92,

        /// <summary>
        /// Any use of this member raises a compiler warning that points to Open. The member stays
        /// at 93 with its own AlertGroup_Open string, which differs from Open's 02_082_24_24_Open.
        /// Switching a caller to Open therefore changes the string that is looked up.
        /// </summary>
        [Obsolete("Use Open instead")]
        [Description("02_042_24_24_AlertGroup_Open")]
        OpenAlertGroup = 93,

        [Description("05_034_64_64_InterfaceType_OPC")]
        OPC = 94,

        [Description("02_082_24_24_Open")]
        Open = 95,

        [Description("02_065_24_24_TreeviewBulletOpen")]
        OpenBranch = 96,

        [Description("02_049_24_24_OpenVariableDialog")]
        OpenDialog = 97,

        [Description("02_050_24_24_OrientationLandscape")]
        OrientationLandscape = 98,

        [Description("02_051_24_24_OrientationPortrait")]
        OrientationPortrait = 99,

        [Description("04_012_16_16_Output")]
        Output = 100,

        [Description("02_086_24_24_Print")]
        Print = 101,

        [Description("02_087_24_24_PrintAll")]
        PrintAll = 102,

        /// <summary>
        /// ProcessTime maps to the BatchAge string.
        /// </summary>
        [Description("05_002_24_24_BatchAge")]
        ProcessTime = 103,

        [Description("04_002_Question")]
        Question = 104,

        [Description("02_027_24_24_RadioButton")]
        RadioButton = 105,

        [Description("03_003_24_24_RectSmall")]
        Rect = 106,

        [Description("02_035_24_24_Refresh")]
        Refresh = 107,

        [Description("02_058_24_24_RemarkPositionBottomLeft")]
        RemarkPositionBottomLeft = 108,

        [Description("02_059_24_24_RemarkPositionBottomRight")]
        RemarkPositionBottomRight = 109,

        [Description("02_056_24_24_RemarkPositionTopLeft")]
        RemarkPositionTopLeft = 110,

        [Description("02_057_24_24_RemarkPositionTopRight")]
        RemarkPositionTopRight = 111,

        [Description("02_007_24_24_Remove")]
        Remove = 112,

        [Description("02_070_24_24_Replace")]
        Replace = 113,

        [Description("02_085_24_24_Report")]
        Report = 114,

        [Description("02_092_24_24_ReportConfig")]
        ReportConfig = 115,

        [Description("02_004_24_24_Reset")]
        Reset = 116,

        [Description("05_035_64_64_InterfaceType_REST")]
        REST = 117,

        [Description("05_021_64_64_InterfaceType_RS232")]
        RS232 = 118,

        [Description("05_022_64_64_InterfaceType_RS422")]
        RS422 = 119,

        [Description("02_021_24_24_SaveTemplate")]
        SaveTemplate = 120,

        [Description("05_029_24_24_SearchResults")]
        SearchResults = 121,

        [Description("02_073_24_24_SelectAll")]
        SelectAll = 122,

        [Description("02_074_24_24_SelectNone")]
        SelectNone = 123,

        [Description("02_038_24_24_SearchIn")]
        SelectSearchCriteria = 124,

        [Description("02_093_24_24_SendAsEmail")]
        SendAsEmail = 125,

        [Description("04_011_16_16_Setpoint")]
        Setpoint = 126,

        [Description("05_052_16_16_SetpointIndicatorLeft")]
        SetpointIndicatorLeft = 127,

        [Description("05_053_16_16_SetpointIndicatorRight")]
        SetpointIndicatorRight = 128,

        /// <summary>
        /// Settings maps to GraphSettings, and UserSettings at 158 maps to UserFunction. Neither
        /// string contains its member's name.
        /// </summary>
        [Description("02_024_24_24_GraphSettings")]
        Settings = 129,

        [Description("02_097_24_24_ShowDetails")]
        ShowDetails = 130,

        [Description("02_046_24_24_Filter_Show")]
        ShowFilterArea = 131,

        [Description("02_015_16_16_ShutDown")]
        Shutdown = 132,

        [Description("05_020_64_64_InterfaceType_Simulation")]
        Simulation = 133,

        [Description("02_106_24_24_SingleAttachment")]
        SingleAttachment = 134,

        [Description("02_009_24_24_SortBy")]
        SortBy = 135,

        [Description("02_023_24_24_Sort_Up")]
        SortAscending = 136,

        [Description("02_008_24_24_Sort_Down")]
        SortDescending = 137,

        [Description("02_012_24_24_Sync")]
        Sync = 138,

        [Description("02_101_24_24_TestConnection")]
        TestConnection = 139,

        [Description("03_006_24_24_TriangleDownSmall")]
        TriangleDown = 140,

        [Description("03_004_24_24_TriangleUpSmall")]
        TriangleUp = 141,

        [Description("02_103_24_24_Unchecked")]
        Unchecked = 142,

        [Description("05_003_24_24_Unit")]
        Unit = 143,

        /// <summary>
        /// The name part UnitType_0_5 holds two extra underscores, so 05_023_64_64_UnitType_0_5
        /// splits into seven pieces. The member drops the underscore and is written UnitType05.
        /// </summary>
        [Description("05_023_64_64_UnitType_0_5")]
        UnitType05 = 144,

        [Description("05_024_64_64_UnitType_1")]
        UnitType1 = 145,

        [Description("05_025_64_64_UnitType_2")]
        UnitType2 = 146,

        [Description("05_026_64_64_UnitType_5")]
        UnitType5 = 147,

        [Description("05_027_64_64_UnitType_10")]
        UnitType10 = 148,

        [Description("05_036_64_64_UnitType_20")]
        UnitType20 = 149,

        [Description("05_037_64_64_UnitType_30")]
        UnitType30 = 150,

        [Description("05_038_64_64_UnitType_50")]
        UnitType50 = 151,

        [Description("05_039_64_64_UnitType_100")]
        UnitType100 = 152,

        [Description("05_040_64_64_UnitType_200")]
        UnitType200 = 153,

        [Description("05_041_64_64_UnitType_600")]
        UnitType600 = 154,

        [Description("05_042_64_64_UnitType_2500")]
        UnitType2500 = 155,

        /// <summary>
        /// UnLinked keeps a capital L in both the member name and its string. Linked at 76 is its
        /// counterpart.
        /// </summary>
        [Description("02_081_24_24_UnLinked")]
        UnLinked = 156,

        [Description("02_105_24_24_UnselectedCheckbox")]
        UnselectedCheckbox = 157,

        [Description("02_078_24_24_UserFunction")]
        UserSettings = 158,

        [Description("02_094_24_24_ValidateEntry")]
        ValidateEntry = 159,

        [Description("04_003_Warning")]
        Warning = 160,

        /// <summary>
        /// The member is named Grey, but its string spells WorkingIndicatorGray, so matching must
        /// use the string's spelling.
        /// </summary>
        [Description("03_xxx_16_16_WorkingIndicatorGray")]
        WorkingIndicatorGrey = 161,

        [Description("03_xxx_16_16_WorkingIndicatorWhite")]
        WorkingIndicatorWhite = 162,

        [Description("02_048_32_32_ZoomIn")]
        ZoomIn = 163,

        /// <summary>
        /// From AutomaticRefresh at 164 onward, members follow ZoomIn rather than name order, and
        /// the second segment of most of their strings is xxx.
        /// </summary>
        [Description("02_108_24_24_AutomaticRefresh")]
        AutomaticRefresh = 164,

        [Description("02_xxx_24_24_Backspace")]
        Backspace = 165,

        [Description("02_xxx_24_24_RandomValue")]
        Random = 166,

        [Description("02_xxx_24_24_Silence")]
        Silence = 167,

        [Description("02_xxx_24_24_UndoSilence")]
        UndoSilence = 168,

        [Description("02_xxx_24_24_Suppress")]
        Suppress = 169,

        /// <summary>
        /// Root and Brackets are the only entries whose two middle numbers differ, 26 and 14. Their
        /// strings use FractionStyle names rather than the member names.
        /// </summary>
        [Description("05_xxx_26_14_FractionStyleRoot")]
        Root = 170,

        [Description("05_xxx_26_14_FractionStyleBracket")]
        Brackets = 171,

        [Description("05_xxx_48_48_Next")]
        Next = 172,

        [Description("05_xxx_48_48_Previous")]
        Previous = 173,

        [Description("05_xxx_24_24_Finish")]
        Finish = 174,

        [Description("05_xxx_24_24_Hashtag")]
        Hashtag = 175,

        [Description("05_xxx_24_24_Tooltip")]
        Tooltip = 176,

        [Description("05_xxx_24_24_Sequence")]
        Sequence = 177,

        [Description("05_xxx_24_24_Parameter")]
        Parameter = 178,

        [Description("05_xxx_24_24_Profile")]
        Profile = 179,

        [Description("05_xxx_24_24_Target")]
        Target = 180,

        [Description("05_xxx_24_24_Stopwatch")]
        Stopwatch = 181,

        [Description("02_xxx_24_24_Cogwheel")]
        Cogwheel = 182,

        [Description("05_xxx_16_16_UserInteraction")]
        UserInteraction = 183,

        [Description("02_xxx_24_24_Cut")]
        Cut = 184,

        [Description("02_xxx_24_24_More")]
        More = 185,

        [Description("02_xxx_24_24_Paste")]
        Paste = 186,

        [Description("02_xxx_24_24_Redo")]
        Redo = 187,

        [Description("02_xxx_24_24_Undo")]
        Undo = 188,

        [Description("02_xxx_24_24_Play")]
        Play = 189,

        [Description("02_xxx_24_24_Pause")]
        Pause = 190,

        [Description("02_xxx_24_24_Skip")]
        Skip = 191,

        [Description("02_xxx_24_24_Stop")]
        Stop = 192,

        /// <summary>
        /// Bell and BellStruckthrough map to the AlarmConfigured and AlarmDeactivated strings.
        /// </summary>
        [Description("05_xxx_16_16_AlarmConfigured")]
        Bell = 193,

        [Description("05_xxx_16_16_AlarmDeactivated")]
        BellStruckthrough = 194,

        [Description("05_xxx_24_24_ParallelBranch")]
        ParallelBranch = 195,

        [Description("05_xxx_24_24_Transition")]
        Transition = 196,

        /// <summary>
        /// Transitions, in the plural, maps to SimultanouesTransition, while Transition at 196 maps
        /// to a string of its own name. The two differ by more than the plural.
        /// </summary>
        [Description("05_xxx_24_24_SimultanouesTransition")]
        Transitions = 197,

        /// <summary>
        /// Input maps to InputPhase. Phase at 199 uses a shorter 16_16 string.
        /// </summary>
        [Description("05_xxx_24_24_InputPhase")]
        Input = 198,

        [Description("05_xxx_16_16_Phase")]
        Phase = 199,

        /// <summary>
        /// PlayButton, WarningSign and StopButton map to ActivationTime, Priority and
        /// ReturnToNormalTime. These strings are distinct from those of Play at 189, Warning at 160
        /// and Stop at 192.
        /// </summary>
        [Description("05_xxx_16_16_ActivationTime")]
        PlayButton = 200,

        [Description("05_xxx_16_16_Priority")]
        WarningSign = 201,

        /// <summary>
        /// StopButton is the last member and has no trailing comma. Adding a member after it needs
        /// a comma here, and the new member should take value 203.
        /// </summary>
        [Description("05_xxx_16_16_ReturnToNormalTime")]
        StopButton = 202
    }
}
