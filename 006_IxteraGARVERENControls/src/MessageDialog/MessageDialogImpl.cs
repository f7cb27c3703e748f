/*
 * Builds and shows a MessageDialog window from a MessageDialogArgs bundle, and MEF exports a fresh
 * instance for each import. GetMessageDialog copies the args onto a new dialog. Plain-string
 * title, content and details are wrapped in themed TextBlocks, and any other object is passed
 * through unchanged. The icon style and colours come either from a severity lookup (style, then
 * background, then foreground, each resolved from the main window's resources) or from an explicit
 * style in the args. After that, explicit brushes in the args win. Show and ShowDialog differ only
 * in showing the window modelessly or modally, and both forward the dialog's close result through
 * MessageDialogClosed.
 */
namespace Ixtera.GARVEREN.Controls.MessageDialog
{
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using MessageBoxImage = Ixtera.GARVEREN.Controls.MessageBoxImage;

    /// <summary>
    /// Implements the message dialog.
    /// </summary>
    [Export(typeof(IMessageDialog))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MessageDialogImpl : IMessageDialog
    {
        #region [Constructor]

        /// <summary>
        /// Initializes an instance of the <see cref="MessageDialogImpl"/> class.
        /// </summary>
        [ImportingConstructor]
        public MessageDialogImpl()
        {
        }

        #endregion

        #region IMessageDialog

        /// <summary>
        /// Occurs when the message dialog is closed.
        /// </summary>
        public event MessageDialogClosedHandler MessageDialogClosed;

        /// <summary>
        /// Shows the message dialog.
        /// </summary>
        /// <param name="messageDialogArgs"> The message dialog arguments.</param>
        public void Show(MessageDialogArgs messageDialogArgs)
        {
            // Modeless path: the call returns without waiting, so the button the user picks
            // reaches the caller only through MessageDialogClosed. GetMessageDialog has already
            // wired that event.
            MessageDialog messageDialog = GetMessageDialog(messageDialogArgs);
            messageDialog.WindowShow(false);
        }

        /// <summary>
        /// Shows the message dialog.
        /// </summary>
        /// <param name="messageDialogArgs"> The message dialog arguments.</param>
        public MessageBoxResult ShowDialog(MessageDialogArgs messageDialogArgs)
        {
            // Modal path: the call blocks until the window closes and then returns its result. The
            // MessageDialogClosed forwarding set up in GetMessageDialog stays attached here as
            // well.
            MessageDialog messageDialog = GetMessageDialog(messageDialogArgs);
            return ShowModal(messageDialogArgs, messageDialog);
        }

        #endregion

        #region [Methods]

        /// <summary>
        /// Creates a new dialog on every call and maps each argument onto it. Nothing is cached, so
        /// each Show or ShowDialog produces a separate window with its own close subscription.
        /// </summary>
        private MessageDialog GetMessageDialog(MessageDialogArgs messageDialogArgs)
        {
            MessageDialog messageDialog = new MessageDialog(messageDialogArgs);

            // A string title becomes a bold 18-point TextBlock. Any other object, including null,
            // is placed in the title as it is, so callers can supply their own element.
            string titleText = messageDialogArgs.Title as string;
            if (titleText != null)
            {
                messageDialog.Title = GetTextBlockForTitle(titleText);
            }
            else
            {
                messageDialog.Title = messageDialogArgs.Title;
            }

            // The body follows the same split: a string becomes a wrapping TextBlock with a line
            // height of 14, and other objects go in unchanged. An empty string still takes the
            // TextBlock path and yields a zero-height block.
            string contentText = messageDialogArgs.Content as string;
            if (contentText != null)
            {
                messageDialog.Content = GetTextBlockForContent(contentText);
            }
            else
            {
                messageDialog.Content = messageDialogArgs.Content;
            }

            // Unlike title and body, the details test uses IsNullOrEmpty. An empty details string
            // is therefore not wrapped, and the empty string itself becomes ContentEx.
            string contentExText = messageDialogArgs.ExtendedContent as string;
            if (!string.IsNullOrEmpty(contentExText))
            {
                messageDialog.ContentEx = GetTextBlockForContentEx(contentExText);
            }
            else
            {
                messageDialog.ContentEx = messageDialogArgs.ExtendedContent;
            }

            messageDialog.Owner = messageDialogArgs.Owner;
            messageDialog.MessageBoxButton = messageDialogArgs.MessageBoxButton;

            // An explicit image style in the args replaces the whole severity lookup. Style,
            // background and foreground are then not set from MessageBoxImage at all, and only the
            // FG/BG arguments below can colour the icon.
            if (messageDialogArgs.MessageBoxImageStyle == null)
            {
                SetMessageBoxImageProperties(messageDialogArgs.MessageBoxImage, messageDialog);
            }
            else
            {
                messageDialog.MessageBoxImage = messageDialogArgs.MessageBoxImageStyle;
            }

            // here MessageBoxImageFG/BG can overwrite the settings done by SetMessageBoxImageProperties
            if (messageDialogArgs.MessageBoxImageBG != null
                && messageDialog.MessageBoxImageBG != messageDialogArgs.MessageBoxImageBG)
            {
                // This is reached only for a non-null brush in the args. A null brush leaves in
                // place whatever the severity lookup chose, or the dialog's own value when a style
                // was given.
                messageDialog.MessageBoxImageBG = messageDialogArgs.MessageBoxImageBG;
            }

            // here MessageBoxImageFG/BG can overwrite the settings done by SetMessageBoxImageProperties
            if (messageDialogArgs.MessageBoxImageFG != null
                && messageDialog.MessageBoxImageFG != messageDialogArgs.MessageBoxImageFG)
            {
                // Likewise for the icon foreground: a null argument keeps the brush that was
                // looked up.
                messageDialog.MessageBoxImageFG = messageDialogArgs.MessageBoxImageFG;
            }

            // Set the control styles
            messageDialog.HorizontalAlignment = HorizontalAlignment.Stretch;
            // All six alignments are forced to Stretch on every dialog and are not taken from the
            // args.
            messageDialog.VerticalAlignment = VerticalAlignment.Stretch;
            messageDialog.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            messageDialog.VerticalContentAlignment = VerticalAlignment.Stretch;
            messageDialog.HorizontalContentAlignmentEx = HorizontalAlignment.Stretch;
            messageDialog.VerticalContentAlignmentEx = VerticalAlignment.Stretch;

            // specific configurations
            if (messageDialogArgs.DetailsAreaMaxHeight.HasValue)
            {
                // Only a supplied value is copied. Without one, the dialog keeps its own
                // DetailsAreaMaxHeight.
                messageDialog.DetailsAreaMaxHeight = messageDialogArgs.DetailsAreaMaxHeight.Value;
            }

            // None in the args counts as not specified, and the dialog keeps its own WindowStyle.
            // As a result, None cannot be selected through this path.
            if (messageDialogArgs.WindowStyle != WindowStyle.None)
            {
                messageDialog.WindowStyle = messageDialogArgs.WindowStyle;
            }

            // A null icon, like a null ShowHelp below, leaves the dialog's own value untouched.
            if (messageDialogArgs.DialogIcon != null)
            {
                messageDialog.WindowIcon = messageDialogArgs.DialogIcon;
            }

            if (messageDialogArgs.ShowHelp != null)
            {
                messageDialog.ShowHelp = messageDialogArgs.ShowHelp;
            }

            // Every dialog raises its close result through this instance's event, with this
            // implementation rather than the dialog as sender. Through this handler, the dialog
            // holds a reference to this instance.
            messageDialog.MessageDialogClosed += (sender, boxResult) => RaiseMessageDialogClosed(boxResult);

            return messageDialog;
        }

        /// <summary>
        /// Resolves a resource through the main window, so the lookup walks the main window's
        /// element resources, then application and theme resources. It returns null for an empty
        /// key, when there is no application or main window yet, when nothing is found, or when the
        /// found object is not a T. For example, a Style stored under the requested key yields null
        /// for GetResource&lt;Brush&gt;.
        /// </summary>
        private T GetResource<T>(string resourceKey) where T : class
        {
            T resource = null;
            if (!string.IsNullOrEmpty(resourceKey))
            {
                if (Application.Current == null)
                {
                    return resource;
                }

                if (Application.Current.MainWindow == null)
                {
                    return resource;
                }

                object res = Application.Current.MainWindow.TryFindResource(resourceKey);
                if (res != null)
                {
                    T t = res as T;
                    if (t != null)
                    {
                        resource = t;
                    }
                }
            }

            return resource;
        }

        /// <summary>
        /// Shared builder for all three text areas. Foreground and style are set as resource
        /// references, so they follow later changes to GARVEREN_FG_S07 and GARVEREN_TextBlock instead of
        /// being copied once. Wrapping, margin, background and line height are local values, so
        /// they win over any setters in that style.
        /// </summary>
        private TextBlock GetTextBlock(string content, double? lineHeight = null)
        {
            TextBlock textBlock = new TextBlock();

            if (!string.IsNullOrEmpty(content))
            {
                textBlock.Background = Brushes.Transparent;

                if (lineHeight != null)
                {
                    textBlock.LineHeight = (double)lineHeight;
                }

                textBlock.SetResourceReference(TextBlock.ForegroundProperty, "GARVEREN_FG_S07");
                textBlock.TextWrapping = TextWrapping.Wrap;
                textBlock.Text = content;
                textBlock.Margin = new Thickness(0, 0, 20, 0);
                textBlock.SetResourceReference(FrameworkElement.StyleProperty, "GARVEREN_TextBlock");
            }
            else
            {
                // Empty text gives a zero-height block, so the area takes no vertical space.
                textBlock.Height = 0;
            }

            return textBlock;
        }

        private TextBlock GetTextBlockForContent(string content)
        {
            TextBlock textBlock = new TextBlock();

            if (!string.IsNullOrEmpty(content))
            {
                // The builder returns a new TextBlock, which replaces the one created above. The
                // 14 is the line height in device-independent units.
                textBlock = this.GetTextBlock(content, 14);
            }
            else
            {
                textBlock.Height = 0;
            }

            return textBlock;
        }

        private TextBlock GetTextBlockForContentEx(string content)
        {
            TextBlock textBlock = new TextBlock();

            if (!string.IsNullOrEmpty(content))
            {
                textBlock = this.GetTextBlock(content, 14);
                // These local assignments replace values set by GetTextBlock. The Foreground
                // resource reference gives way to fixed black, and a left margin of 112 indents
                // the details text.
                textBlock.Foreground = Brushes.Black;
                textBlock.Margin = new Thickness(112, 10, 20, 10);
            }
            else
            {
                textBlock.Height = 0;
            }

            return textBlock;
        }

        private TextBlock GetTextBlockForTitle(string content)
        {
            TextBlock textBlock = new TextBlock();

            if (!string.IsNullOrEmpty(content))
            {
                textBlock = this.GetTextBlock(content);
                // The title passes no line height, so LineHeight stays unset, and it adds bold
                // 18-point text on top of the shared settings.
                textBlock.FontWeight = FontWeights.Bold;
                textBlock.FontSize = 18;
            }
            else
            {
                textBlock.Height = 0;
            }

            return textBlock;
        }

        private void RaiseMessageDialogClosed(MessageBoxResult messageboxresult)
        {
            // The handler is copied to a local first, so an unsubscribe between the null test and
            // the call cannot leave a null delegate to invoke.
            MessageDialogClosedHandler handler = MessageDialogClosed;
            if (handler != null)
            {
                handler(this, messageboxresult);
            }
        }

        /// <summary>
        /// Sets the background color based on the <see cref="MessageBoxImage"/> type
        /// </summary>
        /// <param name="messageBoxImage">The type of the messageBoxImage which should be shown</param>
        /// <param name="messageDialog">in which dialog should be shown</param>
        private void SetMessageBoxImageBackground(MessageBoxImage messageBoxImage, MessageDialog messageDialog)
        {
            // Maps severity to the icon background. System and Process info, question and warning
            // all share the process brush, while process error and the two alarm pairs each get
            // their own. A value with no case leaves MessageBoxImageBG as it was.
            switch (messageBoxImage)
            {
                case MessageBoxImage.None:
                    {
                        messageDialog.MessageBoxImageBG = Brushes.Transparent;
                        break;
                    }

                case MessageBoxImage.SystemError:
                    {
                        messageDialog.MessageBoxImageBG = this.GetResource<Brush>(MessageBoxImageKeys.MessageBoxImageBG_System_Error);
                        // SystemError is the only severity that also sets the area behind the
                        // icon, and it uses the process background brush for it.
                        messageDialog.MessageBoxImageAreaBackground = this.GetResource<Brush>(MessageBoxImageKeys.MessageBoxImageBG_Process);
                        break;
                    }

                case MessageBoxImage.SystemInfo:
                case MessageBoxImage.SystemQuestion:
                case MessageBoxImage.SystemWarning:
                case MessageBoxImage.ProcessInfo:
                case MessageBoxImage.ProcessQuestion:
                case MessageBoxImage.ProcessWarning:
                    {
                        messageDialog.MessageBoxImageBG = this.GetResource<Brush>(MessageBoxImageKeys.MessageBoxImageBG_Process);
                        break;
                    }

                case MessageBoxImage.ProcessError:
                    {
                        messageDialog.MessageBoxImageBG = this.GetResource<Brush>(MessageBoxImageKeys.MessageBoxImageBG_ProcessError);
                        break;
                    }

                case MessageBoxImage.ProcessHighHighAlarm:
                case MessageBoxImage.ProcessLowLowAlarm:
                    {
                        messageDialog.MessageBoxImageBG = this.GetResource<Brush>(MessageBoxImageKeys.MessageBoxImageBG_ProcessHighHigh);
                        break;
                    }

                case MessageBoxImage.ProcessHighAlarm:
                case MessageBoxImage.ProcessLowAlarm:
                    {
                        messageDialog.MessageBoxImageBG = this.GetResource<Brush>(MessageBoxImageKeys.MessageBoxImageBG_ProcessHigh);
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the foreground color based on the <see cref="MessageBoxImage"/> type
        /// </summary>
        /// <param name="messageBoxImage">The type of the messageBoxImage which should be shown</param>
        /// <param name="messageDialog">in which dialog should be shown</param>
        private void SetMessageBoxImageForeground(MessageBoxImage messageBoxImage, MessageDialog messageDialog)
        {
            // Here every severity has its own foreground key, unlike the background, where
            // severities share brushes. A value with no case keeps this empty key, which
            // GetResource turns into null.
            var resourceKey = string.Empty;
            switch (messageBoxImage)
            {
                // None and SystemError return early with a transparent foreground, so no resource
                // is looked up for them.
                case MessageBoxImage.None:
                case MessageBoxImage.SystemError:
                    {
                        messageDialog.MessageBoxImageFG = Brushes.Transparent;
                        return;
                    }

                case MessageBoxImage.SystemInfo:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImageFG_System_Information;
                        break;
                    }

                case MessageBoxImage.SystemQuestion:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImageFG_System_Question;
                        break;
                    }

                case MessageBoxImage.SystemWarning:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImageFG_System_Warning;
                        break;
                    }

                case MessageBoxImage.ProcessInfo:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImageFG_Process_Information;
                        break;
                    }

                case MessageBoxImage.ProcessQuestion:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImageFG_Process_Question;
                        break;
                    }

                case MessageBoxImage.ProcessWarning:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImageFG_Process_Warning;
                        break;
                    }

                case MessageBoxImage.ProcessError:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImageFG_Process_Error;
                        break;
                    }

