namespace Ixtera.GARVEREN.Controls.Resources
{
  using System.ComponentModel;

  /// <summary>
  /// Enum to define all available images.
  /// </summary>
  public enum IconResourceKey
  {
    /// <summary>
    /// 02_002_24_24_Add.png.
    /// </summary>
    [Description("02_002_24_24_Add")]
    Add,

    /// <summary>
    /// 02_061_24_24_AddBookmark.
    /// </summary>
    [Description("02_061_24_24_AddBookmark")]
    AddBookmark,

    /// <summary>
    /// 03_016_48_48_AddComment.
    /// </summary>
    [Description("03_016_48_48_AddComment")]
    AddComment,

    /// <summary>
    /// 04_xxx_24_24_AlarmStateOutofService.
    /// </summary>
    [Description("04_xxx_24_24_AlarmStateOutofService")]
    AlertStateOutOfService,

    /// <summary>
    /// 04_xxx_24_24_AlarmStateShelved.
    /// </summary>
    [Description("04_xxx_24_24_AlarmStateShelved")]
    AlertStateShelved,

    /// <summary>
    /// 04_xxx_48_48_AlertsAcknowledged.
    /// </summary>
    [Description("04_xxx_48_48_AlertsAcknowledged")]
    AlertsAcknowledged,

    /// <summary>
    /// 04_xxx_48_48_AlertsOutofService.
    /// </summary>
    [Description("04_xxx_48_48_AlertsOutofService")]
    AlertsOutOfService,

    /// <summary>
    /// 04_xxx_48_48_AlertsShelved.
    /// </summary>
    [Description("04_xxx_48_48_AlertsShelved")]
    AlertsShelved,

    /// <summary>
    /// 04_xxx_48_48_Reminder.
    /// </summary>
    [Description("04_xxx_48_48_Reminder")]
    Reminder,

    /// <summary>
    /// 03_025_48_48_Alert.
    /// </summary>
    [Description("03_025_48_48_Alert")]
    Alert,

    /// <summary>
    /// 04_007_AlertHigh.
    /// </summary>
    [Description("04_007_AlertHigh")]
    AlertHigh,

    /// <summary>
    /// 04_008_AlertHighHigh.
    /// </summary>
    [Description("04_008_AlertHighHigh")]
    AlertHighHigh,

    /// <summary>
    /// 04_009_AlertLow.
    /// </summary>
    [Description("04_009_AlertLow")]
    AlertLow,

    /// <summary>
    /// 04_010_AlertLowLow.
    /// </summary>
    [Description("04_010_AlertLowLow")]
    AlertLowLow,

    /// <summary>
    /// 02_053_24_24_YLabelBottom.
    /// </summary>
    [Description("02_053_24_24_YLabelBottom")]
    AlignLabelBottom,

    /// <summary>
    /// 02_055_24_24_YValueHorizontal.
    /// </summary>
    [Description("02_055_24_24_YValueHorizontal")]
    AlignLabelHorizontal,

    /// <summary>
    /// 02_052_24_24_YLabelTop.
    /// </summary>
    [Description("02_052_24_24_YLabelTop")]
    AlignLabelTop,

    /// <summary>
    /// 02_054_24_24_YValueVertical.
    /// </summary>
    [Description("02_054_24_24_YValueVertical")]
    AlignLabelVertical,

    /// <summary>
    /// 02_033_24_24_HelpNavigation_back.
    /// </summary>
    [Description("02_033_24_24_HelpNavigation_back")]
    Backward,

    /// <summary>
    /// 05_050_24_24_BatchStateIndicator.
    /// </summary>
    [Description("05_050_24_24_BatchStateIndicator")]
    BatchStateIndicator,

    /// <summary>
    /// 05_030_24_24_Bookmark.
    /// </summary>
    [Description("05_030_24_24_Bookmark")]
    Bookmark,

    /// <summary>
    /// 02_037_24_24_Browse.
    /// </summary>
    [Description("02_037_24_24_Browse")]
    Browse,

    /// <summary>
    /// 02_102_24_24_CertificateState.
    /// </summary>
    [Description("02_102_24_24_CertificateState")]
    CertificateState,

    /// <summary>
    /// 02_026_24_24_CheckBox.
    /// </summary>
    [Description("02_026_24_24_CheckBox")]
    Check,

    /// <summary>
    /// 02_104_24_24_Checked.
    /// </summary>
    [Description("02_104_24_24_Checked")]
    Checked,

