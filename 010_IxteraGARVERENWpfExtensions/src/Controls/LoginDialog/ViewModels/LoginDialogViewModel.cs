/*
 * Drives a dialog that logs a user in, unlocks a locked session, or locks and unlocks locally,
 * depending on the Responsibility of the LoginDialogArgs passed to InitializeViewModel; that call
 * must come first, because several getters read the args without a null check. Submitting goes
 * through OnLogin, which checks OnCanLogin and then takes one of two paths. The local path runs
 * synchronously in HandleLoginLocal; the other runs LoginAsync, which calls TryLogin on a pool
 * thread and reports through HandleLoginOutcome or HandleException back on the UI thread. Results
 * leave through the args' callbacks. InfoText feeds a single banner that HasError and HasInfo
 * switch between, and the settings manager keeps the user name and the save flag between runs.
 */
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.Cryptography;
using Ixtera.GARVEREN.ExceptionHandling;
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.GARVEREN.Localization;
using Ixtera.GARVEREN.Notification;
using Ixtera.GARVEREN.ServiceLocation;
using Ixtera.GARVEREN.Settings;
using Ixtera.GARVEREN.Wcf;
using Ixtera.GARVEREN.Security;
using Ixtera.GARVEREN.WpfExtensions.Resources;
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Globalization;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Collections.Generic;

