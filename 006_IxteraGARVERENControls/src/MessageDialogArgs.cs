using System.Windows;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Contains the data to create and initialize an <see cref="MessageDialog"/>
    /// </summary>
    public class MessageDialogArgs : DialogArgs
    {
        /// <summary>
        /// Initializes an instance of <see cref="MessageDialogArgs"/>
        /// </summary>
        /// <param name="title">Dialog window title</param>
        /// <param name="content">Dialog content, use '\\n' to create more lines</param>
        /// <param name="messageBoxButton">Which buttons should be displayed</param>
        /// <param name="messageBoxImage">Which images should be displayed</param>
        /// <param name="owner">The owner of the created dialog. If null a possible owner will be determined.</param>
        public MessageDialogArgs(object title, object content, MessageBoxButton messageBoxButton,
            MessageBoxImage messageBoxImage, Window owner = null)
        {
            Title = title;
            SetContent(content);
            MessageBoxButton = messageBoxButton;
            MessageBoxImage = messageBoxImage;
            if (owner != null)
            {
                Owner = owner;
            }
            else
            {
                Owner = FindOwner();
            }
        }

        /// <summary>
        /// Text or object to display on cancel button of dialog
        /// </summary>
        public object CancelButtonContent { get; set; }

        /// <summary>
        /// Tooltip of cancel button of dialog
        /// </summary>
        public string CancelButtonTooltip { get; set; }

        /// <summary>
        /// Dialog content
        /// </summary>
        public object Content { get; private set; }

        /// <summary>
        /// (Optional) The maximum height of the extra details content.
        /// </summary>
        public double? DetailsAreaMaxHeight { get; set; }

        /// <summary>
        /// Label of the toggle button handling the extended content visibility.  
        /// </summary>
        public string DetailsToggleButtonLabel { get; set; }

        /// <summary>
        /// Tooltip of the toggle button handling the extended content visibility.  
        /// </summary>
        public string DetailsToggleButtonTooltip { get; set; }

        /// <summary>
        /// Image source URI to display on dialog window
        /// </summary>
        public System.Uri DialogIcon { get; set; }

        /// <summary>
        /// General content which can be added to the dialog window. Content will be added to dialog window below message content
        /// </summary>
        public object ExtendedContent { get; set; }

        /// <summary>
        /// Defines which MessageBox buttons should be displayed
        /// </summary>
        public MessageBoxButton MessageBoxButton { get; }

        public MessageBoxImage MessageBoxImage { get; }

        public Brush MessageBoxImageBG { get; set; }

        public Brush MessageBoxImageFG { get; set; }

        /// <summary>
        /// Style for MessageBoxImage
        /// </summary>
        public Style MessageBoxImageStyle { get; set; }

        public object NoButtonContent { get; set; }

        public string NoButtonTooltip { get; set; }

        public object OkButtonContent { get; set; }

        public string OkButtonTooltip { get; set; }

        public Window Owner { get; set; }

        /// <summary>
        /// Sets the dialog's taskbar visibility
        /// </summary>
        public bool? ShowInTaskbar { get; set; }

        /// <summary>
        /// Dialog window title
        /// </summary>
        public object Title { get; }

        /// <summary>
        /// Sets the dialog's style
        /// </summary>
        public WindowStyle WindowStyle { get; set; }

        public object YesButtonContent { get; set; }

        public string YesButtonTooltip { get; set; }

        /// <summary>
        /// Tries finding a possible owner for the dialog window
        /// </summary>
        /// <remarks>
        /// Will try to find a window belonging to the active window probably belonging to the same process as this dialog
        /// </remarks>
        /// <returns>A possible Window owner</returns>
        private Window FindOwner()
        {
            if (Application.Current == null)
            {
                return null;
            }

            if (!Application.Current.CheckAccess())
            {
                return null;
            }

            foreach (Window w in Application.Current.Windows)
            {
                if (w.IsActive)
                {
                    return w;
                }
            }

            return Application.Current != null ? Application.Current.MainWindow : null;
        }


        private void SetContent(object content)
        {
            if (content is string)
            {
                var tmpContent = content.ToString();
                tmpContent = tmpContent.Replace("\\n", System.Environment.NewLine);
                Content = tmpContent;
            }
            else
            {
                Content = content;
            }
        }
    }
}