    /// <summary>
    /// 03_002_24_24_CircleSmall.
    /// </summary>
    [Description("03_002_24_24_CircleSmall")]
    Circle,

    /// <summary>
    /// 02_083_24_24_Close.
    /// </summary>
    [Description("02_083_24_24_Close")]
    Close,

    /// <summary>
    /// 02_060_24_24_TreeviewBullet.
    /// </summary>
    [Description("02_060_24_24_TreeviewBullet")]
    CloseBranch,

    /// <summary>
    /// 02_084_24_24_CloseMonitoring.
    /// </summary>
    [Description("02_084_24_24_CloseMonitoring")]
    CloseMultimonitoring,

    /// <summary>
    /// 03_013_48_48_Comment.
    /// </summary>
    [Description("03_013_48_48_Comment")]
    Comment,

    /// <summary>
    /// 02_003_24_24_Confirm.
    /// </summary>
    [Description("02_003_24_24_Confirm")]
    Confirm,

    /// <summary>
    /// 03_022_48_48_ConfirmComment.
    /// </summary>
    [Description("03_022_48_48_ConfirmComment")]
    ConfirmComment,

    /// <summary>
    /// 05_043_16_16_ControlAuto.
    /// </summary>
    [Description("05_043_16_16_ControlAuto")]
    ControlModeAuto,

    /// <summary>
    /// 05_018_16_16_ControlCalculated.
    /// </summary>
    [Description("05_018_16_16_ControlCalculated")]
    ControlModeCalculated,

    /// <summary>
    /// 05_xxx_16_16_RemoteCalculated.
    /// </summary>
    [Description("05_xxx_16_16_RemoteCalculated")]
    RemoteCalculated,

    /// <summary>
    /// 05_xxx_16_16_ControlUnknown.
    /// </summary>
    [Description("05_xxx_16_16_ControlUnknown")]
    Unknown,

    /// <summary>
    /// 05_017_16_16_ControlCascade.
    /// </summary>
    [Description("05_017_16_16_ControlCascade")]
    ControlModeCascade,

    /// <summary>
    /// 05_051_16_16_ControlLocal.
    /// </summary>
    [Description("05_051_16_16_ControlLocal")]
    ControlModeLocal,

    /// <summary>
    /// 05_015_16_16_ControlManually.
    /// </summary>
    [Description("05_015_16_16_ControlManually")]
    ControlModeManually,

    /// <summary>
    /// 05_044_16_16_ControlOff.
    /// </summary>
    [Description("05_044_16_16_ControlOff")]
    ControlModeOff,

    /// <summary>
    /// 05_016_16_16_ControlProfile.
    /// </summary>
    [Description("05_016_16_16_ControlProfile")]
    ControlModeProfile,

    /// <summary>
    /// 05_013_16_16_ControlRemote.
    /// </summary>
    [Description("05_013_16_16_ControlRemote")]
    ControlModeRemote,

    /// <summary>
    /// 02_036_24_24_Copy.
    /// </summary>
    [Description("02_036_24_24_Copy")]
    Copy,

    /// <summary>
    /// 02_010_24_24_Delete.
    /// </summary>
    [Description("02_010_24_24_Delete")]
    Delete,

    /// <summary>
    /// 02_062_24_24_DeleteBookmark.
    /// </summary>
    [Description("02_062_24_24_DeleteBookmark")]
    DeleteBookmark,

    /// <summary>
    /// 02_025_24_24_GoTo.
    /// </summary>
    [Description("02_025_24_24_GoTo")]
    Details,

    /// <summary>
    /// 03_005_24_24_DiamondSmall.
    /// </summary>
    [Description("03_005_24_24_DiamondSmall")]
    Diamond,

    /// <summary>
    /// 02_100_24_24_Complete.
    /// </summary>
    [Description("02_100_24_24_Complete")]
    DownloadComplete,

    /// <summary>
    /// 02_099_24_24_DownloadUpdate.
    /// </summary>
    [Description("02_099_24_24_DownloadUpdate")]
    DownloadUpdate,

    /// <summary>
    /// 02_001_24_24_Edit.
    /// </summary>
    [Description("02_001_24_24_Edit")]
    Edit,

    /// <summary>
    /// 03_019_48_48_EditComment.
    /// </summary>
    [Description("03_019_48_48_EditComment")]
    EditComment,

