using System;
using System.Windows;
using System.Windows.Media;


namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Arguments describing the title, content, buttons, image and appearance of a message dialog.
    /// </summary>
    public class MessageDialogArgs : DialogArgs
    {
        #region [CTor]
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDialogArgs"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="content">The content.</param>
        /// <param name="messageBoxButton">The message box button.</param>
        /// <param name="messageBoxImage">The message box image.</param>
        /// <param name="owner">The owner.</param>
        public MessageDialogArgs(object title, object content, MessageBoxButton messageBoxButton,
                                    MessageBoxImage messageBoxImage, Window owner)
        {
            // Both constructors set the same defaults; keep them in step when one changes.
            Title = title;
            SetContent(content);
            MessageBoxButton = messageBoxButton;
            MessageBoxImage = messageBoxImage;

            // The shade is prepared at 60 % black but stays hidden unless a caller enables it.
            BackgroundShadeOpacity = 0.6;
            BackgroundShade = Brushes.Black;
            IsBackgroundShadeVisible = false;

            // An explicit owner wins; otherwise the main window is used so the dialog is placed
            // over the app.
            if (owner != null)
            {
                Owner = owner;
            }
            else if (Application.Current != null && Application.Current.MainWindow != null)
            {
                Owner = Application.Current.MainWindow;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDialogArgs"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="content">The content.</param>
        /// <param name="messageBoxButton">The message box button.</param>
        /// <param name="messageBoxImage">The message box image.</param>
        public MessageDialogArgs(object title, object content, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage)
        {
            Title = title;
            SetContent(content);
            MessageBoxButton = messageBoxButton;
            MessageBoxImage = messageBoxImage;

            BackgroundShadeOpacity = 0.6;
            BackgroundShade = Brushes.Black;
            IsBackgroundShadeVisible = false;

            // No owner parameter, so the main window is used when one exists.
            if (Application.Current != null && Application.Current.MainWindow != null)
            {
                Owner = Application.Current.MainWindow;
            }
        }
        #endregion[CTor]

        /// <summary>
        /// Sets the title of the dialog.
        /// </summary>
        /// <param name="title">The title.</param>
        public void SetTitle(object title)
        {
            Title = title;
        }

        /// <summary>
        /// Sets the content of the dialog; in text content, escaped "\n" sequences become line breaks.
        /// </summary>
        /// <param name="content">The content.</param>
        private void SetContent(object content)
        {
            // Only string content is changed; UI elements and other objects are passed through
            // unchanged.
            if (content is string)
            {
                var text = content.ToString();
                // Turns the two-character sequence backslash n into a real line break, e.g.
                // "Line1\nLine2" as read from a resource becomes two lines.
                text = text.Replace("\\n", Environment.NewLine);
                Content = text;
            }
            else
            {
                Content = content;
            }
        }
        
        /// <summary>
        /// Caption at the caption bar of the messagebox window.
        /// </summary>
        public object Title { get; private set; }
        
        /// <summary>
        /// Text or UIElement content showed at the messagebox message area.
        /// </summary>
        public object Content { get; private set; }
        
        /// <summary>
        /// (obsolete)for future use.
        /// </summary>
        public Uri DialogIcon { get; set; }

        /// <summary>
        /// Owning window, used for positioning the messagebox dialog.
        /// </summary>
        public Window Owner { get; set; }

        public bool? ShowInTaskbar { get; set; }

        /// <summary>
        /// (Deprecated!) The window style defines the appearance and behaviour of the dialog box.
        /// </summary>
        public WindowStyle WindowStyle { get; set; }

        /// <summary>
        /// An element which extends the MessageBoxEx contentarea e.g. for an additional image, da additional details area
        /// may be shown between messagebox content area and button area.
        /// An extendedcontent has to be nonfocusable. This behaviour is enforced internally in the MessageBoxEx class.
        /// </summary>
        public object ExtendedContent { get; set; }

        /// <summary>
        /// Enum value which describes which help-button should be visible at the messagebox.
        /// </summary>
        public MessageBoxButton MessageBoxButton { get; private set; }

        /// <summary>
        /// The content of the Onchange standard OK button of the messagebox. A string with a related System resource id
        /// or resource key may eloborate to a proper language specific textstring value.
        /// </summary>
        public object OkButtonContent { get; set; }

        /// <summary>
        /// The content of the Onchange standard Cancel button of the messagebox. A string with a related System resource id
        /// or resource key may eloborate to a proper language specific textstring value.
        /// </summary>
        public object CancelButtonContent { get; set; }

        /// <summary>
        /// The content of the Onchange standard Yes button of the messagebox.
        /// A string with a related System resource id or resource key may eloborate to a proper language specific
        /// textstring value.
        /// </summary>
        public object YesButtonContent { get; set; }

        /// <summary>
        /// The content of the Onchange standard No button of the messagebox.
        /// A string with a related System resource id or resource key may eloborate to a proper language specific
        /// textstring value.
        /// </summary>
        public object NoButtonContent { get; set; }

        /// <summary>
        /// A static text showed as mouse hover description for the MessageBoxEx Ok Button.
        /// </summary>
        public string OkButtonTooltip { get; set; }

        /// <summary>
        /// A static text showed as mouse hover description for the MessageBoxEx Cancel Button.
        /// </summary>
        public string CancelButtonTooltip { get; set; }

        /// <summary>
        /// A static text showed as mouse hover description for the MessageBoxEx Yes Button.
        /// </summary>
        public string YesButtonTooltip { get; set; }

        /// <summary>
        /// A static text showed as mouse hover description for the MessageBoxEx No Button.
        /// </summary>
        public string NoButtonTooltip { get; set; }

        /// <summary>
        /// System resource id to localized string.
        /// </summary>
        public string DetailsToggleButtonLabel { get; set; }

        /// <summary>
        /// System resource id to localized string.
        /// </summary>
        public string DetailsToggleButtonTooltip { get; set; }

        /// <summary>
        /// (Deprecated!) An additional style for overriding defaultappearance of the messagebox image.
        /// </summary>
        public Style MessageBoxImageStyle { get; set; }

        /// <summary>
        /// A value for Symbol resource key of the contentarea MessageBoxImage e.g Information, Question, Exclamation etc...
        /// </summary>
        public MessageBoxImage MessageBoxImage { get; private set; }

        /// <summary>
        /// An additional setter for brushes used for dynamic overriding the backgroundcolor of the contentarea
        /// MessageBoxImage.
        /// </summary>
        public Brush MessageBoxImageBG { get; set; }

        /// <summary>
        /// An additional setter for brushes used for dynamic overriding the foregroundcolor of the contentarea
        /// MessageBoxImage.
        /// </summary>
        public Brush MessageBoxImageFG { get; set; }

        /// <summary>
        /// The maximum height that the details area of the MessageBoxEx can attain.
        /// </summary>
        public double? DetailsAreaMaxHeight { get; set; }

        /// <summary>
        /// The brush of the background shade.
        /// </summary>
        public Brush BackgroundShade { get; set; }
        /// <summary>
        /// the Value of the backgroundshade opacity.
        /// </summary>
        public double BackgroundShadeOpacity { get; set; }
        /// <summary>
        /// true will enable the BackgroundShade.
        /// </summary>
        public bool IsBackgroundShadeVisible { get; set; }
    }
}
