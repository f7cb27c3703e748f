/*
 * Enumerates GARVEREN control styles, each member carrying the style's resource key string in a
 * Description attribute, where reflection can read it from the enum value. The same strings appear
 * as constants in StyleResourceKeysConsts. Explicit numbers fix each member's integer value,
 * running 0 through 36, so reordering the members does not change any value.
 */
using System.ComponentModel;

namespace Ixtera.GARVEREN.Controls.Resources
{
    public enum StyleResourceKey
    {
        [Description("GARVEREN_TextBox_MultiLine")]
        TextBoxMultiLine = 0,
        [Description("GARVEREN_TextBox_SingleLine")]
        TextBoxSingleLine = 1,
        [Description("GARVEREN_WatermarkTextBox_SingleLine")]
        WatermarkTextBoxSingleLine = 2,
        [Description("GARVEREN_PasswordBox")]
        PasswordBox = 3,
        [Description("GARVEREN_TextBlock")]
        TextBlock = 4,
        [Description("GARVEREN_TextBlock_HeaderedContentControl_Header")]
        TextBlockContentBoxHeader = 5,
        /// <summary>
        /// The key is the Description text, not the member name: these ContentBox members resolve
        /// to Dialog-named styles, and ButtonHyperlink below resolves to a Dialog link TextBlock
        /// style.
        /// </summary>
        [Description("GARVEREN_Dialog_TextBlock")]
        TextBlockContentBoxLabel = 6,
        [Description("GARVEREN_Dialog_ReadOnly_TextBlock")]
        TextBlockContentBoxValue = 7,
        [Description("GARVEREN_ContentBoxCaption")]
        CaptionContentBox = 8,
        [Description("GARVEREN_CheckBox")]
        CheckBox = 9,
        [Description("GARVEREN_Toolbar_Button")]
        ButtonToolbar = 10,
        [Description("GARVEREN_ContentBoxButton")]
        ButtonContentBoxHeader = 11,
        [Description("GARVEREN_Dialog_Content_Link_TextBlock")]
        ButtonHyperlink = 12,
        [Description("GARVEREN_Button_Primary")]
        ButtonPrimary = 13,
        [Description("GARVEREN_Button_Secondary")]
        ButtonSecondary = 14,
        [Description("GARVEREN_Button_Tertiary")]
        ButtonTertiary = 15,
        /// <summary>
        /// The split button keys have no GARVEREN_ prefix; the attribute text has to match the
        /// resource key exactly.
        /// </summary>
        [Description("SplitButtonPrimaryStyle")]
        SplitButtonPrimary = 16,
        [Description("SplitButtonSecondaryStyle")]
        SplitButtonSecondary = 17,
        [Description("GARVEREN_ToggleButton")]
        ToggleButtonContentBoxHeader = 18,
        [Description("GARVEREN_Toolbar_ToggleButton")]
        ToggleButtonToolbar = 19,
        [Description("GARVEREN_ComboBox")]
        ComboBox = 20,
        [Description("GARVEREN_ComboBox_ComboBoxItem")]
        ComboBoxItem = 21,
        [Description("GARVEREN_ComboBox_ComboBoxItem_SelectIndicator")]
        ComboBoxItem_SelectionIndication = 22,
        [Description("GARVEREN_Hyperlink")]
        Hyperlink = 23,
        [Description("GARVEREN_ScrollViewer")]
        ScrollViewer = 24,
        [Description("GARVEREN_ScrollBar")]
        ScrollBar = 25,
        [Description("GARVEREN_TabControl")]
        TabControl = 26,
        [Description("GARVEREN_TabItem")]
        TabItem = 27,
        [Description("GARVEREN_ProgressBar")]
        ProgressBar = 28,
        [Description("GARVEREN_SmallProgressCircle")]
        ProgressBarCircle = 29,
        [Description("GARVEREN_ListBox")]
        ListBox = 30,
        [Description("GARVEREN_ListBoxItem_SelectionIndication")]
        ListBoxItem = 31,
        [Description("GARVEREN_RadioButtonListBox")]
        ListBoxSingleLine = 32,
        [Description("GARVEREN_TreeView")]
        TreeView = 33,
        [Description("GARVEREN_TreeView_TreeViewItem")]
        TreeViewItem = 34,
        [Description("GARVEREN_HeaderedContentControl")]
        HeaderedContentControl = 35,
        /// <summary>
        /// HeaderedContentControl and ContentBox carry the same key, so both resolve to one style,
        /// and a search by key text matches both members.
        /// </summary>
        [Description("GARVEREN_HeaderedContentControl")]
        ContentBox = 36,
    }
}