    /// <summary>
    /// 04_004_Error.
    /// </summary>
    [Description("04_004_Error")]
    Error,

    /// <summary>
    /// 04_005_ErrorProcess.
    /// </summary>
    [Description("04_005_ErrorProcess")]
    ErrorProcess,

    /// <summary>
    /// 05_033_64_64_InterfaceType_Ethernet_A.
    /// </summary>
    [Description("05_033_64_64_InterfaceType_Ethernet_A")]
    Ethernet,

    /// <summary>
    /// 05_033_64_64_InterfaceType_Ethernet_B.
    /// </summary>
    [Description("05_033_64_64_InterfaceType_Ethernet_B")]
    EthernetB,

    /// <summary>
    /// 02_072_24_24_Export.
    /// </summary>
    [Description("02_072_24_24_Export")]
    Export,

    /// <summary>
    /// 02_098_24_24_ExtendDialog.
    /// </summary>
    [Description("02_098_24_24_ExtendDialog")]
    ExtendDialogHorizontal,

    /// <summary>
    /// 04_006_FatalError.
    /// </summary>
    [Description("04_006_FatalError")]
    FatalError,

    /// <summary>
    /// 02_091_24_24_Favourite.
    /// </summary>
    [Description("02_091_24_24_Favourite")]
    Favourite,

    /// <summary>
    /// 05_019_24_24_FilterSet.
    /// </summary>
    [Description("05_019_24_24_FilterSet")]
    Filtered,

    /// <summary>
    /// 05_032_24_24_Finished.
    /// </summary>
    [Description("05_032_24_24_Finished")]
    Finished,

    /// <summary>
    /// 02_011_24_24_X_FitToMax.
    /// </summary>
    [Description("02_011_24_24_X_FitToMax")]
    FitToMaxHorizontal,

    /// <summary>
    /// 02_040_24_24_Y_FitToMax.
    /// </summary>
    [Description("02_040_24_24_Y_FitToMax")]
    FitToMaxVertical,

    /// <summary>
    /// 02_039_16_16_FlyoutArrow.
    /// </summary>
    [Description("02_039_16_16_FlyoutArrow")]
    FlyoutArrow,

    /// <summary>
    /// 02_034_24_24_HelpNavigation_forward.
    /// </summary>
    [Description("02_034_24_24_HelpNavigation_forward")]
    Forward,

    /// <summary>
    /// 02_018_24_24_Fullscreen.
    /// </summary>
    [Description("02_018_24_24_Fullscreen")]
    Fullscreen,

    /// <summary>
    /// 05_054_24_24_AttachmentSign.
    /// </summary>
    [Description("05_054_24_24_AttachmentSign")]
    HasAttachment,

    /// <summary>
    /// 02_017_24_24_Help.
    /// </summary>
    [Description("02_017_24_24_Help")]
    Help,

    /// <summary>
    /// 05_028_24_24_HelpHome.
    /// </summary>
    [Description("05_028_24_24_HelpHome")]
    HelpHome,

    /// <summary>
    /// 02_028_24_24_HelpNotification.
    /// </summary>
    [Description("02_028_24_24_HelpNotification")]
    HelpNotification,

    /// <summary>
    /// 02_005_24_24_Filter_Hide.
    /// </summary>
    [Description("02_005_24_24_Filter_Hide")]
    HideFilterArea,

    /// <summary>
    /// 02_071_24_24_Import.
    /// </summary>
    [Description("02_071_24_24_Import")]
    Import,

    /// <summary>
    /// 05_031_24_24_Index.
    /// </summary>
    [Description("05_031_24_24_Index")]
    Index,

    /// <summary>
    /// 04_001_Information.
    /// </summary>
    [Description("04_001_Information")]
    Information,

    /// <summary>
    /// 02_069_24_24_Invert.
    /// </summary>
    [Description("02_069_24_24_Invert")]
    Invert,

    /// <summary>
    /// 02_080_24_24_Linked.
    /// </summary>
    [Description("02_080_24_24_Linked")]
    Linked,

    /// <summary>
    /// 02_029_24_24_ListAccess.
    /// </summary>
    [Description("02_029_24_24_ListAccess")]
    ListAccess,

    /// <summary>
    /// 02_077_24_24_LoadGroup.
    /// </summary>
    [Description("02_077_24_24_LoadGroup")]
    LoadGroup,

