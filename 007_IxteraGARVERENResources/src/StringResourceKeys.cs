using System;
using Ixtera.GARVEREN.Resources.Properties;

namespace Ixtera.GARVEREN.Resources
{
    /// <summary>
    /// Contains all keys of resource string literals.
    /// </summary>
    public static class StringResourceKeys
    {
        /// <summary>
        /// The DAL entities MSG concurrency issue.
        /// </summary>
        public static readonly String DAL_Entities_MsgConcurrencyIssue = "DAL_Entities_MsgConcurrencyIssue";
        /// <summary>
        /// The DA l_ Entities_ MS g_ corrupted.
        /// </summary>
        public static readonly String DAL_Entities_MsgCorrupted = "DAL_Entities_MsgCorrupted";
        /// <summary>
        /// The DA l_ Entities_ MS g_ not exist.
        /// </summary>
        public static readonly String DAL_Entities_MsgNotExist = "DAL_Entities_MsgNotExist";
        /// <summary>
        /// The DA l_ Entities_ MS g_ not unique.
        /// </summary>
        public static readonly String DAL_Entities_MsgNotUnique = "DAL_Entities_MsgNotUnique";
        /// <summary>
        /// The DA l_ Entities_ _ perror password and password repeat are not equal.
        /// </summary>
        public static readonly String DAL_Entities_ErrorPasswordAndPasswordRepeatAreNotEqual = "DAL_Entities_ErrorPasswordAndPasswordRepeatAreNotEqual";
        /// <summary>
        /// The dal entities MSG required.
        /// </summary>
        public static readonly String DAL_Entities_Msg_Required = "DAL_Entities_Msg_Required";
        /// <summary>
        /// The dal entities MSG string length max.
        /// </summary>
        public static readonly String DAL_Entities_Msg_StringLengtMax = "DAL_Entities_Msg_StringLengtMax";
        /// <summary>
        /// The dal entities MSG srting length MIN max.
        /// </summary>
        public static readonly String DAL_Entities_Msg_StringLengtMinMax = "DAL_Entities_Msg_StringLengtMinMax";
        /// <summary>
        /// The dal ms g_ error min len user id.
        /// </summary>
        public static readonly String DAL_Msg_ErrorMinLenUserId = "DAL_Msg_ErrorMinLenUserId";
        /// <summary>
        /// The dal ms g_ error max len user id.
        /// </summary>
        public static readonly String DAL_Msg_ErrorMaxLenUserId = "DAL_Msg_ErrorMaxLenUserId";
        /// <summary>
        /// The dal ms g_ error min len user PWD.
        /// </summary>
        public static readonly String DAL_Msg_ErrorMinLenUserPwd = "DAL_Msg_ErrorMinLenUserPwd";
        /// <summary>
        /// The dal ms g_ error max len user PWD.
        /// </summary>
        public static readonly String DAL_Msg_ErrorMaxLenUserPwd = "DAL_Msg_ErrorMaxLenUserPwd";
        /// <summary>
        /// The dal ms g_ error len user PWD no avaliable chars.
        /// </summary>
        public static readonly String DAL_Msg_ErrorLenUserPwdNoAvaliableChars = "DAL_Msg_ErrorLenUserPwdNoAvaliableChars";
        /// <summary>
        /// The help viewer MS g_ no help index resources found.
        /// </summary>
        public static readonly String HelpViewer_Msg_NoHelpIndexResourcesFound = "HelpViewer_Msg_NoHelpIndexResourcesFound";
        /// <summary>
        /// The help viewer MS g_ no help sources found.
        /// </summary>
        public static readonly String HelpViewer_Msg_NoHelpSourcesFound = "HelpViewer_Msg_NoHelpSourcesFound";
        /// <summary>
        /// The help viewer MS g_ no bookmark entries found.
        /// </summary>
        public static readonly String HelpViewer_Msg_NoBookmarkEntriesFound = "HelpViewer_Msg_NoBookmarkEntriesFound";
        /// <summary>
        /// The help viewer title_ window.
        /// </summary>
        public static readonly String HelpViewer_Title_Window = "HelpViewer_Title_Window";
        /// <summary>
        /// The help viewer title_ header index.
        /// </summary>
        public static readonly String HelpViewer_Title_HeaderIndex = "HelpViewer_Title_HeaderIndex";
        /// <summary>
        /// The help viewer title_ header results.
        /// </summary>
        public static readonly String HelpViewer_Title_HeaderResults = "HelpViewer_Title_HeaderResults";
        /// <summary>
        /// The help viewer title_ header bookmarks.
        /// </summary>
        public static readonly String HelpViewer_Title_HeaderBookmarks = "HelpViewer_Title_HeaderBookmarks";
        /// <summary>
        /// The help viewer title_ header overview.
        /// </summary>
        public static readonly String HelpViewer_Title_HeaderOverview = "HelpViewer_Title_HeaderOverview";
        /// <summary>
        /// The help viewer title_ scope search.
        /// </summary>
        public static readonly String HelpViewer_Title_ScopeSearch = "HelpViewer_Title_ScopeSearch";
        /// <summary>
        /// The help viewer title_ scope current help source.
        /// </summary>
        public static readonly String HelpViewer_Title_ScopeCurrentHelpSource = "HelpViewer_Title_ScopeCurrentHelpSource";
        /// <summary>
        /// The help viewer title_ scope help index.
        /// </summary>
        public static readonly String HelpViewer_Title_ScopeHelpIndex = "HelpViewer_Title_ScopeHelpIndex";
        /// <summary>
        /// The help viewer tooltip_ command select scope.
        /// </summary>
        public static readonly String HelpViewer_Tooltip_CommandSelectScope = "HelpViewer_Tooltip_CommandSelectScope";
        /// <summary>
        /// The help viewer caption_ command index.
        /// </summary>
        public static readonly String HelpViewer_Caption_CommandIndex = "HelpViewer_Caption_CommandIndex";
        /// <summary>
        /// The help viewer tooltip_ command index.
        /// </summary>
        public static readonly String HelpViewer_Tooltip_CommandIndex = "HelpViewer_Tooltip_CommandIndex";
        /// <summary>
        /// The help viewer caption_ command next.
        /// </summary>
        public static readonly String HelpViewer_Caption_CommandNext = "HelpViewer_Caption_CommandNext";
        /// <summary>
        /// The help viewer tooltip_ command next.
        /// </summary>
        public static readonly String HelpViewer_Tooltip_CommandNext = "HelpViewer_Tooltip_CommandNext";
        /// <summary>
        /// The help viewer caption_ command back.
        /// </summary>
        public static readonly String HelpViewer_Caption_CommandBack = "HelpViewer_Caption_CommandBack";
        /// <summary>
        /// The help viewer tooltip_ command back.
        /// </summary>
        public static readonly String HelpViewer_Tooltip_CommandBack = "HelpViewer_Tooltip_CommandBack";
        /// <summary>
        /// The help viewer tooltip_ command show bookmark.
        /// </summary>
        public static readonly String HelpViewer_Tooltip_CommandShowBookmark = "HelpViewer_Tooltip_CommandShowBookmark";
        /// <summary>
        /// The help viewer caption_ command add favorite.
        /// </summary>
        public static readonly String HelpViewer_Caption_CommandAddFavorite = "HelpViewer_Caption_CommandAddFavorite";
        /// <summary>
        /// The help viewer tooltip_ command add favorite.
        /// </summary>
        public static readonly String HelpViewer_Tooltip_CommandAddFavorite = "HelpViewer_Tooltip_CommandAddFavorite";
        /// <summary>
        /// The help viewer caption_ command remove favorite.
        /// </summary>
        public static readonly String HelpViewer_Caption_CommandRemoveFavorite = "HelpViewer_Caption_CommandRemoveFavorite";
        /// <summary>
        /// The help viewer tooltip_ command remove favorite.
        /// </summary>
        public static readonly String HelpViewer_Tooltip_CommandRemoveFavorite = "HelpViewer_Tooltip_CommandRemoveFavorite";
        /// <summary>
        /// The help viewer caption_ command search.
        /// </summary>
        public static readonly String HelpViewer_Caption_CommandSearch = "HelpViewer_Caption_CommandSearch";
        /// <summary>
        /// The help viewer tooltip_ command search.
        /// </summary>
        public static readonly String HelpViewer_Tooltip_CommandSearch = "HelpViewer_Tooltip_CommandSearch";
        /// <summary>
        /// The help viewer caption_ command show bookmarks.
        /// </summary>
        public static readonly String HelpViewer_Caption_CommandShowBookmarks = "HelpViewer_Caption_CommandShowBookmarks";
        /// <summary>
        /// The help viewer tooltip_ command show bookmarks.
        /// </summary>
        public static readonly String HelpViewer_Tooltip_CommandShowBookmarks = "HelpViewer_Tooltip_CommandShowBookmarks";
        /// <summary>
        /// The help viewer caption_ command overview.
        /// </summary>
        public static readonly String HelpViewer_Caption_CommandOverview = "HelpViewer_Caption_CommandOverview";
        /// <summary>
        /// The help viewer tooltip_ command overview.
        /// </summary>
        public static readonly String HelpViewer_Tooltip_CommandOverview = "HelpViewer_Tooltip_CommandOverview";
        /// <summary>
        /// The help viewer tooltip_ command define keyword.
        /// </summary>
        public static readonly String HelpViewer_Tooltip_CommandDefineKeyword = "HelpViewer_Tooltip_CommandDefineKeyword";
        /// <summary>
        /// The help viewer caption_ command print.
        /// </summary>
        public static readonly String HelpViewer_Caption_CommandPrint = "HelpViewer_Caption_CommandPrint";
        /// <summary>
        /// The help viewer MS g_ html invalid format exception.
        /// </summary>
        public static readonly String HelpViewer_Msg_HtmlInvalidFormatException = "HelpViewer_Msg_HtmlInvalidFormatException";
        /// <summary>
        /// The dialogs MS g_ caps lock active.
        /// </summary>
        public static readonly String DIALOGS_Msg_CapsLockActive = "DIALOGS_Msg_CapsLockActive";
        /// <summary>
        /// The dal ms g_ user access denied.
        /// </summary>
        public static readonly String DAL_Msg_UserAccessDenied = "DAL_Msg_UserAccessDenied";
        /// <summary>
        /// The dal ms g_ ESI nsufficient rights.
        /// </summary>
        public static readonly String DAL_Msg_ESInsufficientRights = "DAL_Msg_ESInsufficientRights";
        /// <summary>
        /// The dal ms g_ ES user password missing.
        /// </summary>
        public static readonly String DAL_Msg_ESUserPasswordMissing = "DAL_Msg_ESUserPasswordMissing";
        /// <summary>
        /// The dal ms g_ ES client component version missing.
        /// </summary>
        public static readonly String DAL_Msg_ESClientComponentVersionMissing = "DAL_Msg_ESClientComponentVersionMissing";
        /// <summary>
        /// The dal ms g_ ES client component name missing.
        /// </summary>
        public static readonly String DAL_Msg_ESClientComponentNameMissing = "DAL_Msg_ESClientComponentNameMissing";
        /// <summary>
        /// The dal ms g_ ES reason missing.
        /// </summary>
        public static readonly String DAL_Msg_ESReasonMissing = "DAL_Msg_ESReasonMissing";
        /// <summary>
        /// The dal ms g_ ES comment missing.
        /// </summary>
        public static readonly String DAL_Msg_ESCommentMissing = "DAL_Msg_ESCommentMissing";
        /// <summary>
        /// The dal ms g_ ES user name missing.
        /// </summary>
        public static readonly String DAL_Msg_ESUserNameMissing = "DAL_Msg_ESUserNameMissing";
        /// <summary>
        /// The dal ms g_ ES user access denied.
        /// </summary>
        public static readonly String DAL_Msg_ESUserAccessDenied = "DAL_Msg_ESUserAccessDenied";
        /// <summary>
        /// The ES dialog caption_ title.
        /// </summary>
        public static readonly String ESDialog_Caption_Title = "ESDialog_Caption_Title";
        /// <summary>
        /// The ES dialog caption_ command cancel.
        /// </summary>
        public static readonly String ESDialog_Caption_CommandCancel = "ESDialog_Caption_CommandCancel";
        /// <summary>
        /// The ES dialog caption_ command confim ES.
        /// </summary>
        public static readonly String ESDialog_Caption_CommandConfirmES = "ESDialog_Caption_CommandConfirmES";
        /// <summary>
        /// The ES dialog caption_ comment.
        /// </summary>
        public static readonly String ESDialog_Caption_Comment = "ESDialog_Caption_Comment";
        /// <summary>
        /// The ES dialog caption_ reason.
        /// </summary>
        public static readonly String ESDialog_Caption_Reason = "ESDialog_Caption_Reason";
        /// <summary>
        /// The ES dialog caption_ password.
        /// </summary>
        public static readonly String ESDialog_Caption_Password = "ESDialog_Caption_Password";
        /// <summary>
        /// The ES dialog caption_ user.
        /// </summary>
        public static readonly String ESDialog_Caption_User = "ESDialog_Caption_User";
        /// <summary>
        /// The ES dialog caption_ validation error.
        /// </summary>
        public static readonly String ESDialog_Caption_ValidationError = "ESDialog_Caption_ValidationError";
        /// <summary>
        /// The ES dialog MS g_ error current user equals entered user.
        /// </summary>
        public static readonly String ESDialog_Msg_ErrorCurrentUserEqualsEnteredUser = "ESDialog_Msg_ErrorCurrentUserEqualsEnteredUser";
        /// <summary>
        /// The ES dialog MS g_ error min len comment.
        /// </summary>
        public static readonly String ESDialog_Msg_ErrorMinLenComment = "ESDialog_Msg_ErrorMinLenComment";
        /// <summary>
        /// The ES dialog MS g_ error min len user.
        /// </summary>
        public static readonly String ESDialog_Msg_ErrorMinLenUser = "ESDialog_Msg_ErrorMinLenUser";
        /// <summary>
        /// The ES dialog MS g_ error max len user.
        /// </summary>
        public static readonly String ESDialog_Msg_ErrorMaxLenUser = "ESDialog_Msg_ErrorMaxLenUser";
        /// <summary>
        /// The ES dialog MS g_ error min len reason.
        /// </summary>
        public static readonly String ESDialog_Msg_ErrorMinLenReason = "ESDialog_Msg_ErrorMinLenReason";
        /// <summary>
        /// The ES dialog MS g_ error min len password.
        /// </summary>
        public static readonly String ESDialog_Msg_ErrorMinLenPassword = "ESDialog_Msg_ErrorMinLenPassword";
        /// <summary>
        /// The ES dialog MS g_ error max len password.
        /// </summary>
        public static readonly String ESDialog_Msg_ErrorMaxLenPassword = "ESDialog_Msg_ErrorMaxLenPassword";
        /// <summary>
        /// The ES dialog MS g_ error no access rights.
        /// </summary>
        public static readonly String ESDialog_Msg_ErrorNoAccessRights = "ESDialog_Msg_ErrorNoAccessRights";
        /// <summary>
        /// The ES dialog MS g_ error insufficient data.
        /// </summary>
        public static readonly String ESDialog_Msg_ErrorInsufficientData = "ESDialog_Msg_ErrorInsufficientData";
        /// <summary>
        /// Error message if reason is missing.
        /// </summary>
        public static readonly String ESDialog_Msg_ErrorReasonRequired = "ESDialog_Msg_ErrorReasonRequired";
        /// <summary>
        /// Error message if comment is missing.
        /// </summary>
        public static readonly String ESDialog_Msg_ErrorCommentRequired = "ESDialog_Msg_ErrorCommentRequired";
        /// <summary>
        /// The ES dialog caption_ info text.
        /// </summary>
        public static readonly String ESDialog_Caption_InfoText = "ESDialog_Caption_InfoText";
        /// <summary>
        /// The ES dialog tool tip_ command cancel.
        /// </summary>
        public static readonly String ESDialog_ToolTip_CommandCancel = "ESDialog_ToolTip_CommandCancel";
        /// <summary>
        /// The ES dialog tool tip_ command confirm ES.
        /// </summary>
        public static readonly String ESDialog_ToolTip_CommandConfirmES = "ESDialog_ToolTip_CommandConfirmES";
        /// <summary>
        /// The ES dialog tool tip_ comment.
        /// </summary>
        public static readonly String ESDialog_ToolTip_Comment = "ESDialog_ToolTip_Comment";
        /// <summary>
        /// The ES dialog tool tip_ password.
        /// </summary>
        public static readonly String ESDialog_ToolTip_Password = "ESDialog_ToolTip_Password";
        /// <summary>
        /// The ES dialog tool tip_ reason.
        /// </summary>
        public static readonly String ESDialog_ToolTip_Reason = "ESDialog_ToolTip_Reason";
        /// <summary>
        /// The ES dialog tool tip_ user.
        /// </summary>
        public static readonly String ESDialog_ToolTip_User = "ESDialog_ToolTip_User";
        /// <summary>
        /// The ES dialog caption_ access denied header.
        /// </summary>
        public static readonly String ESDialog_Caption_AccessDeniedHeader = "ESDialog_Caption_AccessDeniedHeader";
        /// <summary>
        /// The ES dialog caption_ access denied body.
        /// </summary>
        public static readonly String ESDialog_Caption_AccessDeniedBody = "ESDialog_Caption_AccessDeniedBody";
        /// <summary>
        /// The print service_ caption_ report viewer title.
        /// </summary>
        public static readonly String PrintService_Caption_ReportViewerTitle = "PrintService_Caption_ReportViewerTitle";
        /// <summary>
        /// The document format_ description_ PDF.
        /// </summary>
        public static readonly String DocumentFormat_Description_Pdf = "DocumentFormat_Description_Pdf";
        /// <summary>
        /// The document format_ description_ word.
        /// </summary>
        public static readonly String DocumentFormat_Description_Word = "DocumentFormat_Description_Word_97_2003";
        /// <summary>
        /// The document format_ description_ excel.
        /// </summary>
        public static readonly String DocumentFormat_Description_Excel = "DocumentFormat_Description_Excel_97_2003";
        /// <summary>
        /// The login dialogs MS g_ culture not available.
        /// </summary>
        public static readonly String LoginDialog_Msg_CultureNotAvailable = "LoginDialog_Msg_CultureNotAvailable";
        /// <summary>
        /// The login dialog_ caption_ command cancel.
        /// </summary>
        public static readonly String LoginDialog_Caption_CommandCancel = "LoginDialog_Caption_CommandCancel";
        /// <summary>
        /// The login dialog_ caption_ command lock.
        /// </summary>
        public static readonly String LoginDialog_Caption_CommandLock = "LoginDialog_Caption_CommandLock";
        /// <summary>
        /// The login dialog_ caption_ command login.
        /// </summary>
        public static readonly String LoginDialog_Caption_CommandLogin = "LoginDialog_Caption_CommandLogin";
        /// <summary>
        /// The login dialog_ caption_ command unlock.
        /// </summary>
        public static readonly String LoginDialog_Caption_CommandUnlock = "LoginDialog_Caption_CommandUnlock";
        /// <summary>
        /// The login dialog_ caption_ save credentials.
        /// </summary>
        public static readonly String LoginDialog_Caption_CheckboxSaveCredentials = "LoginDialog_Caption_CheckboxSaveCredentials";
        /// <summary>
        /// The login dialog_ caption_ password.
        /// </summary>
        public static readonly String LoginDialog_Caption_Password = "LoginDialog_Caption_Password";
        /// <summary>
        /// The login dialog_ caption_ user.
        /// </summary>
        public static readonly String LoginDialog_Caption_UserName = "LoginDialog_Caption_UserName";
        /// <summary>
        /// The login dialog_ MS g_ error no credentials.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorNoCredentials = "LoginDialog_Msg_ErrorNoCredentials";
        /// <summary>
        /// The login dialog_ MS g_ error reason LDAP user or PWD not exist.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorReasonLDAPUserOrPwdNotExist = "LoginDialog_Msg_ErrorReasonLDAPUserOrPwdNotExist";
        /// <summary>
        /// The login dialog_ MS g_ error reason none.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorReasonNone = "LoginDialog_Msg_ErrorReasonNone";
        /// <summary>
        /// The login dialog_ MS g_ error reason password expired.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorReasonPasswordExpired = "LoginDialog_Msg_ErrorReasonPasswordExpired";
        /// <summary>
        /// The login dialog_ MS g_ error reason password not correct.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorReasonPasswordNotCorrect = "LoginDialog_Msg_ErrorReasonPasswordNotCorrect";
        /// <summary>
        /// The login dialog_ MS g_ error reason password not correct no security.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorReasonPasswordNotCorrectNoSecurity = "LoginDialog_Msg_ErrorReasonPasswordNotCorrectNoSecurity";
        /// <summary>
        /// The login dialog_ MS g_ error reason password rules.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorReasonPasswordRules = "LoginDialog_Msg_ErrorReasonPasswordRules";
        /// <summary>
        /// The login dialog_ MS g_ error reason user account expired.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorReasonUserAccountExpired = "LoginDialog_Msg_ErrorReasonUserAccountExpired";
        /// <summary>
        /// The login dialog_ MS g_ error reason user account locked.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorReasonUserAccountLocked = "LoginDialog_Msg_ErrorReasonUserAccountLocked";
        /// <summary>
        /// The login dialog_ MS g_ error reason user data changed manual.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorReasonUserDataChangedManual = "LoginDialog_Msg_ErrorReasonUserDataChangedManual";
        /// <summary>
        /// The login dialog_ MS g_ error reason user name not exist.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorReasonUserNameNotExist = "LoginDialog_Msg_ErrorReasonUserNameNotExist";
        /// <summary>
        /// The login dialog_MS g_ error corrupt system account.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorCorruptSystemAccount = "LoginDialog_Msg_ErrorCorruptSystemAccount";
        /// <summary>
        /// The login dialog_ MS g_ lock no security screen info text.
        /// </summary>
        public static readonly String LoginDialog_Msg_LockNoSecurityScreenInfoText = "LoginDialog_Msg_LockNoSecurityScreenInfoText";
        /// <summary>
        /// The login dialog_ MS g_ un lock no security screen info text.
        /// </summary>
        public static readonly String LoginDialog_Msg_UnLockNoSecurityScreenInfoText = "LoginDialog_Msg_UnLockNoSecurityScreenInfoText";
        /// <summary>
        /// The login dialog_ MS g_ lock screen info text.
        /// </summary>
        public static readonly String LoginDialog_Msg_LockScreenInfoText = "LoginDialog_Msg_LockScreenInfoText";
        /// <summary>
        /// The login dialog_ caption_ login_ title.
        /// </summary>
        public static readonly String LoginDialog_Caption_Login_Title = "LoginDialog_Caption_Login_Title";
        /// <summary>
        /// The login dialog_ caption_ lock_ title.
        /// </summary>
        public static readonly String LoginDialog_Caption_Lock_Title = "LoginDialog_Caption_Lock_Title";
        /// <summary>
        /// The login dialog_ tooltip_ command cancel.
        /// </summary>
        public static readonly String LoginDialog_Tooltip_CommandCancel = "LoginDialog_Tooltip_CommandCancel";
        /// <summary>
        /// The login dialog_ tooltip_ command login.
        /// </summary>
        public static readonly String LoginDialog_Tooltip_CommandLogin = "LoginDialog_Tooltip_CommandLogin";
        /// <summary>
        /// The login dialog_ tooltip_ command unlock.
        /// </summary>
        public static readonly String LoginDialog_Tooltip_CommandUnlock = "LoginDialog_Tooltip_CommandUnlock";
        /// <summary>
        /// The login dialog_ tooltip_ command cancel lock.
        /// </summary>
        public static readonly String LoginDialog_Tooltip_CommandCancelLock = "LoginDialog_Tooltip_CommandCancelLock";
        /// <summary>
        /// The login dialog_ tooltip_ command lock no security screen.
        /// </summary>
        public static readonly String LoginDialog_Tooltip_CommandLockNoSecurityScreen = "LoginDialog_Tooltip_CommandLockNoSecurityScreen";
        /// <summary>
        /// The login dialog_ tooltip_ save credentials.
        /// </summary>
        public static readonly String LoginDialog_Tooltip_SaveCredentials = "LoginDialog_Tooltip_SaveCredentials";
        /// <summary>
        /// The login dialog_ tooltip_ textbox password.
        /// </summary>
        public static readonly String LoginDialog_Tooltip_TextboxPassword = "LoginDialog_Tooltip_TextboxPassword";
        /// <summary>
        /// The login dialog_ tooltip_ textbox user name.
        /// </summary>
        public static readonly String LoginDialog_Tooltip_TextboxUserName = "LoginDialog_Tooltip_TextboxUserName";
        /// <summary>
        /// The login dialog_ MS g_ error SQL server.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorSQLServer = "LoginDialog_Msg_ErrorSQLServer";
        /// <summary>
        /// The login dialog_ MS g_ error SQL entity exception.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorSQLEntityException = "LoginDialog_Msg_ErrorSQLEntityException";
        /// <summary>
        /// The login dialog_ MS g_ error WCF endpoint exception.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorWCFEndpointException = "LoginDialog_Msg_ErrorWCFEndpointException";
        /// <summary>
        /// The login dialog_ MS g_ error generic.
        /// </summary>
        public static readonly String LoginDialog_Msg_ErrorGeneric = "LoginDialog_Msg_ErrorGeneric";
        /// <summary>
        /// The exception dialog caption_ title.
        /// </summary>
        public static readonly String ExceptionDialog_Caption_Title = "ExceptionDialog_Caption_Title";
        /// <summary>
        /// The exception dialog caption_ header.
        /// </summary>
        public static readonly String ExceptionDialog_Caption_Header = "ExceptionDialog_Caption_Header";
        /// <summary>
        /// The exception dialog caption_ command ok.
        /// </summary>
        public static readonly String ExceptionDialog_Caption_CommandOk = "ExceptionDialog_Caption_CommandOk";
        /// <summary>
        /// The exception dialog tool tip_ command ok.
        /// </summary>
        public static readonly String ExceptionDialog_ToolTip_CommandOk = "ExceptionDialog_ToolTip_CommandOk";
        /// <summary>
        /// The exception dialog caption_ command send.
        /// </summary>
        public static readonly String ExceptionDialog_Caption_CommandSend = "ExceptionDialog_Caption_CommandSend";
        /// <summary>
        /// The exception dialog tool tip_ command send.
        /// </summary>
        public static readonly String ExceptionDialog_ToolTip_CommandSend = "ExceptionDialog_ToolTip_CommandSend";
        /// <summary>
        /// The exception dialog tool tip_ command copy to clipboard.
        /// </summary>
        public static readonly String ExceptionDialog_ToolTip_CommandCopyToClipboard = "ExceptionDialog_ToolTip_CommandCopyToClipboard";
        /// <summary>
        /// The message dialog caption_ command ok.
        /// </summary>
        public static readonly String MessageDialog_Caption_CommandOk = "MessageDialog_Caption_CommandOk";
        /// <summary>
        /// The message dialog tool tip_ command ok.
        /// </summary>
        public static readonly String MessageDialog_ToolTip_CommandOk = "MessageDialog_ToolTip_CommandOk";
        /// <summary>
        /// The message dialog caption_ command cancel.
        /// </summary>
        public static readonly String MessageDialog_Caption_CommandCancel = "MessageDialog_Caption_CommandCancel";
        /// <summary>
        /// The message dialog tool tip_ command cancel.
        /// </summary>
        public static readonly String MessageDialog_ToolTip_CommandCancel = "MessageDialog_ToolTip_CommandCancel";
        /// <summary>
        /// The message dialog caption_ command yes.
        /// </summary>
        public static readonly String MessageDialog_Caption_CommandYes = "MessageDialog_Caption_CommandYes";
        /// <summary>
        /// The message dialog tool tip_ command yes.
        /// </summary>
        public static readonly String MessageDialog_ToolTip_CommandYes = "MessageDialog_ToolTip_CommandYes";
        /// <summary>
        /// The message dialog caption_ command no.
        /// </summary>
        public static readonly String MessageDialog_Caption_CommandNo = "MessageDialog_Caption_CommandNo";
        /// <summary>
        /// The message dialog tool tip_ command no.
        /// </summary>
        public static readonly String MessageDialog_ToolTip_CommandNo = "MessageDialog_ToolTip_CommandNo";
        /// <summary>
        /// The message dialog caption_ show details.
        /// </summary>
        public static readonly String MessageDialog_Caption_ShowDetails = "MessageDialog_Caption_ShowDetails";
        /// <summary>
        /// The message dialog tooltip_ show details.
        /// </summary>
        public static readonly String MessageDialog_Tooltip_ShowDetails = "MessageDialog_Tooltip_ShowDetails";
        /// <summary>
        /// The enter activation key dialog caption_ licence management.
        /// </summary>
        public static readonly String EnterActivationKeyDialog_Caption_LicenceManagement = "EnterActivationKeyDialog_Caption_LicenceManagement";
        /// <summary>
        /// The enter activation key dialog MS g_ enter activation key.
        /// </summary>
        public static readonly String EnterActivationKeyDialog_Msg_EnterActivationKey = "EnterActivationKeyDialog_Msg_EnterActivationKey";
        /// <summary>
        /// The enter activation key dialog MS g_ generate unlock key.
        /// </summary>
        public static readonly String EnterActivationKeyDialog_Msg_GenerateUnlockKey = "EnterActivationKeyDialog_Msg_GenerateUnlockKey";
        /// <summary>
        /// The enter activation key dialog MS g_ enter unlock key.
        /// </summary>
        public static readonly String EnterActivationKeyDialog_Msg_EnterUnlockKey = "EnterActivationKeyDialog_Msg_EnterUnlockKey";
        /// <summary>
        /// The enter activation key dialog MS g_ demo mode enabled.
        /// </summary>
        public static readonly String EnterActivationKeyDialog_Msg_DemoModeEnabled = "EnterActivationKeyDialog_Msg_DemoModeEnabled";
        /// <summary>
        /// The enter activation key dialog MS g_ remaining demo days.
        /// </summary>
        public static readonly String EnterActivationKeyDialog_Msg_RemainingDemoDays = "EnterActivationKeyDialog_Msg_RemainingDemoDays";
        /// <summary>
        /// The export serivce_ caption_ excel file filter.
        /// </summary>
        public static readonly String ExportSerivce_Caption_ExcelFileFilter = "ExportService_Caption_ExcelFileFilter";
        /// <summary>
        /// The export service MS g_ error object excel formatter no sheet data.
        /// </summary>
        public static readonly String ExportService_Msg_ErrorObjectExcelFormatterNoSheetData = "ExportService_Msg_ErrorObjectExcelFormatterNoSheetData";
        /// <summary>
        /// The export service MS g_ error object excel formatter unsupported style type.
        /// </summary>
        public static readonly String ExportService_Msg_ErrorObjectExcelFormatterUnsupportedStyleType = "ExportService_Msg_ErrorObjectExcelFormatterUnsupportedStyleType";
        /// <summary>
        /// The change PWD dialog caption_ command cancel.
        /// </summary>
        public static readonly String ChangePwdDialog_Caption_CommandCancel = "ChangePwdDialog_Caption_CommandCancel";
        /// <summary>
        /// The change PWD dialog caption_ command change.
        /// </summary>
        public static readonly String ChangePwdDialog_Caption_CommandChange = "ChangePwdDialog_Caption_CommandChange";
        /// <summary>
        /// The change PWD dialog caption_ command close.
        /// </summary>
        public static readonly String ChangePwdDialog_Caption_CommandClose = "ChangePwdDialog_Caption_CommandClose";
        /// <summary>
        /// The change PWD dialog caption_ new password.
        /// </summary>
        public static readonly String ChangePwdDialog_Caption_NewPassword = "ChangePwdDialog_Caption_NewPassword";
        /// <summary>
        /// The change PWD dialog caption_ new password confirmation.
        /// </summary>
        public static readonly String ChangePwdDialog_Caption_NewPasswordConfirmation = "ChangePwdDialog_Caption_NewPasswordConfirmation";
        /// <summary>
        /// The change PWD dialog caption_ old password.
        /// </summary>
        public static readonly String ChangePwdDialog_Caption_OldPassword = "ChangePwdDialog_Caption_OldPassword";
        /// <summary>
        /// The change PWD dialog caption_ title.
        /// </summary>
        public static readonly String ChangePwdDialog_Caption_Title = "ChangePwdDialog_Caption_Title";
        /// <summary>
        /// The change PWD dialog MS g_ error no credentials.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorNoCredentials = "ChangePwdDialog_Msg_ErrorNoCredentials";
        /// <summary>
        /// The change PWD dialog MS g_ error reason LDAP user or PWD not exist.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorReasonLDAPUserOrPwdNotExist = "ChangePwdDialog_Msg_ErrorReasonLDAPUserOrPwdNotExist";
        /// <summary>
        /// The change PWD dialog MS g_ error reason none.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorReasonNone = "ChangePwdDialog_Msg_ErrorReasonNone";
        /// <summary>
        /// The change PWD dialog MS g_ error reason password expired.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorReasonPasswordExpired = "ChangePwdDialog_Msg_ErrorReasonPasswordExpired";
        /// <summary>
        /// The change PWD dialog MS g_ error reason password not correct.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorReasonPasswordNotCorrected = "ChangePwdDialog_Msg_ErrorReasonPasswordNotCorrected";
        /// <summary>
        /// The change PWD dialog MS g_ error reason password rules.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorReasonPasswordRules = "ChangePwdDialog_Msg_ErrorReasonPasswordRules";
        /// <summary>
        /// The change PWD dialog MS g_ error reason user account expired.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorReasonUserAccountExpired = "ChangePwdDialog_Msg_ErrorReasonUserAccountExpired";
        /// <summary>
        /// The change PWD dialog MS g_ error reason user account locked.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorReasonUserAccountLocked = "ChangePwdDialog_Msg_ErrorReasonUserAccountLocked";
        /// <summary>
        /// The change PWD dialog MS g_ error reason user data changed manual.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorReasonUserDataChangedManual = "ChangePwdDialog_Msg_ErrorReasonUserDataChangedManual";
        /// <summary>
        /// The change PWD dialog MS g_ error reason user name not exist.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorReasonUserNameNotExist = "ChangePwdDialog_Msg_ErrorReasonUserNameNotExist";
        /// <summary>
        /// The change PWD dialog MS g_ error text_ current equals new passwords.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorText_CurrentEqualsNewPasswords = "ChangePwdDialog_Msg_ErrorText_CurrentEqualsNewPasswords";
        /// <summary>
        /// The change PWD dialog MS g_ error text_ generic error text.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorText_GenericErrorText = "ChangePwdDialog_Msg_ErrorText_GenericErrorText";
        /// <summary>
        /// The change PWD dialog MS g_ error text_ MIN max len PWD.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorText_MinMaxLenPwd = "ChangePwdDialog_Msg_ErrorText_MinMaxLenPwd";
        /// <summary>
        /// The change PWD dialog MS g_ error text_ missing texts.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorText_MissingTexts = "ChangePwdDialog_Msg_ErrorText_MissingTexts";
        /// <summary>
        /// The change PWD dialog MS g_ error text_ new passwords mismatch.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorText_NewPasswordsMismatch = "ChangePwdDialog_Msg_ErrorText_NewPasswordsMismatch";
        /// <summary>
        /// The change PWD dialog MS g_ error text_ no available chars.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorText_NoAvailableChars = "ChangePwdDialog_Msg_ErrorText_NoAvailableChars";
        /// <summary>
        /// The change PWD dialog MS g_ error text_ is LDAP user.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorText_IsLdapUser = "ChangePwdDialog_Msg_ErrorText_IsLdapUser";
        /// <summary>
        /// The change PWD dialog MS g_ info text.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_InfoText = "ChangePwdDialog_Msg_InfoText";
        /// <summary>
        /// The change PWD dialog MS g_ info text PWD change successful.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_InfoTextPwdChangeSuccessful = "ChangePwdDialog_Msg_InfoTextPwdChangeSuccessful";
        /// <summary>
        /// The change PWD dialog tooltip_ new PWD.
        /// </summary>
        public static readonly String ChangePwdDialog_Tooltip_NewPwd = "ChangePwdDialog_Tooltip_NewPwd";
        /// <summary>
        /// The change PWD dialog tooltip_ new PWD confirmation.
        /// </summary>
        public static readonly String ChangePwdDialog_Tooltip_NewPwdConfirmation = "ChangePwdDialog_Tooltip_NewPwdConfirmation";
        /// <summary>
        /// The change PWD dialog tooltip_ old PWD.
        /// </summary>
        public static readonly String ChangePwdDialog_Tooltip_OldPwd = "ChangePwdDialog_Tooltip_OldPwd";
        /// <summary>
        /// The change PWD dialog MS g_ error text generic exception.
        /// </summary>
        public static readonly String ChangePwdDialog_Msg_ErrorTextGenericException = "ChangePwdDialog_Msg_ErrorTextGenericException";
        /// <summary>
        /// The WPF exception handling facade_ MS g_ exception during exception handling.
        /// </summary>
        public static readonly String WpfExceptionHandlingFacade_Msg_ExceptionDuringExceptionHandling = "WpfExceptionHandlingFacade_Msg_ExceptionDuringExceptionHandling";
        /// <summary>
        /// The LDAP config_ MS g_ error no PWD.
        /// </summary>
        public static readonly String LdapConfig_Msg_ErrorNoPwd = "LdapConfig_Msg_ErrorNoPwd";
        /// <summary>
        /// The about dialog_ caption_ title.
        /// </summary>
        public static readonly String AboutDialog_Caption_Title = "AboutDialog_Caption_Title";
        /// <summary>
        /// The about dialog_ caption_ licenced to.
        /// </summary>
        public static readonly String AboutDialog_Caption_LicencedTo = "AboutDialog_Caption_LicencedTo";
        /// <summary>
        /// The about dialog_ caption_ application id.
        /// </summary>
        public static readonly String AboutDialog_Caption_ApplicationId = "AboutDialog_Caption_ApplicationId";
        /// <summary>
        /// The about dialog_ caption_ application version.
        /// </summary>
        public static readonly String AboutDialog_Caption_ApplicationVersion = "AboutDialog_Caption_ApplicationVersion";
        /// <summary>
        /// The about dialog_ caption_ installation DIR.
        /// </summary>
        public static readonly String AboutDialog_Caption_InstallationDir = "AboutDialog_Caption_InstallationDir";
        /// <summary>
        /// The about dialog_ caption_ GARVEREN version.
        /// </summary>
        public static readonly String AboutDialog_Caption_GARVERENVersion = "AboutDialog_Caption_GARVERENVersion";
        /// <summary>
        /// The about dialog_ caption_ installed modules.
        /// </summary>
        public static readonly String AboutDialog_Caption_InstalledModules = "AboutDialog_Caption_InstalledModules";
        /// <summary>
        /// The about dialog_ caption_ module name.
        /// </summary>
        public static readonly String AboutDialog_Caption_ModuleName = "AboutDialog_Caption_ModuleName";
        /// <summary>
        /// The about dialog_ caption_ module id.
        /// </summary>
        public static readonly String AboutDialog_Caption_ModuleId = "AboutDialog_Caption_ModuleId";
        /// <summary>
        /// The about dialog_ caption_ module description.
        /// </summary>
        public static readonly String AboutDialog_Caption_ModuleDescription = "AboutDialog_Caption_ModuleDescription";
        /// <summary>
        /// The about dialog_ caption_ command close.
        /// </summary>
        public static readonly String AboutDialog_Caption_CommandClose = "AboutDialog_Caption_CommandClose";
        /// <summary>
        /// The about dialog_ caption_ command copy.
        /// </summary>
        public static readonly String AboutDialog_Caption_CommandCopy = "AboutDialog_Caption_CommandCopy";
        /// <summary>
        /// The about dialog_ caption_ command send.
        /// </summary>
        public static readonly String AboutDialog_Caption_CommandSend = "AboutDialog_Caption_CommandSend";
        /// <summary>
        /// The about dialog_ caption_ command system info.
        /// </summary>
        public static readonly String AboutDialog_Caption_CommandSystemInfo = "AboutDialog_Caption_CommandSystemInfo";
        /// <summary>
        /// The about dialog_ caption_ e mail general info.
        /// </summary>
        public static readonly String AboutDialog_Caption_EMailGeneralInfo = "AboutDialog_Caption_EMailGeneralInfo";
        /// <summary>
        /// The licence service_ MS g_ licence is open.
        /// </summary>
        public static readonly String LicenceService_Msg_LicenceIsOpen = "LicenceService_Msg_LicenceIsOpen";
        /// <summary>
        /// The selection overlay_ caption_ title replace.
        /// </summary>
        public static readonly String SelectionOverlay_Caption_TitleReplace = "SelectionOverlay_Caption_TitleReplace";
        /// <summary>
        /// The selection overlay_ caption_ title selection.
        /// </summary>
        public static readonly String SelectionOverlay_Caption_TitleSelection = "SelectionOverlay_Caption_TitleSelection";
        /// <summary>
        /// The selection overlay_ caption_ title select variable.
        /// </summary>
        public static readonly String SelectionOverlay_Caption_TitleSelectVariable = "SelectionOverlay_Caption_TitleSelectVariable";
        /// <summary>
        /// The selection overlay_ label_ search watermark.
        /// </summary>
        public static readonly String SelectionOverlay_Label_SearchWatermark = "SelectionOverlay_Label_SearchWatermark";
        /// <summary>
        /// The selection overlay_ label_ no search result.
        /// </summary>
        public static readonly String SelectionOverlay_Label_NoSearchResult = "SelectionOverlay_Label_NoSearchResult";
    }
}
