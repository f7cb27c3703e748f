namespace Ixtera.GARVEREN.WpfExtensions.Controls.ChangePwdDialog.ViewModels
{
    using System;
    using System.ComponentModel.Composition;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using Ixtera.GARVEREN.Commands;
    using Ixtera.GARVEREN.Cryptography;
    using Ixtera.GARVEREN.Infrastructure;
    using Ixtera.GARVEREN.Notification;
    using Ixtera.GARVEREN.Security;
    using Ixtera.GARVEREN.ServiceLocation;
    using Ixtera.GARVEREN.WpfExtensions.Resources;
    using Ixtera.GARVEREN.Logging;
    using Ixtera.GARVEREN.Controls;

    /// <summary>
    /// View model class for the change password dialog.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ChangePwdDialogViewModel : NotificationObject
    {
        /// <summary>
        /// Provides a visual indication that the presentation layer is busy.
        /// </summary>
        private BusyIndicator busyIndicator;

        /// <summary>
        /// The cancel command.
        /// </summary>
        private GARVERENCommand<object> cancel;

        /// <summary>
        /// The change pwd enter command.
        /// </summary>
        private GARVERENCommand<object> changePwdEnter;

        /// <summary>
        /// flag: is enter for password change dialog possible
        /// </summary>
        private bool canEnterPwd;

        /// <summary>
        /// The currently logged in user.
        /// </summary>
        private readonly CurrentUser currentUser;

        /// <summary>
        /// Default button for the dialog.
        /// </summary>
        private DialogDefaultButton defaultButton;

        /// <summary>
        /// Indicates whether the error text should be shown or not.
        /// </summary>
        private bool hasError = false;

        /// <summary>
        /// Indicates whether the info text should be shown or not.
        /// </summary>
        private bool hasInfo = true;

        /// <summary>
        /// The control image.
        /// </summary>
        private BitmapImage image;

        /// <summary>
        /// The info text.
        /// </summary>
        private string infoText;

        /// <summary>
        /// Info Text brush.
        /// </summary>
        private Brush infoTextBrush = Brushes.Black;

        /// <summary>
        /// Indicates whether the application is busy.
        /// </summary>
        private bool isBusy;

        /// <summary>
        /// Wraps the ChangePwdDialogArgs.
        /// </summary>
        private ChangePwdDialogArgs model;

        /// <summary>
        /// The new password.
        /// </summary>
        private string newPassword;

        /// <summary>
        /// The new password confirmation.
        /// </summary>
        private string newPasswordConfirmation;

        /// <summary>
        /// The new password box text changed.
        /// </summary>
        private DelegateCommand<object> newPwdBoxTextChanged;

        /// <summary>
        /// Active, if control new password confirmation box has errors
        /// </summary>
        private bool newPwdConfimationHasError;

        /// <summary>
        /// The new password confirmation box text changed.
        /// </summary>
        private DelegateCommand<object> newPwdConfirmationBoxTextChanged;
        
        /// <summary>
        /// flag which decides wether the new password box is in an error status
        /// </summary>
        private bool newPwdHasError;

        /// <summary>
        /// The OK command.
        /// </summary>
        private GARVERENCommand<object> ok;

        /// <summary>
        /// The old password.
        /// </summary>
        private string oldPassword;

        /// <summary>
        /// The old password box text changed.
        /// </summary>
        private DelegateCommand<object> oldPwdBoxTextChanged;

        /// <summary>
        /// flag which decides wether the old password box is in an error status
        /// </summary>
        private bool oldPwdHasError;

        /// <summary>
        /// The service factory.
        /// </summary>
        private readonly IServiceFactory serviceFactory;

        /// <summary>
        /// Flag: Is password change enabled.
        /// </summary>
        private bool isPasswordChangeEnabled = true;

        /// <summary>
        /// The show help command.
        /// </summary>
        private DelegateCommand<object> showHelp;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangePwdDialogViewModel" /> class.
        /// </summary>
        /// <param name="serviceFactory">The Service Factory.</param>
        /// <param name="currentUser">The current user.</param>
        [ImportingConstructor]
        public ChangePwdDialogViewModel(IServiceFactory serviceFactory, CurrentUser currentUser)
        {
            this.serviceFactory = serviceFactory;
            this.currentUser = currentUser;

            this.newPasswordConfirmation = "";
            this.oldPassword = "";
            this.newPassword = "";
        }

        /// <summary>
        /// Gets the cancel.
        /// </summary>
        public GARVERENCommand<object> Cancel
        {
            get
            {
                if (this.cancel == null)
                {
                    this.cancel = new GARVERENCommand<object>(this.OnCancel);
                    this.cancel.ControlCaption = Resources.ChangePwdDialog_Caption_CommandCancel.ToUpper();
                }

                return this.cancel;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether can enter password change dialog or not.
        /// </summary>
        public bool CanEnterPwd
        {
            get
            {
                return this.canEnterPwd;
            }

            set
            {
                this.canEnterPwd = value;
                this.RaisePropertyChanged("CanEnterPwd");
            }
        }

        /// <summary>
        /// Gets the change pwd enter.
        /// </summary>
        public GARVERENCommand<object> ChangePwdEnter
        {
            get
            {
                if (this.changePwdEnter == null)
                {
                    this.changePwdEnter = new GARVERENCommand<object>(this.OnChangePwdEnter);
                }

                return this.changePwdEnter;
            }
        }

        /// <summary>
        /// Gets or sets the default button.
        /// </summary>
        /// <value>The default button.</value>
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

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ChangePwdDialogViewModel" /> has an error or not.
        /// </summary>
        public bool HasError
        {
            get
            {
                return this.hasError;
            }

            set
            {
                if (this.hasError != value)
                {
                    this.hasError = value;
                    this.HasInfo = !this.hasError;
                    this.RaisePropertyChanged("HasError");
                    this.RaisePropertyChanged("ShowDetails");
                    this.RaisePropertyChanged("ShowNoDetails");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ChangePwdDialogViewModel" /> has info or not.
        /// </summary>
        public bool HasInfo
        {
            get
            {
                return this.hasInfo;
            }

            set
            {
                this.hasInfo = value;

                if (this.hasInfo == true)
                {
                    this.HasError = false;
                }

                this.RaisePropertyChanged("HasInfo");
                this.RaisePropertyChanged("ShowDetails");
                this.RaisePropertyChanged("ShowNoDetails");
            }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        public BitmapImage Image
        {
            get
            {
                return this.image;
            }

            set
            {
                if (this.image != value)
                {
                    this.image = value;
                    this.RaisePropertyChanged("Image");
                }
            }
        }

        /// <summary>
        /// Gets or sets the info text.
        /// </summary>
        public string InfoText
        {
            get
            {
                return this.infoText;
            }

            set
            {
                this.infoText = value;
                this.RaisePropertyChanged("InfoText");
            }
        }

        /// <summary>
        /// Gets or sets the info text brush.
        /// </summary>
        public Brush InfoTextBrush
        {
            get
            {
                return this.infoTextBrush;
            }

            set
            {
                this.infoTextBrush = value;
                this.RaisePropertyChanged("InfoTextBrush");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ChangePwdDialogViewModel" /> is busy.
        /// </summary>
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
                    this.isBusy = value;
                    if (this.isBusy == true)
                    {
                        this.IsPasswordChangeEnabled = false;
                        this.CanEnterPwd = false;
                    }
                    else
                    {
                        this.IsPasswordChangeEnabled = true;
                        this.CanEnterPwd = true;
                    }

                    this.RaisePropertyChanged("IsBusy");
                    this.RaisePropertyChanged("IsUserNameEnabled");
                    this.ToggleBusyIndicator();
                }
            }
        }

        /// <summary>
        /// Determines if the help button needs to be visible.
        /// </summary>
        public bool IsHelpVisible
        {
            get { return this.CanShowHelp(null); }
        }

        /// <summary>
        /// flag: is password change possible
        /// </summary>
        public bool IsPasswordChangeEnabled
        {
            get
            {
                return isPasswordChangeEnabled;
            }
            set
            {
                isPasswordChangeEnabled = value;
                RaisePropertyChanged("IsPasswordChangeEnabled");
            }
        }

        /// <summary>
        /// flag: is password required at all
        /// </summary>
        public bool IsPwdRequired
        {
            get
            {
                return this.model != null && model.PasswordMinLen > 0;
            }
        }

        /// <summary>
        /// Gets or sets the new password.
        /// </summary>
        public string NewPassword
        {
            get
            {
                return this.newPassword;
            }

            set
            {
                this.newPassword = value;
                this.RaisePropertyChanged("NewPassword");

                this.NewPwdHasError = false;
            }
        }

        /// <summary>
        /// Gets or sets the new password confirmation.
        /// </summary>
        public string NewPasswordConfirmation
        {
            get
            {
                return this.newPasswordConfirmation;
            }

            set
            {
                this.newPasswordConfirmation = value;
                this.RaisePropertyChanged("NewPasswordConfirmation");

                this.NewPwdConfimationHasError = false;
            }
        }

        /// <summary>
        /// Gets the new password box text changed command.
        /// </summary>
        public DelegateCommand<object> NewPwdBoxTxtChangedCommand
        {
            get
            {
                if (this.newPwdBoxTextChanged == null)
                {
                    this.newPwdBoxTextChanged =
                        new DelegateCommand<object>(
                            this.OnNewPwdBoxTextChanged,
                            (p) => this.IsPasswordChangeEnabled);
                }

                return this.newPwdBoxTextChanged;
            }
        }

        /// <summary>
        /// gets a value indicating if control new password confirmation box has errors
        /// </summary>
        public bool NewPwdConfimationHasError
        {
            get { return this.newPwdConfimationHasError; }

            set
            {
                this.newPwdConfimationHasError = value;
                this.OK.RaiseCanExecuteChanged();
                this.RaisePropertyChanged("NewPasswordConfirmation");
            }
        }

        /// <summary>
        /// Gets the NewPwdConfirmationBoxTxtChangedCommand.
        /// </summary>
        public DelegateCommand<object> NewPwdConfirmationBoxTxtChangedCommand
        {
            get
            {
                if (this.newPwdConfirmationBoxTextChanged == null)
                {
                    this.newPwdConfirmationBoxTextChanged =
                        new DelegateCommand<object>(
                            this.OnNewPwdConfirmationBoxTextChanged,
                            (p) => this.IsPasswordChangeEnabled);
                }

                return this.newPwdConfirmationBoxTextChanged;
            }
        }

        /// <summary>
        /// Gets or sets the NewPwdHasError.
        /// </summary>
        public bool NewPwdHasError
        {
            get
            {
                return this.newPwdHasError;
            }

            set
            {
                this.newPwdHasError = value;
                this.OK.RaiseCanExecuteChanged();
                this.RaisePropertyChanged("NewPassword");
            }
        }

        /// <summary>
        /// Gets the OK.
        /// </summary>
        public GARVERENCommand<object> OK
        {
            get
            {
                if (this.ok == null)
                {
                    this.ok = new GARVERENCommand<object>(this.OnOK, this.OnCanOk);
                    this.ok.ControlCaption = Resources.ChangePwdDialog_Caption_CommandChange.ToUpper();
                }

                return this.ok;
            }
        }

        /// <summary>
        /// Gets or sets the old password.
        /// </summary>
        public string OldPassword
        {
            get
            {
                return this.oldPassword;
            }

            set
            {
                this.oldPassword = value;
                this.RaisePropertyChanged("OldPassword");

                this.OldPwdHasError = false;
            }
        }

        /// <summary>
        /// Gets the old password box text changed command.
        /// </summary>
        public DelegateCommand<object> OldPwdBoxTxtChangedCommand
        {
            get
            {
                if (this.oldPwdBoxTextChanged == null)
                {
                    this.oldPwdBoxTextChanged =
                        new DelegateCommand<object>(
                            this.OnOldPwdBoxTextChanged,
                            (p) => this.IsPasswordChangeEnabled);
                }

                return this.oldPwdBoxTextChanged;
            }
        }

        /// <summary>
        /// Gets or sets the OldPwdHasError.
        /// </summary>
        public bool OldPwdHasError
        {
            get
            {
                return this.oldPwdHasError;
            }

            set
            {
                this.oldPwdHasError = value;
                this.OK.RaiseCanExecuteChanged();
                this.RaisePropertyChanged("OldPassword");
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show details].
        /// </summary>
        public bool ShowDetails
        {
            get
            {
                return this.hasError || this.hasInfo;
            }
        }

        /// <summary>
        /// Gets the show help.
        /// </summary>
        public DelegateCommand<object> ShowHelp
        {
            get
            {
                if (this.showHelp == null)
                {
                    this.showHelp = new GARVERENCommand<object>(this.OnShowHelp, this.CanShowHelp);
                }

                return this.showHelp;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show no details].
        /// </summary>
        public bool ShowNoDetails
        {
            get
            {
                return !this.ShowDetails;
            }
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title
        {
            get
            {
                if (this.model != null)
                {
                    return this.model.Title.ToUpper();
                }

                return "";
            }

            set
            {
                this.RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        /// <param name="args">The change password dialog args.</param>
        public void InitializeViewModel(ChangePwdDialogArgs args)
        {
            this.model = args;
            this.DefaultButton = args.DefaultButton;
            this.Title = args.Title;

            this.RaisePropertyChanged("IsPwdRequired");

            this.HasError = false;
            this.CanEnterPwd = true;

            this.SetImage();
            this.SetInfoText();
        }

        /// <summary>
        /// This method can be used to validate target property corresponding to the passed property name.
        /// </summary>
        /// <param name="name">Property name as string.</param>
        /// <param name="value">Value that needs to be validated.</param>
        /// <returns>
        /// Returns the empty string if there are no errors otherwise
        /// a valid error message for the specified target property.
        /// </returns>
        public override string OnValidate(string name, object value)
        {
            if (name == "OldPassword" && this.OldPwdHasError)
            {
                return "error";
            }

            if (name == "NewPassword" && this.NewPwdHasError)
            {
                return "error";
            }

            if (name == "NewPasswordConfirmation" && this.NewPwdConfimationHasError)
            {
                return "error";
            }

            return "";
        }

        /// <summary>
        /// Determines whether this instance can show help.
        /// </summary>
        /// <param name="arg">The argument.</param>
        /// <returns>
        ///   <c>true</c> if this instance can show help; otherwise <c>false</c>.
        /// </returns>
        private bool CanShowHelp(object arg)
        {
            return this.model != null && this.model.ShowHelp != null;
        }

        /// <summary>
        /// Handles the pwd change
        /// </summary>
        private void ChangePassword()
        {
            this.oldPwdHasError = false;
            this.newPwdHasError = false;

            if (this.OnCanOk(null))
            {
                if (this.NewPassword.Equals(this.NewPasswordConfirmation))
                {
                    var securityService = this.serviceFactory.GetInstance<ISecurityService>();

                    try
                    {
                        var authenticationResponse = securityService.ChangePassword(this.currentUser.Id.Trim(), PasswordCryptographer.EncryptStatic(this.oldPassword), PasswordCryptographer.EncryptStatic(this.newPassword));

                        if (!authenticationResponse.IsLoginSuccessful || !authenticationResponse.IsPwdChangedSuccessful)
                        {
                            if (!authenticationResponse.IsLoginSuccessful)
                            {
                                if (!string.IsNullOrEmpty(authenticationResponse.ErrorText))
                                {
                                    this.InfoText = authenticationResponse.ErrorText;
                                }
                                else
                                {
                                    this.InfoText = this.GetLoginErrorInfoText(authenticationResponse.AuthenticationError);
                                    this.oldPwdHasError = true;
                                }
                            }
                            else
                            {
                                this.InfoText = this.GetErrorText(authenticationResponse.ChangingPwdRulesError);
                                this.newPwdHasError = true;
                            }

                            this.HasError = true;
                        }
                        else
                        {
                            this.currentUser.Update(authenticationResponse, this.newPassword);
                            this.HasError = false;
                            //// we need to set this to false to prevent highlight red when login success
                            this.NewPwdBoxTxtChangedCommand.IsActive = false;
                            this.InfoText = Resources.ChangePwdDialog_Msg_InfoTextPwdChangeSuccessful;

                            this.Cancel.ControlCaption = Resources.ChangePwdDialog_Caption_CommandClose;
                            this.IsPasswordChangeEnabled = false;
                            this.OldPwdBoxTxtChangedCommand.RaiseCanExecuteChanged();
                            this.NewPwdBoxTxtChangedCommand.RaiseCanExecuteChanged();
                            this.NewPwdConfirmationBoxTxtChangedCommand.RaiseCanExecuteChanged();
                        }

                        this.serviceFactory.CloseService(securityService);
                    }
                    catch (Exception ex)
                    {
                        this.serviceFactory.CloseService(securityService);

                        this.HasError = true;
                        this.InfoText = Resources.ChangePwdDialog_Msg_ErrorTextGenericException;
                        this.HandleException(ex);
                    }
                }
                else
                {
                    this.HasError = true;
                    this.InfoText = Resources.ChangePwdDialog_Msg_ErrorText_NewPasswordsMismatch;
                    this.newPwdHasError = true;
                    return;
                }
            }
            else
            {
                this.HasError = true;
                this.InfoText = Resources.ChangePwdDialog_Msg_ErrorText_MissingTexts;
            }
        }

        /// <summary>
        /// Handles the password change asynchronously.
        /// </summary>
        /// <returns>Returns the task instance.</returns>
        private Task ChangePasswordAsync()
        {
            return new Task(() => this.ChangePassword());
        }

        /// <summary>
        /// Gets the text of the error
        /// </summary>
        /// <param name="errorText">error text of the ISecurityService</param>
        /// <returns>the error text</returns>
        private string GetErrorText(string errorText)
        {
            var retval = Resources.ChangePwdDialog_Msg_ErrorText_GenericErrorText;
            
            if (errorText.Equals(PasswordChangingErrorCodes.CurrentPwdEqualNewPwd))
            {
                retval = Resources.ChangePwdDialog_Msg_ErrorText_CurrentEqualsNewPasswords;
            }
            else if (errorText.Equals(PasswordChangingErrorCodes.MinMaxLenPwdViolation))
            {
                retval = Resources.ChangePwdDialog_Msg_ErrorText_MinMaxLenPwd;
            }
            else if (errorText.Equals(PasswordChangingErrorCodes.NoAvailableCharsViolation))
            {
                retval = Resources.ChangePwdDialog_Msg_ErrorText_NoAvailableChars;
            }
            else if (errorText.Equals(PasswordChangingErrorCodes.IsLdapUserViolation))
            {
                retval = Resources.ChangePwdDialog_Msg_ErrorText_IsLdapUser;
            }

            return retval;
        }

        /// <summary>
        /// Gets the text of the error reason for the authentication issue
        /// </summary>
        /// <param name="authenticationError">error object from authentication response</param>
        /// <returns>the error reason text</returns>
        private string GetLoginErrorInfoText(AuthenticationError authenticationError)
        {
            var infoText = "";

            switch (authenticationError)
            {
                case AuthenticationError.None:
                    infoText = Resources.ChangePwdDialog_Msg_ErrorReasonNone;
                    break;
                case AuthenticationError.PasswordRules:
                    infoText = Resources.ChangePwdDialog_Msg_ErrorReasonPasswordRules;
                    break;
                case AuthenticationError.UserNameNotExist:
                    infoText = Resources.ChangePwdDialog_Msg_ErrorReasonUserNameNotExist;
                    break;
                case AuthenticationError.LDAPUserOrPwdNotExist:
                    infoText = Resources.ChangePwdDialog_Msg_ErrorReasonLDAPUserOrPwdNotExist;
                    break;
                case AuthenticationError.PasswordNotCorrect:
                    infoText = Resources.ChangePwdDialog_Msg_ErrorReasonPasswordNotCorrected;
                    break;
                case AuthenticationError.PasswordExpired:
                    infoText = Resources.ChangePwdDialog_Msg_ErrorReasonPasswordExpired;
                    break;
                case AuthenticationError.AccountExpired:
                    infoText = Resources.ChangePwdDialog_Msg_ErrorReasonUserAccountExpired;
                    break;
                case AuthenticationError.AccountLocked:
                    infoText = Resources.ChangePwdDialog_Msg_ErrorReasonUserAccountLocked;
                    break;
                case AuthenticationError.UserDataChangedManual:
                    infoText = Resources.ChangePwdDialog_Msg_ErrorReasonUserDataChangedManual;
                    break;
                default:
                    infoText = Resources.ChangePwdDialog_Msg_ErrorReasonNone;
                    break;
            }

            return infoText;
        }

        /// <summary>
        /// Handles the exception.
        /// </summary>
        /// <param name="ex">The exception to handle.</param>
        private void HandleException(Exception ex)
        {
            if (ServiceFactory.Container == null)
            {
                return;
            }

            ILoggerFacade logger = ServiceFactory.Container.GetExportedValueOrDefault<ILoggerFacade>();
            if (logger != null)
            {
                logger.Log(Category.Exception, "Exception occured while changing the password", ex);
            }
        }

        /// <summary>
        /// Called when [cancel].
        /// </summary>
        /// <param name="obj">The parameter object</param>
        private void OnCancel(object obj)
        {
            using (new BusyIndicator())
            {
                if (this.model.OnCancel != null)
                {
                    this.model.OnCancel();
                }

                if (this.model.OnCloseParent != null)
                {
                    this.model.OnCloseParent();
                }
            }
        }

        /// <summary>
        /// Called when OK button can execute.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <returns>True if the OK can execute, otherwise false.</returns>
        private bool OnCanOk(object param)
        {
            if (this.NewPwdHasError || !this.ValidatePwd(this.NewPassword))
            {
                return false;
            }

            if (this.OldPwdHasError || !this.ValidatePwd(this.OldPassword))
            {
                return false;
            }

            if (this.NewPwdConfimationHasError || !this.ValidatePwd(this.NewPasswordConfirmation))
            {
                return false;
            }

            return !this.NewPassword.Equals(this.OldPassword) && this.NewPassword.Equals(this.NewPasswordConfirmation);
        }

        /// <summary>
        /// Called when change pwd enter.
        /// </summary>
        /// <param name="args">Event args</param>
        private void OnChangePwdEnter(object args)
        {
            if (this.OnCanOk(args))
            {
                this.OnOK(args);
            }
        }

        /// <summary>
        /// Called when key is entered.
        /// </summary>
        /// <param name="arg">Should be a parameter of type key</param>
        private void OnKeyEnter(Object arg)
        {
            if (arg is Key)
            {
                Key key = (Key)arg;
                if (key == Key.Return && this.OnCanOk(null))
                {
                    this.OnOK(null);
                }
            }
        }

        /// <summary>
        /// Called when [new password box text changed].
        /// </summary>
        /// <param name="arg">The passed argument.</param>
        private void OnNewPwdBoxTextChanged(object arg)
        {
            if (arg is string)
            {
                this.NewPassword = arg.ToString();
                this.OK.RaiseCanExecuteChanged();
            }
            else
            {
                this.OnKeyEnter(arg);
            }
        }

        /// <summary>
        /// Called when [new password confirmation box text changed].
        /// </summary>
        /// <param name="arg">The arg.</param>
        private void OnNewPwdConfirmationBoxTextChanged(object arg)
        {
            if (arg is string)
            {
                this.NewPasswordConfirmation = arg.ToString();
                this.OK.RaiseCanExecuteChanged();
            }
            else
            {
                this.OnKeyEnter(arg);
            }
        }

        /// <summary>
        /// Called when [ok].
        /// </summary>
        /// <param name="args">The event args.</param>
        private void OnOK(object args)
        {
            this.IsBusy = true;
          
            // Use this timer to fix the flicker in the busy indicator when the password change fails.
            // The issue is, the password change happens in thread other than ui and setting the isbusy flag to true 
            // does not get reflected immediately.
            DispatcherTimer disableFlickerTimer = new DispatcherTimer();
            disableFlickerTimer.Interval = TimeSpan.FromMilliseconds(500);
            disableFlickerTimer.Tick += (object sender, EventArgs eventArgs) =>
            {
                disableFlickerTimer.Stop();

                var task = this.ChangePasswordAsync();

                task.ContinueWith(
                    result =>
                    {
                        this.IsBusy = false;

                        if (this.newPwdHasError)
                        {
                            this.NewPwdHasError = true;
                        }

                        if (this.oldPwdHasError)
                        {
                            this.OldPwdHasError = true;
                        }

                        if (result.Exception != null)
                        {
                            throw result.Exception.GetBaseException();
                        }

                        if (this.HasError)
                        {
                            return;
                        }

                        this.IsPasswordChangeEnabled = false;
                        this.CanEnterPwd = false;

                        if (this.model.OnOK != null)
                        {
                            this.model.OnOK();
                        }
                    },
                    TaskScheduler.FromCurrentSynchronizationContext());

                task.Start();
            };

            disableFlickerTimer.Start();
        }

        /// <summary>
        /// Called when [old password box text changed].
        /// </summary>
        /// <param name="arg">The passed argument.</param>
        private void OnOldPwdBoxTextChanged(object arg)
        {
            if (arg is string)
            {
                this.OldPassword = arg.ToString();
                this.OK.RaiseCanExecuteChanged();
            }
            else
            {
                this.OnKeyEnter(arg);
            }
        }

        /// <summary>
        /// Called when [show help].
        /// </summary>
        /// <param name="arg">The parameter arg.</param>
        private void OnShowHelp(object arg)
        {
            if (this.model.ShowHelp != null)
            {
                this.model.ShowHelp();
            }
        }

        /// <summary>
        /// Sets the control image.
        /// </summary>
        private void SetImage()
        {
              this.Image = this.model.Image;
        }

        /// <summary>
        /// Sets the info text.
        /// </summary>
        private void SetInfoText()
        {
            if (string.IsNullOrEmpty(this.model.ChangePwdDialogInfoText))
            {
                var loginText = this.currentUser.Id;
                this.InfoText = string.Format(Resources.ChangePwdDialog_Msg_InfoText, loginText);
            }
            else
            {
                this.InfoText = this.model.ChangePwdDialogInfoText;
            }

            if (Console.CapsLock)
            {
                this.InfoText = this.InfoText + Environment.NewLine + Resources.Msg_CapsLockActive;
            }
        }

        /// <summary>
        /// Toggles the busy indicator.
        /// </summary>
        private void ToggleBusyIndicator()
        {
            if (this.isBusy)
            {
                if (this.busyIndicator == null)
                {
                    this.busyIndicator = new BusyIndicator();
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
        /// Validates the pwd.
        /// </summary>
        /// <param name="pwd">The pwd.</param>
        /// <returns>true, if validation was successful, otherwise false.</returns>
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