    /// <summary>
    /// 02_022_24_24_LoadTemplate.
    /// </summary>
    [Description("02_022_24_24_LoadTemplate")]
    LoadTemplate,

    /// <summary>
    /// 02_079_24_24_LockAccount.
    /// </summary>
    [Description("02_079_24_24_LockAccount")]
    LockAccount,

    /// <summary>
    /// 02_014_24_24_LogOut.
    /// </summary>
    [Description("02_014_24_24_LogOut")]
    Logout,

    /// <summary>
    /// 02_095_24_24_MarkAsRead.
    /// </summary>
    [Description("02_095_24_24_MarkAsRead")]
    MarkAsRead,

    /// <summary>
    /// 02_096_24_24_MarkAsUnread.
    /// </summary>
    [Description("02_096_24_24_MarkAsUnread")]
    MarkAsUnread,

    /// <summary>
    /// 02_066_16_16_Maximize.
    /// </summary>
    [Description("02_066_16_16_Maximize")]
    Maximize,

    /// <summary>
    /// 02_016_16_16_Minimize.
    /// </summary>
    [Description("02_016_16_16_Minimize")]
    Minimize,

    /// <summary>
    /// 05_056_22_22_ModifiedValueEdit.
    /// </summary>
    [Description("05_056_22_22_ModifiedValueEdit")]
    ModifiedValueEdit,

    /// <summary>
    /// 05_055_24_24_ModifiedValueList.
    /// </summary>
    [Description("05_055_24_24_ModifiedValueList")]
    ModifiedValueList,

    /// <summary>
    /// 02_019_24_24_Multimonitoring.
    /// </summary>
    [Description("02_019_24_24_Multimonitoring")]
    Multimonitoring,

    /// <summary>
    /// 02_107_24_24_MultipleAttachments.
    /// </summary>
    [Description("02_107_24_24_MultipleAttachments")]
    MultipleAttachments,

    /// <summary>
    /// 02_067_16_16_Normalize.
    /// </summary>
    [Description("02_067_16_16_Normalize")]
    Normalize,

    /// <summary>
    /// 05_005_24_24_NotEditable.
    /// </summary>
    [Description("05_005_24_24_NotEditable")]
    NotEditable,

    /// <summary>
    /// 02_090_24_24_OneLevelBack.
    /// </summary>
    [Description("02_090_24_24_OneLevelBack")]
    OneLevelBack,

    /// <summary>
    /// 02_042_24_24_AlertGroup_Open.
    /// </summary>
    [Description("02_042_24_24_AlertGroup_Open")]
    [System.Obsolete("Use Open instead")]
    OpenAlertGroup,

    /// <summary>
    /// 05_034_64_64_InterfaceType_OPC.
    /// </summary>
    [Description("05_034_64_64_InterfaceType_OPC")]
    OPC,

    /// <summary>
    /// 02_082_24_24_Open.
    /// </summary>
    [Description("02_082_24_24_Open")]
    Open,

    /// <summary>
    /// 02_065_24_24_TreeviewBulletOpen.
    /// </summary>
    [Description("02_065_24_24_TreeviewBulletOpen")]
    OpenBranch,

    /// <summary>
    /// 02_049_24_24_OpenVariableDialog.
    /// </summary>
    [Description("02_049_24_24_OpenVariableDialog")]
    OpenDialog,

    /// <summary>
    /// 02_050_24_24_OrientationLandscape.
    /// </summary>
    [Description("02_050_24_24_OrientationLandscape")]
    OrientationLandscape,

    /// <summary>
    /// 02_051_24_24_OrientationPortrait.
    /// </summary>
    [Description("02_051_24_24_OrientationPortrait")]
    OrientationPortrait,

    /// <summary>
    /// 04_012_16_16_Output.
    /// </summary>
    [Description("04_012_16_16_Output")]
    Output,

    /// <summary>
    /// 02_086_24_24_Print.
    /// </summary>
    [Description("02_086_24_24_Print")]
    Print,

    /// <summary>
    /// 02_087_24_24_PrintAll.
    /// </summary>
    [Description("02_087_24_24_PrintAll")]
    PrintAll,

    /// <summary>
    /// 05_002_24_24_BatchAge.
    /// </summary>
    [Description("05_002_24_24_BatchAge")]
    ProcessTime,

    /// <summary>
    /// 04_002_Question.
    /// </summary>
    [Description("04_002_Question")]
    Question,

