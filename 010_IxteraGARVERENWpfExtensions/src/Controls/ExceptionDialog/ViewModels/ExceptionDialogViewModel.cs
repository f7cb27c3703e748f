namespace Ixtera.GARVEREN.WpfExtensions.Controls.ExceptionDialog.ViewModels
{
    using System;
    using System.Text;
    using System.Windows;
    using System.Windows.Media.Imaging;

    using Ixtera.GARVEREN.Commands;
    using Ixtera.GARVEREN.Controls;
    using Ixtera.GARVEREN.ExceptionHandling;
    using Ixtera.GARVEREN.Infrastructure;
    using Ixtera.GARVEREN.WpfExtensions.Resources;

    /// <summary>
    /// The exception dialog view model.
    /// </summary>
    public class ExceptionDialogViewModel : NotificationObject
    {
        #region Fields

        /// <summary>
        /// The body of the exception dialog.
        /// </summary>
        private string body;

        /// <summary>
        /// The copy to clipboard, Copies the stacktrace / details of the exception to clipboard.
        /// </summary>
        private GARVERENCommand<object> copyToClipboard;

        /// <summary>
        /// The content of the header / headline next to the image.
        /// </summary>
        private string header;

        /// <summary>
        /// The exception image.
        /// </summary>
        private BitmapImage image;

        /// <summary>
        /// The title of the view.
        /// </summary>
        private string title;

        /// <summary>
        /// The data model.
        /// </summary>
        private readonly ExceptionDialogArgs model;

        /// <summary>
        /// The ok command.
        /// </summary>
        private GARVERENCommand<object> ok;

        /// <summary>
        /// The send command.
        /// </summary>
        private GARVERENCommand<object> send;

        /// <summary>
        /// The StackTrace, formatted as string.
        /// </summary>
        private string stackTrace;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialogViewModel"/> class.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        public ExceptionDialogViewModel(ExceptionDialogArgs model)
        {
            this.title = "Unhandled Exception";
            this.model = model;
            this.InitializeViewModel();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the body.
        /// </summary>
        public string Body
        {
            get
            {
                return this.body;
            }

            set
            {
                if (this.body != value)
                {
                    this.body = value;
                    this.RaisePropertyChanged("Body");
                }
            }
        }

        /// <summary>
        /// Gets the boolean value indicating that the action can not be send.
        /// </summary>
        public bool CanNotSend => !this.CanSend;

        /// <summary>
        /// Gets a value indicating whether can send.
        /// </summary>
        public bool CanSend => this.model.OnSend != null;

        /// <summary>Gets the copy stacktrace to clipboard command.</summary>
        public GARVERENCommand<object> CopyToClipboard
        {
            get
            {
                if (this.copyToClipboard == null)
                {
                    this.CreateCopyToClipboardCommand();
                }

                return this.copyToClipboard;
            }
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        public string Data
        {
            get
            {
                var result = new StringBuilder();

                foreach (var key in this.model.Exception.Data.Keys)
                {
                    if (key != null)
                    {
                        result.Append(key);
                        result.Append(" : ");
                        result.Append(this.model.Exception.Data[key]);
                    } 
                }

                if (result.Length > 0)
                {
                    return result.ToString();
                }

                return this.GetUnavailableText();
            }

            set
            {
                this.RaisePropertyChanged("Data");
            }
        }

        /// <summary>
        /// Gets or sets the day time.
        /// </summary>
        public string DayTime
        {
            get
            {
                DateTime time = DateTime.UtcNow;
                return time.ToShortDateString() + "   " + time.ToLongTimeString();
            }

            set
            {
                this.RaisePropertyChanged("DayTime");
            }
        }

        /// <summary>
        /// Gets the DefaultButton.
        /// </summary>
        public DialogDefaultButton DefaultButton
        {
            get
            {
                return this.model.DefaultButton;
            }
        }

        /// <summary>
        /// Gets or sets the de detail Description.
        /// </summary>
        public string Description
        {
            get
            {
                return Resources.ExceptionDialog_DetailDescription;
            }

            set
            {
                this.RaisePropertyChanged("Description");
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating whether has help. currently not used.
        /// </summary>
        public bool HasHelp { get; set; }

        /// <summary>
        /// Gets or sets the Headlinn next to the picture.
        /// </summary>
        public string Header
        {
            get
            {
                return this.header;
            }

            set
            {
                if (this.header != value)
                {
                    this.header = value;
                    this.RaisePropertyChanged("Header");
                }
            }
        }

        /// <summary>
        /// Gets or sets the image.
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
        /// Gets or sets the message.
        /// </summary>
        public string Message
        {
            get
            {
                return this.model.Exception.Message;
            }

            set
            {
                this.RaisePropertyChanged("Message");
            }
        }

        /// <summary>
        /// Gets the ok command.
        /// </summary>
        public GARVERENCommand<object> Ok
        {
            get
            {
                if (this.ok == null)
                {
                    this.CreateOkCommand();
                }

                return this.ok;
            }
        }

        /// <summary>
        /// Gets the send command.
        /// </summary>
        public GARVERENCommand<object> Send
        {
            get
            {
                if (this.send == null)
                {
                    this.CreateSendCommand();
                }

                return this.send;
            }
        }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        public string Source
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.model.Exception.Source))
                {
                    return this.model.Exception.Source;
                }

                return this.GetUnavailableText();
            }

            set
            {
                this.RaisePropertyChanged("Source");
            }
        }

        /// <summary>
        /// Gets or sets the StackTrace.
        /// Formatted data of the exception.
        /// </summary>
        public string StackTrace
        {
            get
            {
                return this.stackTrace;
            }

            set
            {
                if (this.stackTrace != value)
                {
                    this.stackTrace = value;
                    this.RaisePropertyChanged("StackTrace");
                }
            }
        }

        /// <summary>
        /// Gets or sets the target site.
        /// </summary>
        public string TargetSite
        {
            get
            {
                if (this.model.Exception.TargetSite != null)
                {
                    return this.model.Exception.TargetSite.ToString();
                }

                return this.GetUnavailableText();
            }

            set
            {
                this.RaisePropertyChanged("TargetSite");
            }
        }

        /// <summary>
        /// Gets and sets the title the dialog displays.
        /// </summary>
        public string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                this.title = value;
                this.RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public string Type
        {
            get
            {
                return this.model.Exception.GetType().AssemblyQualifiedName;
            }

            set
            {
                this.RaisePropertyChanged("Type");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the copy to clipboard.
        /// </summary>
        private void CreateCopyToClipboardCommand()
        {
            this.copyToClipboard = new GARVERENCommand<object>(this.OnCopyToClipboard);

            // Visible
            this.copyToClipboard.IsControlVisible = true;

            // Tooltip
            this.copyToClipboard.ControlTooltip = Resources.ExceptionDialog_ToolTip_CommandCopyToClipboard;
        }

        /// <summary>
        /// Creates the ok command.
        /// </summary>
        private void CreateOkCommand()
        {
            this.ok = new GARVERENCommand<object>(this.OnOk);
            this.ok.ControlCaption = Resources.ExceptionDialog_Caption_CommandOk;
            this.ok.IsControlVisible = true;
        }

        /// <summary>
        /// Creates the send command.
        /// </summary>
        private void CreateSendCommand()
        {
            this.send = new GARVERENCommand<object>(this.OnSend);
            this.send.ControlCaption = Resources.ExceptionDialog_Caption_CommandSend;

            if (this.model.OnSend == null)
            {
                this.send.IsControlVisible = false;
            }
            else
            {
                this.send.IsControlVisible = true;
            }
        }

        /// <summary>
        /// Createss the detailed information about the exception represents by the args parameter.
        /// </summary>
        /// <param name="ex">
        /// The ex.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetFormatedExceptionDetails(Exception ex)
        {
            var formatter = new TextExceptionFormatter();
            return formatter.Format(ex);
        }
        
        private string GetUnavailableText()
        {
            return Resources.ExceptionDialog_Unavailable;
        }
        
        /// <summary>
        /// Initializes the view model.
        /// </summary>
        private void InitializeViewModel()
        {
            this.SetTitle();
            this.SetHeader();

            this.Body = this.model.Exception.Message;
            this.StackTrace = this.GetFormatedExceptionDetails(this.model.Exception);
        }

        /// <summary>
        /// The on copy clipboard command executed.
        /// </summary>
        /// <param name="args">
        /// The args.
        /// </param>
        private void OnCopyToClipboard(object args)
        {
            // Usest stacktrace formatted as string
            Clipboard.SetText(this.StackTrace);
        }

        /// <summary>
        /// Occurs when the OK command is executed.
        /// </summary>
        /// <param name="args">
        /// The args.
        /// </param>
        private void OnOk(object args)
        {
            if (this.model.OnOk != null)
            {
                this.model.OnOk();
            }
        }

        /// <summary>
        /// The send command executed.
        /// </summary>
        /// <param name="args">
        /// The args.
        /// </param>
        private void OnSend(object args)
        {
            this.model.OnSend();
        }

        /// <summary>
        /// Sets the header.
        /// </summary>
        private void SetHeader()
        {
            if (string.IsNullOrEmpty(this.model.Header))
            {
                this.Header = Resources.ExceptionDialog_Caption_Header;
            }
            else
            {
                this.Header = this.model.Header;
            }
        }

        /// <summary>
        /// Sets the title.
        /// </summary>
        private void SetTitle()
        {
            if (!string.IsNullOrEmpty(this.model.Title))
            {
                this.Title = this.model.Title;
            }
            else
            {
                this.Title = Resources.ExceptionDialog_Caption_Title;
            }
        }

        #endregion
    }
}