namespace Ixtera.GARVEREN.WpfExtensions.Controls.LoginDialog.ViewModels
{
    ///<summary>
    /// The view model for the login dialog.
    ///</summary>
    [Export(typeof(LoginDialogViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LoginDialogViewModel : NotificationObject
    {
        /// <summary>
        /// Keys shared by ReadSettings and SaveCredentials; a value saved under one key is only
        /// found again if both methods use the same constant.
        /// </summary>
        private const string SavedUserNameSettingKey = "SavedUserName";
        private const string ShouldCredentialsBeSavedSettingKey = "ShouldCredentialsBeSaved";

        /// <summary>
        /// Filled by TryLogin only after a successful login, and handed to the OnOK callback on the
        /// CurrentUser that HandleLoginOutcome builds.
        /// </summary>
        private List<Security.AccessRight> accessRights;
        /// <summary>
        /// Non-null only while IsBusy is true: ToggleBusyIndicator creates it when busy starts and
        /// disposes and clears it when busy ends.
        /// </summary>
        private BusyIndicator busyIndicator;
        private GARVERENCommand<object> cancel;
        /// <summary>
        /// Reset to false at the start of each TryLogin and checked first when HandleLoginOutcome
        /// builds a failure message.
        /// </summary>
        private bool corruptSystemAccount;
        private DialogDefaultButton defaultButton;
        private bool hasError;
        private bool hasInfo;
        private BitmapImage image;
        private string infoText;
        /// <summary>
        /// Also gates IsUserNameEnabled, so the user name input is disabled for as long as a login
        /// is running.
        /// </summary>
        private bool isBusy = false;
        /// <summary>
        /// Makes IndicateCapsLocIsActive act only on its first call for this instance.
        /// </summary>
        private bool isIntialized = false;
        private bool isUserNameEnabled;
        private bool isUserNameReadOnly = false;
        private GARVERENCommand<object> login;
        private string password;
        /// <summary>
        /// Created lazily by PwdBoxTxtChangedCommand, and created again by SetPassword on every
        /// InitializeViewModel call.
        /// </summary>
        private DelegateCommand<object> pwdBoxTextChanged;
        private bool pwdHasError = false;
        private readonly IServiceFactory serviceFactory;
        private readonly ISettingsManager settingsManager;
        private bool shouldSaveCredentials;
        private DelegateCommand<object> showHelp;
        private string userName;
        private bool usernameHasError = false;

        /// <summary>
        /// Null until InitializeViewModel runs. ShowCloseWhenLocked, IsSaveCredentialsVisible and
        /// the handlers dereference it directly and throw before then.
        /// </summary>
        internal LoginDialogArgs model;

        /// <summary>
        /// Raw values read by ReadSettings; either is null when the store holds nothing under its
        /// key.
        /// </summary>
        internal object savedUserNameSetting;
        internal object shouldSaveCredentialsSetting;
        /// <summary>
        /// Last response from the security service. TryLogin writes it on a pool thread, and
        /// HandleLoginOutcome reads it after the await has returned to the UI thread.
        /// </summary>
        internal AuthenticationResponse user;

        /// <summary>
        /// Empty means no local lock is set. In the no-security mode the first submit stores the
        /// typed password here, and later submits are compared against it.
        /// </summary>
        internal string localPassword = string.Empty;

        ///<summary>
        /// Sets a new instance of the <see cref="LoginDialogViewModel" />class.
        ///</summary>
        ///<param name="serviceFactory">The locator instance.</param>
        [ImportingConstructor]
        public LoginDialogViewModel(IServiceFactory serviceFactory)
        {
            this.serviceFactory = serviceFactory;

            // The settings manager is resolved once here and reused by ReadSettings,
            // SaveCredentials and IsSaveCredentialsVisible.
            this.settingsManager = this.serviceFactory.GetInstance<ISettingsManager>();

            // Starting from empty strings rather than null lets ValidatePwd, OnCanLogin and the
            // Trim in TryLogin run before anything has been typed.
            this.password = "";
            this.userName = "";
        }

        ///<summary>
        /// Gets the cancel command.
        ///</summary>
        ///<value>The cancel command.</value>
        public GARVERENCommand<object> Cancel
        {
            get
            {
                // Created on first access; SetCancelCommandProperties later replaces the caption
                // set here with the args' caption when one is given.
                if (this.cancel == null)
                {
                    this.cancel = new GARVERENCommand<object>(this.OnCancel);
                    this.cancel.ControlCaption = Resources.Resources.LoginDialog_Caption_CommandCancel.ToUpper();
                }

                return this.cancel;
            }
        }

        ///<summary>
        /// Gets or sets the default button.
        ///</summary>
        ///<value>The default button.</value>
        public DialogDefaultButton DefaultButton
        {
            get
            {
                return this.defaultButton;
            }

            set
            {
                this.defaultButton = value;
                this.RaisePropertyChanged("DefaultButton");
            }
        }

        ///<summary>
        /// Gets a value indicating whether to [don't show close when locked].
        ///</summary>
        ///<value><c>true</c> if [don't show close when locked]; otherwise, <c>false</c>.</value>
        public bool DontShowCloseWhenLocked
        {
            get
            {
                // Only a negation of ShowCloseWhenLocked, so it reads the args the same way and
                // needs InitializeViewModel to have run.
                return !this.ShowCloseWhenLocked;
            }

            set
            {
                this.RaisePropertyChanged("DontShowCloseWhenLocked");
            }
        }

        ///<summary>
        /// Gets is the error content.
        ///</summary>
        ///<value>The error content.</value>
        public string Error
        {
            get
            {
                // Returns the same text as InfoText, so error and info messages share one string.
                return this.infoText;
            }

            set
            {
                this.RaisePropertyChanged("Error");
            }
        }

        ///<summary>
        ///    Gets or sets the focused element.
        ///</summary>
        /// <remarks>
        /// ViewModel should have no interaction with the view, however in this case we have no way of getting around this as we 
        /// want actions to effect reside on the view.
        /// </remarks>
        public IInputElement FocusedElement { get; set; }

        ///<summary>
        /// Gets or sets a value indicating whether an error occurred.
        ///</summary>
        ///<value><c>true</c> if an error occurred; otherwise, <c>false</c>.</value>
        public bool HasError
        {
            get
            {
                return this.hasError;
            }

            set
            {
                this.hasError = value;

                // Keeps HasError and HasInfo mutually exclusive. The nested HasInfo setter
                // receives false and so does not set HasError back, which ends the chain after one
                // step.
                if (this.hasError)
                {
                    this.HasInfo = false;
                }

                this.RaisePropertyChanged("HasError");
                // ShowDetails and ShowNoDetails depend on both flags, so they are announced on
                // every change of either one.
                this.RaisePropertyChanged("ShowDetails");
                this.RaisePropertyChanged("ShowNoDetails");
            }
        }

        ///<summary>
        /// Gets or sets a value indicating whether the model has info to display.
        ///</summary>
        ///<value><c>true</c> if there is info; otherwise, <c>false</c>.</value>
        public bool HasInfo
        {
            get
            {
                return this.hasInfo;
            }

            set
            {
                this.hasInfo = value;

                // Mirrors HasError: turning info on turns error off, and the nested call passes
                // false, so it goes no further.
                if (this.hasInfo)
                {
                    this.HasError = false;
                }

                this.RaisePropertyChanged("HasInfo");
                this.RaisePropertyChanged("ShowDetails");
                this.RaisePropertyChanged("ShowNoDetails");
            }
        }

        ///<summary>
        /// Gets or sets the image.
        ///</summary>
        ///<value>The image.</value>
        public BitmapImage Image
        {
            get
            {
                return this.image;
            }

            set
            {
                // Notifies only on a real change, so setting the same bitmap again raises nothing.
                if (this.image != value)
                {
                    this.image = value;
                    this.RaisePropertyChanged("Image");
                }
            }
        }

        ///<summary>
        /// Gets or sets the info text.
        ///</summary>
        ///<value>The info text.</value>
        public string InfoText
        {
            get
            {
                return this.infoText;
            }

            set
            {
                if (this.infoText != value)
                {
                    this.infoText = value;
                    this.RaisePropertyChanged("InfoText");
                }
            }
        }

        ///<summary>
        /// Gets or sets a value indicating whether this instance is busy.
        ///</summary>
        ///<value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
        public bool IsBusy
        {
            get
            {
                return this.isBusy;
            }

            set
            {
                if (this.isBusy != value)
                {
                    // The field is written before the notifications because IsUserNameEnabled and
                    // ToggleBusyIndicator both read isBusy.
                    this.isBusy = value;
                    this.RaisePropertyChanged("IsBusy");
                    this.RaisePropertyChanged("IsUserNameEnabled");
                    this.ToggleBusyIndicator();
                }
            }
        }

        ///<summary>
        /// Gets whether to show the help button.
        ///</summary>
        ///<value><c>true</c> if show help; otherwise, <c>false</c>.</value>
        public bool IsHelpVisible
        {
            get
            {
                // Uses the same predicate as the ShowHelp command, so the button is visible
                // exactly when the command can run.
                return this.CanShowHelp(null);
            }
        }

        ///<summary>
        /// Gets a value indicating whether this instance is a password required.
        ///</summary>
        ///<value>
        /// <c>true</c> if this instance is a password required; otherwise, <c>false</c>.
        /// </value>
        public bool IsPwdRequired
        {
            get
            {
                // A PasswordMinLen of 0 means no password is required; ValidatePwd then accepts
                // any password, including an empty one.
                return this.model != null && this.model.PasswordMinLen > 0;
            }
        }

        ///<summary>
        /// Gets a value indicating whether the Save credentials check box should be visible.
        ///</summary>
        ///<value>
        /// <c>true</c> if the Save Credentials check box should be visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsSaveCredentialsVisible
        {
            get
            {
                // True only for plain login with an active settings manager; both unlock modes
                // hide the check box.
                return (this.settingsManager.IsActive && this.model.Responsibility == LoginDialogResponsibility.Login);
            }
        }

        ///<summary>
        /// Gets a value indicating whether the user name input is enabled.
        ///</summary>
        ///<value>
        /// <c>true</c> if the user name input is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsUserNameEnabled
        {
            get
            {
                // The stored flag is combined with busy state; for example, enabled but busy reads
                // false, so the input locks during a login.
                return this.isUserNameEnabled && !this.isBusy;
            }

            set
            {
                this.isUserNameEnabled = value;
                this.RaisePropertyChanged("IsUserNameEnabled");
            }
        }

        ///<summary>
        /// Gets a value indicating whether the user name input is readonly.
        ///</summary>
        ///<value>
        /// <c>true</c> if the user name is readonly; otherwise, <c>false</c>.
        /// </value>
        public bool IsUserNameReadOnly
        {
            get
            {
                return this.isUserNameReadOnly;
            }

            set
            {
                this.isUserNameReadOnly = value;
                this.RaisePropertyChanged("IsUserNameReadOnly");
            }
        }

        ///<summary>
        /// Gets the login command.
        ///</summary>
        ///<value>The login command.</value>
        public GARVERENCommand<object> Login
        {
            get
            {
                if (this.login == null)
                {
                    // OnCanLogin is the can-execute predicate; the error-flag setters and the
                    // password box handler call RaiseCanExecuteChanged so the button re-evaluates
                    // it.
                    this.login = new GARVERENCommand<object>(this.OnLogin, this.OnCanLogin);
                    this.login.ControlCaption = Resources.Resources.LoginDialog_Caption_CommandLogin.ToUpper();
                }

                return this.login;
            }
        }

        ///<summary> 
        /// Gets or sets the password.
        ///</summary>
        ///<value>The password.</value>
        public string Password
        {
            get
            {
                return this.password;
            }

            set
            {
                if (this.password != value)
                {
                    // A changed password clears the password error flag, which re-enables Login if
                    // the rest of the input is valid.
                    this.password = value;
                    this.RaisePropertyChanged("Password");
                    this.PwdHasError = false;
                }
            }
        }

        public DelegateCommand<object> PwdBoxTxtChangedCommand
        {
            get
            {
                // Normally already built by SetPassword during InitializeViewModel; the lazy path
                // covers a binding that asks first.
                if (this.pwdBoxTextChanged == null)
                {
                    this.CreatePwdBoxTextChangedCommand();
                }

                return this.pwdBoxTextChanged;
            }
        }

        ///<summary>
        /// Gets or sets a value indicating whether the "OLD PASSWORD" entry has an error.
        ///</summary>
        ///<value><c>true</c> if the "OLD PASSWORD" entry has an error; otherwise, <c>false</c>.</value>
        public bool PwdHasError
        {
            get
            {
                return this.pwdHasError;
            }

            set
            {
                this.pwdHasError = value;
                // Changing the flag can change OnCanLogin's result, so the command is told to
                // re-query.
                this.Login.RaiseCanExecuteChanged();
                // Announcing Password again makes the binding revalidate it, so the new OnValidate
                // result for Password shows up in the view.
                this.RaisePropertyChanged("Password");
            }
        }

        ///<summary>
        /// Gets or sets a value indicating if the Save Credentials check box is checked or not.
        ///</summary>
        ///<value>
        /// <c>true</c> if the Save Credentials check box is checked; otherwise, <c>false</c>.
        /// </value>
        public bool ShouldSaveCredentials
        {
            get
            {
                return this.shouldSaveCredentials;
            }

            set
            {
                this.shouldSaveCredentials = value;
                this.RaisePropertyChanged(nameof(this.ShouldSaveCredentials));
            }
        }

        ///<summary>
        /// Gets a value indicating whether to show the close button when the model is locked.
        ///</summary>
        ///<value>
        /// <c>true</c> if this instance to shows the close button when locked; otherwise, <c>false</c>.
        /// </value>
        public bool ShowCloseWhenLocked
        {
            get
            {
                // Plain login always allows closing; for both unlock modes the args decide.
                if (this.model.Responsibility == LoginDialogResponsibility.Login)
                {
                    return true;
                }
                return this.model.ShowCloseWhenLocked;
            }

            set
            {
                this.RaisePropertyChanged("ShowCloseWhenLocked");
            }
        }

        ///<summary>
        /// Gets a value indicating whether show details.
        ///</summary>
        ///<value><c>true</c> if show details; otherwise, <c>false</c>.</value>
        public bool ShowDetails
        {
            get
            {
                // True while either banner is active; HasError and HasInfo raise its change
                // notification.
                return this.hasError || this.hasInfo;
            }
        }

        ///<summary>
        /// Gets the show help command.
        ///</summary>
        ///<value>The show help command.</value>
        public DelegateCommand<object> ShowHelp
        {
            get
            {
                if (this.showHelp == null)
                {
                    // Uses the same predicate as IsHelpVisible, so the command is only executable
                    // when the args provide a ShowHelp callback.
                    this.showHelp = new GARVERENCommand<object>(this.OnShowHelp, this.CanShowHelp);
                }

                return this.showHelp;
            }
        }

        ///<summary>
        /// Gets the window title.
        ///</summary>
        ///<value>The window title.</value>
        public string Title
        {
            get
            {
                // Before InitializeViewModel there are no args, so a fixed fallback title is
                // shown.
                if (this.model != null)
                {
                    return this.model.Title.ToUpper();
                }
                else
                {
                    return "LOGIN";
                }
            }

            set
            {
                this.RaisePropertyChanged("Title");
            }
        }

        ///<summary>
        /// Gets or sets the user name.
        ///</summary>
        ///<value>The user name.</value>
        public string UserName
        {
            get
            {
                return this.userName;
            }

            set
            {
                if (this.userName != value)
                {
                    // Editing the user name clears its error flag, which also re-queries the Login
                    // command.
                    this.userName = value;
                    this.RaisePropertyChanged("UserName");
                    this.UsernameHasError = false;
                }
            }
        }

        ///<summary>
        /// Gets or sets a value indicating whether the "USERNAME (SAMACCOUNTNAME)" entry has an error.
        ///</summary>
        ///<value><c>true</c> if the "USERNAME (SAMACCOUNTNAME)" entry has an error; otherwise, <c>false</c>.</value>
        public bool UsernameHasError
        {
            get
            {
                return this.usernameHasError;
            }

            set
            {
                // Set by SetErrorInfoText and HandleLoginOutcome after a failed login, and cleared
                // again by editing the user name.
                this.usernameHasError = value;
                this.Login.RaiseCanExecuteChanged();
                this.RaisePropertyChanged("UserName");
            }
        }

        ///<summary>
        /// Gets a value indicating whether the logged in user should be used as the current user for the security
        /// service. This is true if we are in a login dialog else it is false for unlock dialog.
        ///</summary>
        public bool UseUserAsCurrentUser
        {
            // Assigned only by InitializeViewModel: false for both unlock modes and true for plain
            // login.
            get;
            private set;
        }

        ///<summary>
        /// Initializes the view model.
        ///</summary>
        ///<param name="dialogArgs">The model instance for the dialog.</param>
        public void InitializeViewModel(LoginDialogArgs dialogArgs)
        {
            // Stored first, because every step below reads the args through this field.
            this.model = dialogArgs;

            this.DefaultButton = dialogArgs.DefaultButton;
            // ReadSettings has to run before SetUserName, which decides from the stored values
            // whether a saved user name applies.
            this.ReadSettings();
            this.SetUserName();
            this.SetPassword();
            // Runs after SetUserName because the unlock info text inserts the user name.
            this.SetInfoText();
            this.RaisePropertyChanged("Title");
            // These read the model, which the view's bindings met unset.
            this.RaisePropertyChanged("ShowCloseWhenLocked");
            this.RaisePropertyChanged("DontShowCloseWhenLocked");
            this.RaisePropertyChanged("IsSaveCredentialsVisible");
            this.RaisePropertyChanged("IsHelpVisible");

            // Sets the captions from the args or the defaults; the branches below can then
            // override the login caption for the unlock modes.
            this.SetCancelCommandProperties();
            this.SetLoginCommandProperties();

            this.RaisePropertyChanged("IsPwdRequired");
            // Unlock uses the default unlock caption only when the args give no login caption.
            // UnlockNoScurity always uses the lock caption, whatever the args say.
            if (dialogArgs.Responsibility == LoginDialogResponsibility.Unlock)
            {
                this.IsUserNameEnabled = false;
                this.IsUserNameReadOnly = true;
                this.UseUserAsCurrentUser = false;

                // No login command text however use the default
                if (string.IsNullOrEmpty(this.model.LoginButtonCaption))
                {
                    this.Login.ControlCaption = Resources.Resources.LoginDialog_Caption_CommandUnlock.ToUpper();
                }
            }
            else
            {
                if (dialogArgs.Responsibility == LoginDialogResponsibility.UnlockNoScurity)
                {
                    this.IsUserNameEnabled = false;
                    this.IsUserNameReadOnly = true;
                    this.UseUserAsCurrentUser = false;

                    this.Login.ControlCaption = Resources.Resources.LoginDialog_Caption_CommandLock.ToUpper();
                }
                else
                {
                    this.IsUserNameEnabled = true;
                    this.isUserNameReadOnly = false;
                    this.UseUserAsCurrentUser = true;
                }
            }
        }

        ///<summary>
        /// Validates the bound property and returns an error text if there is an error.
        ///</summary>
        ///<param name="name">The name of the bound property.</param>
        ///<param name="value">The value of the property.</param>
        ///<returns>
        /// An error text id <c>name</c> has an error, otherwise an empty string indicates no error.
        /// </returns>
        public override string OnValidate(string name, object value)
        {
            // Any non-empty return marks the property invalid. The fixed text only serves as a
            // marker, because InfoText carries the readable message.
            if (name == "UserName" && this.UsernameHasError)
            {
                return "error";
            }
            else if (name == "Password" && this.PwdHasError)
            {
                return "error";
            }

            return "";
        }

        ///<summary>
        /// Gets or sets the handler that channels exceptions to the exception handling service.
        ///</summary>
        ///<value>The facade to the exception handling service.</value>
        [Import]
        protected IExceptionHandlingFacade ExceptionHandlingFacade { get; set; }

        /// <summary>
        /// Two-step local lock. While localPassword is blank, a submit stores the typed password,
        /// marks the args as locked, clears the field and switches the caption to unlock. Later
        /// submits compare with string.Equals, which is ordinal and case-sensitive; for example,
        /// locking with "abc" and then entering "ABC" shows the error, while "abc" unlocks and
        /// closes. A whitespace-only stored value still counts as blank, so the next submit locks
        /// again instead of comparing.
        /// </summary>
        internal void HandleLoginLocal(string password)
        {
            if (!string.IsNullOrWhiteSpace(this.localPassword))
            {
                if (this.localPassword.Equals(password))
                {
                    // unlock scurity 
                    model.IsLocked = false;
                    this.HasError = false;
                    if (model.OnCloseParent != null)
                    {
                        model.OnCloseParent();
                    }
                }
                else
                {
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorReasonPasswordNotCorrectNoSecurity;
                    this.HasError = true;
                }
            }
            else
            {
                this.localPassword = password;
                this.model.IsLocked = true;
                // Clears the typed lock password so the field starts empty for the unlock attempt.
                this.Password = "";
                this.HasError = false;
                this.InfoText = string.Format(Resources.Resources.LoginDialog_Msg_UnLockNoSecurityScreenInfoText, this.UserName);
                this.Login.ControlCaption = Resources.Resources.LoginDialog_Caption_CommandUnlock;
            } 
        }

        /// <summary>
        /// Runs on the UI thread after TryLogin. On success it applies the user's culture, saves
        /// the credential settings, and closes the dialog before OnOK receives the user with the
        /// password TryLogin restored and the fetched access rights. It is called inside
        /// LoginAsync's try block, so anything it throws goes to HandleException.
        /// </summary>
        internal void HandleLoginOutcome(bool isLoginSuccessful)
        {
            if (isLoginSuccessful)
            {
                this.SetCulture(this.user.UserCulture);
                this.SaveCredentials();
                this.HasError = false;
                if (this.model.OnCloseParent != null)
                {
                    this.model.OnCloseParent();
                }

                if (this.model.OnOK != null)
                {
                    this.model.OnOK(new Security.CurrentUser(this.user, this.Password) { AccessRights = this.accessRights });
                }
            }
            else
            {
                // Chooses the failure message in a fixed order: a corrupt system account first,
                // then error text from the server, then the text mapped from AuthenticationError.
                this.HasError = true;
                if (this.model.OnLoginFailed != null)
                {
                    this.model.OnLoginFailed();
                }

                if (this.corruptSystemAccount)
                {
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorCorruptSystemAccount;
                    UsernameHasError = true;
                }
                else if ((this.user != null))
                {
                    if (!string.IsNullOrEmpty(this.user.ErrorText))
                    {
                        this.InfoText = this.user.ErrorText;
                    }
                    else
                    {
                        this.SetErrorInfoText(this.user.AuthenticationError);
                    }
                }
            }
        }

        internal void OnCancel(object args)
        {
            // The indicator stays alive while both callbacks run and is disposed when the block
            // ends, even if a callback throws.
            using (new BusyIndicator(null))
            {
                if (this.model.OnCloseParent != null)
                {
                    this.model.OnCloseParent();
                }

                if (this.model.OnCancel != null)
                {
                    this.model.OnCancel();
                }
            }
        }

        internal void OnLogin(object args)
        {
            // Checked again here because the Enter-key path in OnPwdBoxTextChanged and a direct
            // Execute both reach this method.
            if (!this.OnCanLogin(null))
            {
                this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorNoCredentials;
                this.HasError = true;
                return;
            }

            // The focused element is captured before IsBusy disables inputs, so focus can be
            // restored once the attempt ends.
            var tempFocusedElement = this.FocusedElement;
            this.IsBusy = true;

            // The local mode never calls the service, so it runs synchronously and clears busy
            // right away.
            if (this.model.Responsibility == LoginDialogResponsibility.UnlockNoScurity)
            {
                HandleLoginLocal(this.Password);
                IsBusy = false;

                tempFocusedElement?.Focus();
                return;
            }
            // Not awaited: OnLogin returns once LoginAsync reaches its first await, and the rest
            // continues later on the UI thread.
            LoginAsync(tempFocusedElement);
        }

        /// <summary>
        /// A saved user name is used only when saving is enabled and the args carry no user name.
        /// For example, with "X" saved and an empty args name the result is "X", but an args name
        /// of "Y" wins.
        /// </summary>
        internal void SetUserName()
        {
            // Sets ShouldSaveCredentials from the stored setting first, because the choice below
            // depends on it.
            this.SetSaveCredentialsState();
            if (this.ShouldSaveCredentials)
            {
                if (!string.IsNullOrEmpty(this.savedUserNameSetting?.ToString()) && string.IsNullOrEmpty(this.model.UserName))
                {
                    this.UserName = this.savedUserNameSetting.ToString();
                    return;
                }

                this.UserName = this.model.UserName;
            }
            else
            {
                this.UserName = this.model.UserName;
            }
        }

        /// <summary>
        /// Runs on a pool thread via Task.Run. It encrypts the password, logs in with the trimmed
        /// user name, and on success fetches access rights with the returned UserId and the
        /// encrypted password. It then writes the decrypted value to the password field directly,
        /// so no change notification is raised off the UI thread. Exceptions propagate to
        /// LoginAsync.
        /// </summary>
        internal bool TryLogin()
        {
            var isAuthenticated = false;
            this.corruptSystemAccount = false;

            var securityService = this.serviceFactory.GetInstance<ISecurityService>();

            var encruptPwd = string.Empty;
            
            encruptPwd = PasswordCryptographer.EncryptStatic(this.Password);

            // The finally block closes the service even when Login throws.
            try
            {
                this.user = securityService.Login(this.UserName.Trim(), encruptPwd);
            }
            finally
            {
                this.serviceFactory.CloseService(securityService);
            }

            if (this.user.IsLoginSuccessful && encruptPwd != null)
            {
                this.accessRights = this.GetAccessRights(this.user.UserId, encruptPwd);

                this.password = PasswordCryptographer.DecryptStatic(encruptPwd);
            }

            isAuthenticated = this.user.IsLoginSuccessful;
            this.serviceFactory.CloseService(securityService);
            return isAuthenticated;
        }

        /// <summary>
        /// Help depends only on the args supplying a ShowHelp callback; without args it is always
        /// false.
        /// </summary>
        private bool CanShowHelp(object arg)
        {
            return this.model != null && this.model.ShowHelp != null;
        }

        private void CreatePwdBoxTextChangedCommand()
        {
            // The can-execute predicate always returns true, so the password box can always
            // deliver its text and keys.
            this.pwdBoxTextChanged = new DelegateCommand<object>(this.OnPwdBoxTextChanged, (object p) => { return true; });
        }

        /// <summary>
        /// The caller passes the user id as the first argument; the service is closed in finally
        /// whether or not the call succeeds.
        /// </summary>
        private List<Security.AccessRight> GetAccessRights(string userName, string password)
        {
            var accessRight = new List<Security.AccessRight>();

            var manager = this.serviceFactory.GetInstance<ISecurityService>();

            try
            {
                accessRight = manager.GetAccessRights(userName, password, GARVERENEnvironment.ApplicationId);
            }
            finally
            {
                this.serviceFactory.CloseService(manager);
            }

            return accessRight;
        }

        /// <summary>
        /// LoginAsync passes the innermost exception. After logging it, faults carrying
        /// ServiceExceptionDetail are classified by comparing the detail's type-name string with
        /// the full name from Type.ToString(). A detail type of EntityCommandExecutionException,
        /// for example, gets the entity message, while other fault types get the SQL server
        /// message. An EndpointNotFoundException gets the endpoint message, and anything else gets
        /// the generic one.
        /// </summary>
        private void HandleException(Exception ex)
        {
            this.ExceptionHandlingFacade.LogException(ex);
            this.HasError = true;
            // Clears busy here as well, although LoginAsync's finally block also does so.
            this.IsBusy = false;

            // DataBase does not exists, validate inner exceptions.
            if (ex is FaultException<ServiceExceptionDetail>)
            {
                FaultException<ServiceExceptionDetail> exception = ex as FaultException<ServiceExceptionDetail>;

                if (exception.Detail.ExceptionType == typeof(ProviderIncompatibleException).ToString())
                {
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorSQLServer;
                }
                else if (exception.Detail.ExceptionType == typeof(EntityCommandExecutionException).ToString())
                {
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorSQLEntityException;
                }
                else
                {
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorSQLServer;
                }
            }
            else if (ex is EndpointNotFoundException)
            {
                this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorWCFEndpointException;
            }
            else
            {
                this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorGeneric;
            }
        }

        private void IndicateCapsLocIsActive()
        {
            if (this.isIntialized)
            {
                return;
            }

            // Console.CapsLock reads the keyboard's Caps Lock state on Windows; when it is on, a
            // hint is shown as info and not as an error.
            if (Console.CapsLock)
            {
                this.InfoText = string.Format(Resources.Resources.Msg_CapsLockActive);
                this.HasInfo = true;

            }

            this.isIntialized = true;
        }

        private bool OnCanLogin(object param)
        {
            // The checks run in order: password length rules, a non-blank user name, then no error
            // flag raised by the last failed attempt. ValidatePwd also returns false while there
            // are no args.
            if (!this.ValidatePwd(this.Password))
            {
                return false;
            }
            else if (string.IsNullOrWhiteSpace(this.UserName))
            {
                return false;
            }
            else if (this.UsernameHasError || this.PwdHasError)
            {
                return false;
            }

            return this.UserName.Length > 0;
        }

        private void OnPwdBoxTextChanged(object arg)
        {
            // A string argument is the password box text; it goes through the Password setter, so
            // a password error flag is cleared.
            if (arg is string)
            {
                this.Password = arg.ToString();
                this.Login.RaiseCanExecuteChanged();
            }
            // A Key argument comes from key presses; Return submits only when OnCanLogin passes,
            // which avoids the no-credentials error on an incomplete form.
            if (arg is Key)
            {
                Key pressedKey = (Key)arg;

                if (pressedKey == Key.Return && this.OnCanLogin(null))
                {
                    this.OnLogin(null);
                }
            }
        }

        private void OnShowHelp(object arg)
        {
            // Guarded because the command may be executed even when no callback was supplied.
            if (this.model.ShowHelp != null)
            {
                this.model.ShowHelp();
            }
        }

        private void ReadSettings()
        {
            if (this.settingsManager != null)
            {
                // Values are read as raw objects; a missing key gives null, which
                // SetSaveCredentialsState and SetUserName treat as not set.
                this.shouldSaveCredentialsSetting = this.settingsManager.ReadUserSetting<object>(ShouldCredentialsBeSavedSettingKey);
                this.savedUserNameSetting = this.settingsManager.ReadUserSetting<object>(SavedUserNameSettingKey);
                this.serviceFactory.CloseService(this.settingsManager);
            }
        }

        private void SaveCredentials()
        {
            // When saving is off, an empty name is stored, so the IsNullOrEmpty check in
            // SetUserName ignores it on the next start.
            if (this.ShouldSaveCredentials)
            {
                this.settingsManager.SaveUserSetting(SavedUserNameSettingKey, this.UserName);
            }
            else
            {
                this.settingsManager.SaveUserSetting(SavedUserNameSettingKey, "");
            }

            // The flag is stored on every successful login, so unchecking the box turns saving off
            // for later starts.
            this.settingsManager.SaveUserSetting(ShouldCredentialsBeSavedSettingKey, this.ShouldSaveCredentials);
            this.serviceFactory.CloseService(this.settingsManager);
        }

        private void SetCancelCommandProperties()
        {
            // A custom cancel caption is used exactly as given, while the default caption is
            // upper-cased.
            if (string.IsNullOrEmpty(this.model.CancelButtonCaption))
            {
                this.Cancel.ControlCaption = Resources.Resources.LoginDialog_Caption_CommandCancel.ToUpper();
            }
            else
            {
                this.Cancel.ControlCaption = this.model.CancelButtonCaption;
            }

            if (!string.IsNullOrEmpty(this.model.CancelButtonTooltip))
            {
                this.Cancel.ControlTooltip = this.model.CancelButtonTooltip;
            }

            this.Cancel.IsControlVisible = true;
        }

        private void SetCulture(string culture)
        {
            // A null or empty culture name leaves the UI culture unchanged. An unknown name makes
            // the CultureInfo constructor throw, and the failure reaches HandleException through
            // LoginAsync.
            if (!string.IsNullOrEmpty(culture))
            {
                var cultureController = this.serviceFactory.GetInstance<ICultureController>();
                CultureInfo cultureInfo = new CultureInfo(culture);
                cultureController.SetUICulture(cultureInfo);
                this.serviceFactory.CloseService(cultureController);
            }
        }

        /// <summary>
        /// Maps the service's reason to a message and flags the field at fault: user name for
        /// unknown LDAP user, expired password, expired account and unknown user name; password for
        /// wrong password and rule violations. Locked accounts and manually changed data flag
        /// neither. A raised flag keeps Login disabled until that field is edited.
        /// </summary>
        private void SetErrorInfoText(AuthenticationError authenticationError)
        {
            switch (authenticationError)
            {
                case AuthenticationError.LDAPUserOrPwdNotExist:
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorReasonLDAPUserOrPwdNotExist;

                    UsernameHasError = true;
                    break;
                case AuthenticationError.PasswordExpired:
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorReasonPasswordExpired;
                    UsernameHasError = true;
                    break;
                case AuthenticationError.PasswordNotCorrect:
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorReasonPasswordNotCorrect;
                    PwdHasError = true;
                    break;
                case AuthenticationError.PasswordRules:
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorReasonPasswordRules;
                    PwdHasError = true;
                    break;
                case AuthenticationError.AccountExpired:
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorReasonUserAccountExpired;
                    UsernameHasError = true;
                    break;
                case AuthenticationError.AccountLocked:
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorReasonUserAccountLocked;
                    break;
                case AuthenticationError.UserDataChangedManual:
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorReasonUserDataChangedManual;
                    break;
                case AuthenticationError.UserNameNotExist:
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorReasonUserNameNotExist;
                    UsernameHasError = true;
                    break;
                default:
                    this.InfoText = Resources.Resources.LoginDialog_Msg_ErrorReasonNone;
                    break;
            }
        }

        private void SetInfoText()
        {
            // Info text supplied in the args replaces any of the built-in messages below.
            if (string.IsNullOrEmpty(this.model.LoginDialogInfoText))
            {
                if (this.model.Responsibility == LoginDialogResponsibility.Login)
                {
                    // For plain login only the Caps Lock hint can appear; without it the banner
                    // stays off.
                    this.IndicateCapsLocIsActive();
                }
                else if (this.model.Responsibility == LoginDialogResponsibility.Unlock)
                {
                    // Inserts the user name set earlier by SetUserName, and appends the Caps Lock
                    // hint on a new line when Caps Lock is on.
                    this.InfoText = string.Format(Resources.Resources.LoginDialog_Msg_LockScreenInfoText, this.UserName);
                    if (Console.CapsLock)
                    {
                        this.InfoText = this.InfoText + Environment.NewLine + Resources.Resources.Msg_CapsLockActive;
                    }

                    this.HasInfo = true;
                }
                else if (this.model.Responsibility == LoginDialogResponsibility.UnlockNoScurity)
                {
                    this.InfoText = string.Format(Resources.Resources.LoginDialog_Msg_LockNoSecurityScreenInfoText);
                    this.HasInfo = true;
                }
            }
            else
            {
                this.InfoText = this.model.LoginDialogInfoText;
                this.HasInfo = true;
            }
        }

        private void SetLoginCommandProperties()
        {
            // Unlike the cancel caption, a custom login caption is upper-cased as well.
            if (string.IsNullOrEmpty(this.model.LoginButtonCaption))
            {
                this.Login.ControlCaption = Resources.Resources.LoginDialog_Caption_CommandLogin.ToUpper();
            }
            else
            {
                this.Login.ControlCaption = this.model.LoginButtonCaption.ToUpper();
            }

            if (!string.IsNullOrEmpty(this.model.LoginButtonTooltip))
            {
                this.Login.ControlTooltip = this.model.LoginButtonTooltip;
            }

            this.Login.IsControlVisible = true;
        }

        private void SetPassword()
        {
            // Pre-fills the password from the args, with null normalised to an empty string; going
            // through the setter also clears any password error flag.
            if (string.IsNullOrEmpty(this.model.Password))
            {
                this.Password = string.Empty;
            }
            else
            {
                this.Password = this.model.Password;
            }

            this.CreatePwdBoxTextChangedCommand();
        }

        private void SetSaveCredentialsState()
        {
            if (this.shouldSaveCredentialsSetting != null)
            {
                // The stored object is unboxed directly, so a stored value that is not a boolean
                // throws InvalidCastException.
                this.ShouldSaveCredentials = (bool)this.shouldSaveCredentialsSetting;
            }
            else
            {
                this.ShouldSaveCredentials = false;
            }
        }

        private async Task LoginAsync(IInputElement tempFocusedElement)
        {
            // Sleep half a second to allow the UI to repaint before logging in.
            await Task.Delay(TimeSpan.FromMilliseconds(500)).ConfigureAwait(true);

            // The catch covers both TryLogin and HandleLoginOutcome, and the finally block clears
            // busy and restores focus on every path.
            try
            {
                // ConfigureAwait(true) resumes on the captured UI context, so HandleLoginOutcome
                // and the property changes run on the UI thread.
                var result = await Task.Run(() => this.TryLogin()).ConfigureAwait(true);
                this.HandleLoginOutcome(result);
            }
            catch(Exception ex)
            {
                this.HandleException(ex.GetBaseException());
            }
            finally
            {
                IsBusy = false;
                tempFocusedElement?.Focus();
            }
        }

        private void ToggleBusyIndicator()
        {
            // At most one indicator exists; a second busy start while one is alive does not create
            // another.
            if (this.isBusy)
            {
                if (this.busyIndicator == null)
                {
                    this.busyIndicator = new BusyIndicator(null);
                }
            }
            else
            {
                if (this.busyIndicator != null)
                {
                    this.busyIndicator.Dispose();
                    this.busyIndicator = null;
                }
            }
        }

        /// <summary>
        /// For example, with a PasswordMinLen of 4, "  ab  " trims to "ab" with length 2 and fails,
        /// while "abcd" passes. A minimum of 0 accepts anything, including empty or whitespace-only
        /// input.
        /// </summary>
        private bool ValidatePwd(string pwd)
        {
            if (this.model == null)
            {
                return false;
            }

            if (this.model.PasswordMinLen == 0)
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(pwd))
            {
                return false;
            }

            if (pwd.Trim().Length < this.model.PasswordMinLen)
            {
                return false;
            }

            return true;
        }
    }
}