    /// <summary>
    /// 02_027_24_24_RadioButton.
    /// </summary>
    [Description("02_027_24_24_RadioButton")]
    RadioButton,

    /// <summary>
    /// 03_003_24_24_RectSmall.
    /// </summary>
    [Description("03_003_24_24_RectSmall")]
    Rect,

    /// <summary>
    /// 02_035_24_24_Refresh.
    /// </summary>
    [Description("02_035_24_24_Refresh")]
    Refresh,

    /// <summary>
    /// 02_058_24_24_RemarkPositionBottomLeft.
    /// </summary>
    [Description("02_058_24_24_RemarkPositionBottomLeft")]
    RemarkPositionBottomLeft,

    /// <summary>
    /// 02_059_24_24_RemarkPositionBottomRight.
    /// </summary>
    [Description("02_059_24_24_RemarkPositionBottomRight")]
    RemarkPositionBottomRight,

    /// <summary>
    /// 02_056_24_24_RemarkPositionTopLeft.
    /// </summary>
    [Description("02_056_24_24_RemarkPositionTopLeft")]
    RemarkPositionTopLeft,

    /// <summary>
    /// 02_057_24_24_RemarkPositionTopRight.
    /// </summary>
    [Description("02_057_24_24_RemarkPositionTopRight")]
    RemarkPositionTopRight,

    /// <summary>
    /// 02_007_24_24_Remove.
    /// </summary>
    [Description("02_007_24_24_Remove")]
    Remove,

    /// <summary>
    /// 02_070_24_24_Replace.
    /// </summary>
    [Description("02_070_24_24_Replace")]
    Replace,

    /// <summary>
    /// 02_085_24_24_Report.
    /// </summary>
    [Description("02_085_24_24_Report")]
    Report,

    /// <summary>
    /// 02_092_24_24_ReportConfig.
    /// </summary>
    [Description("02_092_24_24_ReportConfig")]
    ReportConfig,

    /// <summary>
    /// 02_004_24_24_Reset.
    /// </summary>
    [Description("02_004_24_24_Reset")]
    Reset,

    /// <summary>
    /// 05_035_64_64_InterfaceType_REST.
    /// </summary>
    [Description("05_035_64_64_InterfaceType_REST")]
    REST,

    /// <summary>
    /// 05_021_64_64_InterfaceType_RS232.
    /// </summary>
    [Description("05_021_64_64_InterfaceType_RS232")]
    RS232,

    /// <summary>
    /// 05_022_64_64_InterfaceType_RS422.
    /// </summary>
    [Description("05_022_64_64_InterfaceType_RS422")]
    RS422,

    /// <summary>
    /// 02_021_24_24_SaveTemplate.
    /// </summary>
    [Description("02_021_24_24_SaveTemplate")]
    SaveTemplate,

    /// <summary>
    /// 05_029_24_24_SearchResults.
    /// </summary>
    [Description("05_029_24_24_SearchResults")]
    SearchResults,

    /// <summary>
    /// 02_073_24_24_SelectAll.
    /// </summary>
    [Description("02_073_24_24_SelectAll")]
    SelectAll,

    /// <summary>
    /// 02_074_24_24_SelectNone.
    /// </summary>
    [Description("02_074_24_24_SelectNone")]
    SelectNone,

    /// <summary>
    /// 02_038_24_24_SearchIn.
    /// </summary>
    [Description("02_038_24_24_SearchIn")]
    SelectSearchCriteria,

    /// <summary>
    /// 02_093_24_24_SendAsEmail.
    /// </summary>
    [Description("02_093_24_24_SendAsEmail")]
    SendAsEmail,

    /// <summary>
    /// 04_011_16_16_Setpoint.
    /// </summary>
    [Description("04_011_16_16_Setpoint")]
    Setpoint,

    /// <summary>
    /// 05_052_16_16_SetpointIndicatorLeft.
    /// </summary>
    [Description("05_052_16_16_SetpointIndicatorLeft")]
    SetpointIndicatorLeft,

    /// <summary>
    /// 05_053_16_16_SetpointIndicatorRight.
    /// </summary>
    [Description("05_053_16_16_SetpointIndicatorRight")]
    SetpointIndicatorRight,

    /// <summary>
    /// 02_024_24_24_GraphSettings.
    /// </summary>
    [Description("02_024_24_24_GraphSettings")]
    Settings,