                case MessageBoxImage.ProcessHighHighAlarm:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImageFG_Process_AlertHighHigh;
                        break;
                    }

                case MessageBoxImage.ProcessLowLowAlarm:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImageFG_Process_AlertLowLow;
                        break;
                    }

                case MessageBoxImage.ProcessHighAlarm:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImageFG_Process_AlertHigh;
                        break;
                    }

                case MessageBoxImage.ProcessLowAlarm:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImageFG_Process_AlertLow;
                        break;
                    }
            }

            // This also runs for unmatched severities, so the foreground becomes null instead of
            // staying as it was.
            messageDialog.MessageBoxImageFG = this.GetResource<Brush>(resourceKey);
        }

        /// <summary>
        /// Order is style, then background, then foreground, and each writes separate dialog
        /// properties. The caller's explicit FG/BG brushes are applied after all three.
        /// </summary>
        private void SetMessageBoxImageProperties(MessageBoxImage messageBoxImage, MessageDialog messageDialog)
        {
            this.SetMessageBoxImageStyle(messageBoxImage, messageDialog);
            this.SetMessageBoxImageBackground(messageBoxImage, messageDialog);
            this.SetMessageBoxImageForeground(messageBoxImage, messageDialog);
        }

        /// <summary>
        /// Sets the message box style based on the <see cref="MessageBoxImage"/> type
        /// </summary>
        /// <param name="messageBoxImage">The type of the messageBoxImage which should be shown</param>
        /// <param name="messageDialog">in which dialog should be shown</param>
        private void SetMessageBoxImageStyle(MessageBoxImage messageBoxImage, MessageDialog messageDialog)
        {
            // None has no case here, so it and any unlisted value look up an empty key and set
            // MessageBoxImage to null. Info, question and warning share one style across System
            // and Process, while errors and each alarm level have their own.
            var resourceKey = string.Empty;
            switch (messageBoxImage)
            {
                case MessageBoxImage.SystemInfo:
                case MessageBoxImage.ProcessInfo:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImage_Info;
                        break;
                    }

                case MessageBoxImage.SystemQuestion:
                case MessageBoxImage.ProcessQuestion:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImage_Question;
                        break;
                    }

                case MessageBoxImage.SystemWarning:
                case MessageBoxImage.ProcessWarning:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImage_Warning;
                        break;
                    }

                case MessageBoxImage.SystemError:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImage_Error;
                        break;
                    }

                case MessageBoxImage.ProcessError:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImage_ProcessError;
                        break;
                    }

                case MessageBoxImage.ProcessHighHighAlarm:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImage_AlertHighHigh;
                        break;
                    }

                case MessageBoxImage.ProcessLowLowAlarm:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImage_AlertLowLow;
                        break;
                    }

                case MessageBoxImage.ProcessHighAlarm:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImage_AlertHigh;
                        break;
                    }

                case MessageBoxImage.ProcessLowAlarm:
                    {
                        resourceKey = MessageBoxImageKeys.MessageBoxImage_AlertLow;
                        break;
                    }
            }

            messageDialog.MessageBoxImage = this.GetResource<Style>(resourceKey);
        }

        /// <summary>
        /// Blocks in the dialog's modal show and returns the MessageBoxResult it reports.
        /// </summary>
        private MessageBoxResult ShowModal(MessageDialogArgs messageDialogArgs, MessageDialog messageDialog)
        {
            return messageDialog.WindowShowModal();
        }

        #endregion
    }
}