    /// <summary>
    /// 02_097_24_24_ShowDetails.
    /// </summary>
    [Description("02_097_24_24_ShowDetails")]
    ShowDetails,

    /// <summary>
    /// 02_046_24_24_Filter_Show.
    /// </summary>
    [Description("02_046_24_24_Filter_Show")]
    ShowFilterArea,

    /// <summary>
    /// 02_015_16_16_ShutDown.
    /// </summary>
    [Description("02_015_16_16_ShutDown")]
    Shutdown,

    /// <summary>
    /// 05_020_64_64_InterfaceType_Simulation.
    /// </summary>
    [Description("05_020_64_64_InterfaceType_Simulation")]
    Simulation,

    /// <summary>
    /// 02_106_24_24_SingleAttachment.
    /// </summary>
    [Description("02_106_24_24_SingleAttachment")]
    SingleAttachment,

    /// <summary>
    /// 02_009_24_24_SortBy.
    /// </summary>
    [Description("02_009_24_24_SortBy")]
    SortBy,

    /// <summary>
    /// 02_023_24_24_Sort_Up.
    /// </summary>
    [Description("02_023_24_24_Sort_Up")]
    SortAscending,

    /// <summary>
    /// 02_008_24_24_Sort_Down.
    /// </summary>
    [Description("02_008_24_24_Sort_Down")]
    SortDescending,

    /// <summary>
    /// 02_012_24_24_Sync.
    /// </summary>
    [Description("02_012_24_24_Sync")]
    Sync,

    /// <summary>
    /// 02_101_24_24_TestConnection.
    /// </summary>
    [Description("02_101_24_24_TestConnection")]
    TestConnection,

    /// <summary>
    /// 03_006_24_24_TriangleDownSmall.
    /// </summary>
    [Description("03_006_24_24_TriangleDownSmall")]
    TriangleDown,

    /// <summary>
    /// 03_004_24_24_TriangleUpSmall.
    /// </summary>
    [Description("03_004_24_24_TriangleUpSmall")]
    TriangleUp,

    /// <summary>
    /// 02_103_24_24_Unchecked.
    /// </summary>
    [Description("02_103_24_24_Unchecked")]
    Unchecked,

    /// <summary>
    /// 05_003_24_24_Unit.
    /// </summary>
    [Description("05_003_24_24_Unit")]
    Unit,

    /// <summary>
    /// 05_023_64_64_UnitType_0_5.
    /// </summary>
    [Description("05_023_64_64_UnitType_0_5")]
    UnitType05,

    /// <summary>
    /// 05_024_64_64_UnitType_1.
    /// </summary>
    [Description("05_024_64_64_UnitType_1")]
    UnitType1,

    /// <summary>
    /// 05_025_64_64_UnitType_2.
    /// </summary>
    [Description("05_025_64_64_UnitType_2")]
    UnitType2,

    /// <summary>
    /// 05_026_64_64_UnitType_5.
    /// </summary>
    [Description("05_026_64_64_UnitType_5")]
    UnitType5,

    /// <summary>
    /// 05_027_64_64_UnitType_10.
    /// </summary>
    [Description("05_027_64_64_UnitType_10")]
    UnitType10,

    /// <summary>
    /// 05_036_64_64_UnitType_20.
    /// </summary>
    [Description("05_036_64_64_UnitType_20")]
    UnitType20,

    /// <summary>
    /// 05_037_64_64_UnitType_30.
    /// </summary>
    [Description("05_037_64_64_UnitType_30")]
    UnitType30,

    /// <summary>
    /// 05_038_64_64_UnitType_50.
    /// </summary>
    [Description("05_038_64_64_UnitType_50")]
    UnitType50,

    /// <summary>
    /// 05_039_64_64_UnitType_100.
    /// </summary>
    [Description("05_039_64_64_UnitType_100")]
    UnitType100,

    /// <summary>
    /// 05_040_64_64_UnitType_200.
    /// </summary>
    [Description("05_040_64_64_UnitType_200")]
    UnitType200,

    /// <summary>
    /// 05_041_64_64_UnitType_600.
    /// </summary>
    [Description("05_041_64_64_UnitType_600")]
    UnitType600,

    /// <summary>
    /// 05_042_64_64_UnitType_2500.
    /// </summary>
    [Description("05_042_64_64_UnitType_2500")]
    UnitType2500,

    /// <summary>
    /// 02_081_24_24_UnLinked.
    /// </summary>
    [Description("02_081_24_24_UnLinked")]
    UnLinked,

    /// <summary>
    /// 02_105_24_24_UnselectedCheckbox.
    /// </summary>
    [Description("02_105_24_24_UnselectedCheckbox")]
    UnselectedCheckbox,

    /// <summary>
    /// 02_078_24_24_UserFunction.
    /// </summary>
    [Description("02_078_24_24_UserFunction")]
    UserSettings,

    /// <summary>
    /// 02_094_24_24_ValidateEntry.
    /// </summary>
    [Description("02_094_24_24_ValidateEntry")]
    ValidateEntry,

    /// <summary>
    /// 04_003_Warning.
    /// </summary>
    [Description("04_003_Warning")]
    Warning,

    /// <summary>
    /// 03_xxx_16_16_WorkingIndicatorGray.
    /// </summary>
    [Description("03_xxx_16_16_WorkingIndicatorGray")]
    WorkingIndicatorGrey,

    /// <summary>
    /// 03_xxx_16_16_WorkingIndicatorWhite.
    /// </summary>
    [Description("03_xxx_16_16_WorkingIndicatorWhite")]
    WorkingIndicatorWhite,

    /// <summary>
    /// 02_048_32_32_ZoomIn.
    /// </summary>
    [Description("02_048_32_32_ZoomIn")]
    ZoomIn,

    /// <summary>
    /// 02_108_24_24_AutomaticRefresh.
    /// </summary>
    [Description("02_108_24_24_AutomaticRefresh")]
    AutomaticRefresh,

    /// <summary>
    /// 02_xxx_24_24_Backspace.
    /// </summary>
    [Description("02_xxx_24_24_Backspace")]
    Backspace,

    /// <summary>
    /// 02_xxx_24_24_RandomValue.
    /// </summary>
    [Description("02_xxx_24_24_RandomValue")]
    Random,

    /// <summary>
    /// 02_xxx_24_24_Silence.
    /// </summary>
    [Description("02_xxx_24_24_Silence")]
    Silence,

    /// <summary>
    /// 02_xxx_24_24_UndoSilence.
    /// </summary>
    [Description("02_xxx_24_24_UndoSilence")]
    UndoSilence,

    /// <summary>
    /// 02_xxx_24_24_Suppress.
    /// </summary>
    [Description("02_xxx_24_24_Suppress")]
    Suppress,

    /// <summary>
    /// 05_XXX_26_14_FractionStyleRoot.
    /// </summary>
    [Description("05_xxx_26_14_FractionStyleRoot")]
    Root,

    /// <summary>
    /// 05_XXX_26_14_FractionStyleBracket.
    /// </summary>
    [Description("05_xxx_26_14_FractionStyleBracket")]
    Brackets,

    /// <summary>
    /// 05_xxx_48_48_Next.
    /// </summary>
    [Description("05_xxx_48_48_Next")]
    Next,

    /// <summary>
    /// 05_xxx_48_48_Previous.
    /// </summary>
    [Description("05_xxx_48_48_Previous")]
    Previous,

    /// <summary>
    /// 05_xxx_24_24_Finish.
    /// </summary>
    [Description("05_xxx_24_24_Finish")]
    Finish,

    /// <summary>
    /// 05_xxx_24_24_Hashtag.
    /// </summary>
    [Description("05_xxx_24_24_Hashtag")]
    Hashtag,

    /// <summary>
    /// 05_xxx_24_24_Tooltip.
    /// </summary>
    [Description("05_xxx_24_24_Tooltip")]
    Tooltip,

    /// <summary>
    /// 05_xxx_24_24_Sequence.
    /// </summary>
    [Description("05_xxx_24_24_Sequence")]
    Sequence,

    /// <summary>
    /// 05_xxx_24_24_Parameter.
    /// </summary>
    [Description("05_xxx_24_24_Parameter")]
    Parameter,

    /// <summary>
    /// 05_xxx_24_24_Profile.
    /// </summary>
    [Description("05_xxx_24_24_Profile")]
    Profile,

    /// <summary>
    /// 05_xxx_24_24_Target.
    /// </summary>
    [Description("05_xxx_24_24_Target")]
    Target,

    /// <summary>
    /// 05_xxx_24_24_Stopwatch.
    /// </summary>
    [Description("05_xxx_24_24_Stopwatch")]
    Stopwatch,

    /// <summary>
    /// 02_xxx_24_24_Cogwheel.
    /// </summary>
    [Description("02_xxx_24_24_Cogwheel")]
    Cogwheel,

    /// <summary>
    /// 05_xxx_16_16_UserInteraction.
    /// </summary>
    [Description("05_xxx_16_16_UserInteraction")]
    UserInteraction,

    /// <summary>
    /// 02_xxx_24_24_Cut.
    /// </summary>
    [Description("02_xxx_24_24_Cut")]
    Cut,

    /// <summary>
    /// 02_xxx_24_24_More.
    /// </summary>
    [Description("02_xxx_24_24_More")]
    More,

    /// <summary>
    /// 02_xxx_24_24_Paste.
    /// </summary>
    [Description("02_xxx_24_24_Paste")]
    Paste,

    /// <summary>
    /// 02_xxx_24_24_Redo.
    /// </summary>
    [Description("02_xxx_24_24_Redo")]
    Redo,

    /// <summary>
    /// 02_xxx_24_24_Undo.
    /// </summary>
    [Description("02_xxx_24_24_Undo")]
    Undo,

    /// <summary>
    /// 02_xxx_24_24_Play.
    /// </summary>
    [Description("02_xxx_24_24_Play")]
    Play,

    /// <summary>
    /// 02_xxx_24_24_Pause.
    /// </summary>
    [Description("02_xxx_24_24_Pause")]
    Pause,

    /// <summary>
    /// 02_xxx_24_24_Skip.
    /// </summary>
    [Description("02_xxx_24_24_Skip")]
    Skip,

    /// <summary>
    /// 02_xxx_24_24_Stop.
    /// </summary>
    [Description("02_xxx_24_24_Stop")]
    Stop,

    /// <summary>
    /// 05_xxx_16_16_AlarmConfigured.
    /// </summary>
    [Description("05_xxx_16_16_AlarmConfigured")]
    Bell,

    /// <summary>
    /// 05_xxx_16_16_AlarmDeactivated.
    /// </summary>
    [Description("05_xxx_16_16_AlarmDeactivated")]
    BellStruckthrough,

    /// <summary>
    /// 05_xxx_24_24_ParallelBranch.
    /// </summary>
    [Description("05_xxx_24_24_ParallelBranch")]
    ParallelBranch,

    /// <summary>
    /// 05_xxx_24_24_Transition.
    /// </summary>
    [Description("05_xxx_24_24_Transition")]
    Transition,

    /// <summary>
    /// 05_xxx_24_24_SimultanouesTransition.
    /// </summary>
    [Description("05_xxx_24_24_SimultanouesTransition")]
    Transitions,

    /// <summary>
    /// 05_xxx_24_24_InputPhase.
    /// </summary>
    [Description("05_xxx_24_24_InputPhase")]
    Input,

    /// <summary>
    /// 05_xxx_16_16_Phase.
    /// </summary>
    [Description("05_xxx_16_16_Phase")]
    Phase,

    /// <summary>
    /// 05_xxx_16_16_ActivationTime.
    /// </summary>
    [Description("05_xxx_16_16_ActivationTime")]
    PlayButton,

    /// <summary>
    /// 05_xxx_16_16_Priority.
    /// </summary>
    [Description("05_xxx_16_16_Priority")]
    WarningSign,

    /// <summary>
    /// 05_xxx_16_16_ReturnToNormalTime.
    /// </summary>
    [Description("05_xxx_16_16_ReturnToNormalTime")]
    StopButton,

    /// <summary>
    /// 02_xxx_24_24_LogIn.
    /// </summary>
    [Description("02_xxx_24_24_LogIn")]
    Login,

    /// <summary>
    /// 02_xxx_24_24_TimeReset.
    /// </summary>
    [Description("02_xxx_24_24_TimeReset")]
    TimeReset,

    /// <summary>
    /// 05_xxx_24_24_Instrument.
    /// </summary>
    [Description("05_xxx_24_24_Instrument")]
    Instrument,

    /// <summary>
    /// 02_xxx_24_24_OpenAttachment.
    /// </summary>
    [Description("02_xxx_24_24_OpenAttachment")]
    ExternalLink,

    /// <summary>
    /// 02_xxx_24_24_User.
    /// </summary>
    [Description("02_xxx_24_24_User")]
    User,
  }
}
