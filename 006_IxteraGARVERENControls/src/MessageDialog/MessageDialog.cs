/*
 * Shows a message inside a window that the control builds for itself, with a configurable set of
 * buttons, and reports which button closed it. The constructor copies captions, tooltips and the
 * default button from a MessageDialogArgs. OnApplyTemplate looks up the button parts, selects a
 * visual state from MessageBoxButton, and wires every button to either the modal or the non-modal
 * close handler. WindowShow builds the window through ConfigureWindow, shows it, and then waits in
 * a nested DispatcherFrame that the window's Closed handler ends, so the result stored by the
 * click handler is what it returns. The window field, the button fields and messageDialogResult
 * are shared by these steps, so ConfigureWindow must run before any click or drag handler can use
 * the window.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Ixtera.GARVEREN.Controls.Behaviors;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.ComponentModel.Composition;
using Ixtera.GARVEREN.Extensions;

namespace Ixtera.GARVEREN.Controls.MessageDialog
{
    /// <summary>
    /// The state names in the first group equal the MessageBoxButton enum names, because
    /// setVisualButtonState is called with MessageBoxButton.ToString(); a new enum value needs a
    /// state of the same name in the template.
    /// </summary>
    [TemplateVisualState(Name = "OK", GroupName = "MessageDialogVisualStatesNamesGroup")]
    [TemplateVisualState(Name = "OKCancel", GroupName = "MessageDialogVisualStatesNamesGroup")]
    [TemplateVisualState(Name = "YesNo", GroupName = "MessageDialogVisualStatesNamesGroup")]
    [TemplateVisualState(Name = "YesNoCancel", GroupName = "MessageDialogVisualStatesNamesGroup")]
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Pressed", GroupName = "CommonStates")]
    [TemplatePart(Name = "PART_Draggable", Type = typeof(UIElement))]
    [TemplatePart(Name = "Title", Type = typeof(ContentControl))]
    [TemplatePart(Name = "ContentGrid", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_CloseButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_YesButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_NoButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_OkButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_CancelButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_HelpButton", Type = typeof(Button))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MessageDialog : ContentControl
    {
        /// <summary>
        /// Set only by the ShowHelp property callback; it is registered without metadata, so it
        /// starts as false.
        /// </summary>
        private static readonly DependencyProperty IsHelpVisibleProperty;
        private Button cancelButton;
        private Button helpButton;
        /// <summary>
        /// Null when the parameterless constructor is used; CanShowHelp, ConfigureWindow and
        /// ShowHelp_Click check for that before reading it.
        /// </summary>
        private readonly MessageDialogArgs messageDialogArgs;
        /// <summary>
        /// Written by the click handlers just before the window closes and returned by WindowShow;
        /// it stays MessageBoxResult.None when no dialog button was clicked.
        /// </summary>
        private MessageBoxResult messageDialogResult;
        private Button noButton;
        private Button okButton;
        /// <summary>
        /// Replaced by a new Window on every ConfigureWindow call, and used afterwards by the drag
        /// and close handlers.
        /// </summary>
        private Window window;
        private Button yesButton;

        public static readonly DependencyProperty ContentExProperty;

        public static readonly DependencyProperty ContentTemplateExProperty;

        public static readonly DependencyProperty HorizontalContentAlignmentExProperty;

        public static readonly DependencyProperty ImageSizeProperty;

        public static readonly DependencyProperty ShowHelpProperty;

        public static readonly DependencyProperty OwnerProperty;

        public static readonly DependencyProperty TitleForegroundProperty;

        public static readonly DependencyProperty TitleProperty;

        public static readonly DependencyProperty VerticalContentAlignmentExProperty;

        public static readonly DependencyProperty MessageBoxButtonProperty;

        public static readonly DependencyProperty MessageBoxImageProperty;

        public static readonly DependencyProperty MessageBoxImageBGProperty;

        public static readonly DependencyProperty CancelButtonContentProperty;

        public static readonly DependencyProperty CancelButtonTooltipProperty;

        public static readonly DependencyProperty DefaultButtonProperty;

        public static readonly DependencyProperty DetailsAreaMaxHeightProperty;

        public static readonly DependencyProperty DetailsToggleButtonLabelProperty;

        public static readonly DependencyProperty DetailsToggleButtonTooltipProperty;

        public static readonly DependencyProperty HelpContentProperty;

        public static readonly DependencyProperty MessageBoxImageFGProperty;

        public static readonly DependencyProperty NoButtonContentProperty;

        public static readonly DependencyProperty NoButtonTooltipProperty;

        public static readonly DependencyProperty OkButtonContentProperty;

        public static readonly DependencyProperty OkButtonTooltipProperty;

        public static readonly DependencyProperty YesButtonContentProperty;

        public static readonly DependencyProperty YesButtonTooltipProperty;

        public static readonly DependencyProperty MessageBoxImageAreaBackgroundProperty;

        /// <summary>
        /// Default captions come from the resource strings, and the DefaultStyleKey override makes
        /// WPF look up the theme style keyed by this type, which supplies the template and its
        /// parts.
        /// </summary>
        static MessageDialog()
        {
            IsHelpVisibleProperty = DependencyProperty.Register("IsHelpVisible", typeof(bool), typeof(MessageDialog));
            ContentExProperty = DependencyProperty.Register("ContentEx", typeof(object), typeof(MessageDialog), new UIPropertyMetadata(null));
            ContentTemplateExProperty = DependencyProperty.Register("ContentTemplateEx", typeof(DataTemplate), typeof(MessageDialog), new UIPropertyMetadata(null));
            HorizontalContentAlignmentExProperty = DependencyProperty.Register("HorizontalContentAlignmentEx", typeof(HorizontalAlignment), typeof(MessageDialog), new UIPropertyMetadata(HorizontalAlignment.Left));
            ImageSizeProperty = DependencyProperty.Register("ImageSize", typeof(IconSize), typeof(MessageDialog), new UIPropertyMetadata(IconSize.X32));
            ShowHelpProperty = DependencyProperty.Register("ShowHelp", typeof(Action), typeof(MessageDialog), new FrameworkPropertyMetadata(null, OnShowHelpPropertyChangedCallback));
            OwnerProperty = DependencyProperty.Register("Owner", typeof(Window), typeof(MessageDialog), new UIPropertyMetadata(null));
            // The default brush is a single instance shared by every dialog that does not set its
            // own TitleForeground.
            TitleForegroundProperty = DependencyProperty.Register("TitleForeground", typeof(Brush), typeof(MessageDialog), new UIPropertyMetadata(new SolidColorBrush(Colors.White)));
            TitleProperty = DependencyProperty.Register("Title", typeof(object), typeof(MessageDialog), new UIPropertyMetadata(string.Empty));
            VerticalContentAlignmentExProperty = DependencyProperty.Register("VerticalContentAlignmentEx", typeof(VerticalAlignment), typeof(MessageDialog), new UIPropertyMetadata(VerticalAlignment.Top));
            // The change callback moves the control to the visual state named after the new value,
            // so the visible button set follows the property.
            MessageBoxButtonProperty = DependencyProperty.Register("MessageBoxButton", typeof(MessageBoxButton), typeof(MessageDialog), new UIPropertyMetadata(MessageBoxButton.OK, OnMessageBoxButtonPropertyChanged));
            MessageBoxImageProperty = DependencyProperty.Register("MessageBoxImage", typeof(Style), typeof(MessageDialog), new PropertyMetadata(null));
            // The change callback re-coerces MessageBoxImageAreaBackground, so a fallback to this
            // brush updates whenever this brush changes.
            MessageBoxImageBGProperty = DependencyProperty.Register("MessageBoxImageBG", typeof(Brush), typeof(MessageDialog), new PropertyMetadata(null, OnMessageBoxImageBGChanged));
            CancelButtonContentProperty = DependencyProperty.Register("CancelButtonContent", typeof(object), typeof(MessageDialog), new UIPropertyMetadata(Ixtera.GARVEREN.Controls.Resources.Resources.MessageDialog_Caption_CommandCancel));
            CancelButtonTooltipProperty = DependencyProperty.Register("CancelButtonTooltip", typeof(object), typeof(MessageDialog));
            DefaultButtonProperty = DependencyProperty.Register("DefaultButton", typeof(DialogDefaultButton), typeof(MessageDialog));
            // Null is the default, so reading it needs the nullable type.
            DetailsAreaMaxHeightProperty = DependencyProperty.Register("DetailsAreaMaxHeight", typeof(double?), typeof(MessageDialog), new PropertyMetadata(null));
            DetailsToggleButtonLabelProperty = DependencyProperty.Register("DetailsToggleButtonLabel", typeof(string), typeof(MessageDialog), new PropertyMetadata(Ixtera.GARVEREN.Controls.Resources.Resources.MessageDialog_Caption_ShowDetails));
            DetailsToggleButtonTooltipProperty = DependencyProperty.Register("DetailsToggleButtonTooltip", typeof(string), typeof(MessageDialog));
            HelpContentProperty = DependencyProperty.Register("HelpContent", typeof(object), typeof(MessageDialog));
            MessageBoxImageFGProperty = DependencyProperty.Register("MessageBoxImageFG", typeof(Brush), typeof(MessageDialog), new PropertyMetadata(null));
            NoButtonContentProperty = DependencyProperty.Register("NoButtonContent", typeof(object), typeof(MessageDialog), new UIPropertyMetadata(Ixtera.GARVEREN.Controls.Resources.Resources.MessageDialog_Caption_CommandNo));
            NoButtonTooltipProperty = DependencyProperty.Register("NoButtonTooltip", typeof(object), typeof(MessageDialog));
            OkButtonContentProperty = DependencyProperty.Register("OkButtonContent", typeof(object), typeof(MessageDialog), new UIPropertyMetadata(Ixtera.GARVEREN.Controls.Resources.Resources.MessageDialog_Caption_CommandOk));
            OkButtonTooltipProperty = DependencyProperty.Register("OkButtonTooltip", typeof(object), typeof(MessageDialog));
            YesButtonContentProperty = DependencyProperty.Register("YesButtonContent", typeof(object), typeof(MessageDialog), new UIPropertyMetadata(Ixtera.GARVEREN.Controls.Resources.Resources.MessageDialog_Caption_CommandYes));
            YesButtonTooltipProperty = DependencyProperty.Register("YesButtonTooltip", typeof(object), typeof(MessageDialog));
            // Has no change callback, only a coercion that substitutes MessageBoxImageBG when no
            // brush is set.
            MessageBoxImageAreaBackgroundProperty = DependencyProperty.Register("MessageBoxImageAreaBackground", typeof(Brush), typeof(MessageDialog), new PropertyMetadata(null, null, OnCoerceMessageBoxImageAreaBackground));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MessageDialog), new FrameworkPropertyMetadata(typeof(MessageDialog)));
        }

        public MessageDialog() { }

        /// <summary>
        /// args must not be null, because it is dereferenced at once. Captions and tooltips
        /// overwrite the resource defaults only where the args give a non-null value.
        /// </summary>
        public MessageDialog(MessageDialogArgs args) : this()
        {
            messageDialogArgs = args;
            DefaultButton = messageDialogArgs.DefaultButton;

            ApplyButtonContent();
            ApplyButtonTooltip();
        }

        /// <summary>
        /// Raised by both close handlers after window.Close(), with the same result that WindowShow
        /// returns.
        /// </summary>
        public event MessageDialogClosedHandler MessageDialogClosed;

        public object CancelButtonContent
        {
            get { return GetValue(CancelButtonContentProperty); }
            set { SetValue(CancelButtonContentProperty, value); }
        }

        public object CancelButtonTooltip
        {
            get { return GetValue(CancelButtonTooltipProperty); }
            set { SetValue(CancelButtonTooltipProperty, value); }
        }

        public object ContentEx
        {
            get { return GetValue(ContentExProperty); }
            set { SetValue(ContentExProperty, value); }
        }

        public DataTemplate ContentTemplateEx
        {
            get { return (DataTemplate)GetValue(ContentTemplateExProperty); }
            set { SetValue(ContentTemplateExProperty, value); }
        }

        public DialogDefaultButton DefaultButton
        {
            get { return (DialogDefaultButton)GetValue(DefaultButtonProperty); }
            set { SetValue(DefaultButtonProperty, value); }
        }

        public double? DetailsAreaMaxHeight
        {
            get { return (double?)GetValue(DetailsAreaMaxHeightProperty); }
            set { SetValue(DetailsAreaMaxHeightProperty, value); }
        }

        public string DetailsToggleButtonLabel
        {
            get { return (string)GetValue(DetailsToggleButtonLabelProperty); }
            set { SetValue(DetailsToggleButtonLabelProperty, value); }
        }

        public string DetailsToggleButtonTooltip
        {
            get { return (string)GetValue(DetailsToggleButtonTooltipProperty); }
            set { SetValue(DetailsToggleButtonTooltipProperty, value); }
        }

        public object HelpContent
        {
            get { return GetValue(HelpContentProperty); }
            set { SetValue(HelpContentProperty, value); }
        }

        public HorizontalAlignment HorizontalContentAlignmentEx
        {
            get { return (HorizontalAlignment)GetValue(HorizontalContentAlignmentExProperty); }
            set { SetValue(HorizontalContentAlignmentExProperty, value); }
        }

        public IconSize ImageSize
        {
            get { return (IconSize)GetValue(ImageSizeProperty); }
            set { SetValue(ImageSizeProperty, value); }
        }

        /// <summary>
        /// The private setter leaves this as read-only output that mirrors whether the ShowHelp
        /// property holds an action.
        /// </summary>
        public bool IsHelpVisible
        {
            get { return (bool)GetValue(IsHelpVisibleProperty); }
            private set { SetValue(IsHelpVisibleProperty, value); }
        }

        /// <summary>
        /// WindowShow sets it before the window is built and shown. ConfigureWindow reads it for
        /// the taskbar rule, and OnApplyTemplate reads it to choose between closeWindow_Click and
        /// closeButton_Click.
        /// </summary>
        public bool IsWindowModal { get; set; }

        public MessageBoxButton MessageBoxButton
        {
            get { return (MessageBoxButton)GetValue(MessageBoxButtonProperty); }
            set { SetValue(MessageBoxButtonProperty, value); }
        }

        public Style MessageBoxImage
        {
            get { return (Style)GetValue(MessageBoxImageProperty); }
            set { SetValue(MessageBoxImageProperty, value); }
        }

        public Brush MessageBoxImageAreaBackground
        {
            get { return (Brush)GetValue(MessageBoxImageAreaBackgroundProperty); }
            set { SetValue(MessageBoxImageAreaBackgroundProperty, value); }
        }

        public Brush MessageBoxImageBG
        {
            get { return (Brush)GetValue(MessageBoxImageBGProperty); }
            set { SetValue(MessageBoxImageBGProperty, value); }
        }

        public Brush MessageBoxImageFG
        {
            get { return (Brush)GetValue(MessageBoxImageFGProperty); }
            set { SetValue(MessageBoxImageFGProperty, value); }
        }

        public object NoButtonContent
        {
            get { return GetValue(NoButtonContentProperty); }
            set { SetValue(NoButtonContentProperty, value); }
        }

        public object NoButtonTooltip
        {
            get { return GetValue(NoButtonTooltipProperty); }
            set { SetValue(NoButtonTooltipProperty, value); }
        }

        public object OkButtonContent
        {
            get { return GetValue(OkButtonContentProperty); }
            set { SetValue(OkButtonContentProperty, value); }
        }

        public object OkButtonTooltip
        {
            get { return GetValue(OkButtonTooltipProperty); }
            set { SetValue(OkButtonTooltipProperty, value); }
        }

        public Window Owner
        {
            get { return (Window)GetValue(OwnerProperty); }
            set { SetValue(OwnerProperty, value); }
        }

        public Action ShowHelp
        {
            get { return (Action)GetValue(ShowHelpProperty); }
            set { SetValue(ShowHelpProperty, value); }
        }

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Brush TitleForeground
        {
            get { return (Brush)GetValue(TitleForegroundProperty); }
            set { SetValue(TitleForegroundProperty, value); }
        }

        public VerticalAlignment VerticalContentAlignmentEx
        {
            get { return (VerticalAlignment)GetValue(VerticalContentAlignmentExProperty); }
            set { SetValue(VerticalContentAlignmentExProperty, value); }
        }

        /// <summary>
        /// When null, ConfigureWindow copies the icon of the application's main window instead.
        /// </summary>
        public Uri WindowIcon { get; set; }

        /// <summary>
        /// None gives a transparent window whose content sits in a grid with an 8-unit margin; any
        /// other style hosts the control directly.
        /// </summary>
        public WindowStyle WindowStyle { get; set; }

        public object YesButtonContent
        {
            get { return GetValue(YesButtonContentProperty); }
            set { SetValue(YesButtonContentProperty, value); }
        }

        public object YesButtonTooltip
        {
            get { return GetValue(YesButtonTooltipProperty); }
            set { SetValue(YesButtonTooltipProperty, value); }
        }

        /// <summary>
        /// Runs once the control has its template, after ConfigureWindow has put it into the
        /// window. The two branches differ only in the close handler the four buttons get; in both,
        /// the help button is visible and wired only when CanShowHelp finds an action.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Keeps keyboard focus off the dialog control itself, so tabbing lands on the controls
            // inside the template.
            IsTabStop = false;
            yesButton = GetTemplateChild("PART_YesButton") as Button;
            noButton = GetTemplateChild("PART_NoButton") as Button;
            okButton = GetTemplateChild("PART_OkButton") as Button;
            cancelButton = GetTemplateChild("PART_CancelButton") as Button;
            helpButton = GetTemplateChild("PART_HelpButton") as Button;

            // Applies the button state for the current value, since the property may have been set
            // before any template existed and its change callback had no states to switch then.
            setVisualButtonState(MessageBoxButton.ToString());

            if (IsWindowModal)
            {
                yesButton.Click += closeWindow_Click;
                noButton.Click += closeWindow_Click;
                cancelButton.Click += closeWindow_Click;
                okButton.Click += closeWindow_Click;

                if (CanShowHelp())
                {
                    helpButton.Visibility = Visibility.Visible;
                    helpButton.Click += ShowHelp_Click;
                }
                else
                {
                    helpButton.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                yesButton.Click += closeButton_Click;
                noButton.Click += closeButton_Click;
                cancelButton.Click += closeButton_Click;
                okButton.Click += closeButton_Click;

                if (CanShowHelp())
                {
                    helpButton.Visibility = Visibility.Visible;
                    helpButton.Click += ShowHelp_Click;
                }
                else
                {
                    helpButton.Visibility = Visibility.Collapsed;
                }
            }

            // The drag area is optional, and its handler moves the hosting window, so it relies on
            // window having been set by ConfigureWindow.
            var draggable = GetTemplateChild("PART_Draggable") as UIElement;
            if (draggable != null)
            {
                draggable.MouseLeftButtonDown += (sender, args) => { window.DragMove(); };
            }
        }

        /// <summary>
        /// Takes the window handle of Owner or, when Owner is null, of the application's main
        /// window; the Closed handler of the new window passes that handle to EnableWindow with
        /// true. In both modes the call then waits in Dispatcher.PushFrame, which keeps processing
        /// messages until the Closed handler sets frame.Continue to false, and only then returns
        /// the stored result.
        /// </summary>
        public MessageBoxResult WindowShow(bool isModal = false)
        {
            IsWindowModal = isModal;

            IntPtr handle;
            if (Owner == null)
            {
                var helper = new WindowInteropHelper(Application.Current.MainWindow);
                handle = helper.Handle;
            }
            else
            {
                var helper = new WindowInteropHelper(Owner);
                handle = helper.Handle;
            }

            // The frame has to exist before the window is shown, because the Closed handler built
            // in ConfigureWindow captures it.
            var frame = ConfigureWindow(handle);

            if (IsWindowModal)
                window.ShowDialogOverlayAware();
            else
                window.Show();

            Dispatcher.PushFrame(frame);

            return messageDialogResult;
        }

        /// <summary>
        /// Same as WindowShow with isModal true, so the buttons use closeWindow_Click, which also
        /// sets window.DialogResult.
        /// </summary>
        public MessageBoxResult WindowShowModal()
        {
            return WindowShow(isModal: true);
        }

        /// <summary>
        /// Fills an unset image area background from MessageBoxImageBG. For example, with
        /// MessageBoxImageBG set to a red brush and no area brush set, the area is red; setting the
        /// area brush to blue gives blue regardless of MessageBoxImageBG.
        /// </summary>
        private static object OnCoerceMessageBoxImageAreaBackground(DependencyObject d, object basevalue)
        {
            if (basevalue == null)
            {
                return d.GetValue(MessageBoxImageBGProperty);
            }

            return basevalue;
        }

        /// <summary>
        /// Forwards to the instance method with typed old and new values; the change does nothing
        /// for objects that are not MessageDialog instances.
        /// </summary>
        private static void OnMessageBoxButtonPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs args)
        {
            var messageBox = o as MessageDialog;
            if (messageBox != null)
                messageBox.OnMessageBoxButtonChanged((MessageBoxButton)args.OldValue, (MessageBoxButton)args.NewValue);
        }

        /// <summary>
        /// Coercion runs again only when asked for, so without this call an area brush that fell
        /// back to the old MessageBoxImageBG would keep the old brush.
        /// </summary>
        private static void OnMessageBoxImageBGChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(MessageBoxImageAreaBackgroundProperty);
        }

        /// <summary>
        /// Sets IsHelpVisible to true for any non-null action and to false when the action is
        /// cleared.
        /// </summary>
        private static void OnShowHelpPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var messageDialog = d as MessageDialog;
            if (messageDialog != null)
            {
                if (e.NewValue != null)
                {
                    messageDialog.IsHelpVisible = true;
                    return;
                }

                messageDialog.IsHelpVisible = false;
            }
        }

        /// <summary>
        /// Each caption is overwritten only when the args supply a non-null value, so unset ones
        /// keep their resource default.
        /// </summary>
        private void ApplyButtonContent()
        {
            if (messageDialogArgs.YesButtonContent != null)
                YesButtonContent = messageDialogArgs.YesButtonContent;
            if (messageDialogArgs.NoButtonContent != null)
                NoButtonContent = messageDialogArgs.NoButtonContent;
            if (messageDialogArgs.OkButtonContent != null)
                OkButtonContent = messageDialogArgs.OkButtonContent;
            if (messageDialogArgs.CancelButtonContent != null)
                CancelButtonContent = messageDialogArgs.CancelButtonContent;
            if (messageDialogArgs.DetailsToggleButtonLabel != null)
                DetailsToggleButtonLabel = messageDialogArgs.DetailsToggleButtonLabel;
        }

        /// <summary>
        /// Tooltips have no registered default, so those not given in the args stay null.
        /// </summary>
        private void ApplyButtonTooltip()
        {
            if (messageDialogArgs.YesButtonTooltip != null)
                YesButtonTooltip = messageDialogArgs.YesButtonTooltip;
            if (messageDialogArgs.NoButtonTooltip != null)
                NoButtonTooltip = messageDialogArgs.NoButtonTooltip;
            if (messageDialogArgs.OkButtonTooltip != null)
                OkButtonTooltip = messageDialogArgs.OkButtonTooltip;
            if (messageDialogArgs.CancelButtonTooltip != null)
                CancelButtonTooltip = messageDialogArgs.CancelButtonTooltip;
            if (messageDialogArgs.DetailsToggleButtonTooltip != null)
                DetailsToggleButtonTooltip = messageDialogArgs.DetailsToggleButtonTooltip;
        }

        /// <summary>
        /// Considers only the action from the args and ignores the ShowHelp property, unlike the
        /// parameterless overload.
        /// </summary>
        private bool CanShowHelp(object arg)
        {
            return messageDialogArgs != null && messageDialogArgs.ShowHelp != null;
        }

        /// <summary>
        /// True when either the args or the ShowHelp property provide an action; OnApplyTemplate
        /// uses this to decide whether the help button is shown and wired.
        /// </summary>
        private bool CanShowHelp()
        {
            return (messageDialogArgs != null && messageDialogArgs.ShowHelp != null) || ShowHelp != null;
        }

        /// <summary>
        /// Handles buttons in the non-modal case. The result is stored before Close(), because
        /// closing runs the Closed handler that ends the frame WindowShow is waiting in. The event
        /// is raised while this handler is still running, before control returns to the caller of
        /// WindowShow.
        /// </summary>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            var senderButton = sender as Button;
            messageDialogResult = GetMessageBoxResult(senderButton);

            Visibility = Visibility.Collapsed;

            window.Close();

            RaiseMessageDialogClosed(messageDialogResult);
        }

        /// <summary>
        /// Handles buttons in the modal case. OK and Yes map to a DialogResult of true, Cancel and
        /// No to false, and any other sender to null. Then the MessageBoxResult is stored, the
        /// window is closed and the event is raised, in the same order as the non-modal handler.
        /// </summary>
        private void closeWindow_Click(object sender, RoutedEventArgs args)
        {
            var senderButton = sender as Button;

            if (senderButton == okButton || senderButton == yesButton)
            {
                window.DialogResult = true;
            }
            else if (senderButton == cancelButton || senderButton == noButton)
            {
                window.DialogResult = false;
            }
            else
            {
                window.DialogResult = null;
            }

            messageDialogResult = GetMessageBoxResult(senderButton);

            window.Close();

            RaiseMessageDialogClosed(messageDialogResult);
        }

        /// <summary>
        /// Builds a new window around this control and returns the frame that WindowShow waits in.
        /// The window starts fully transparent, sizes itself to its content and cannot be resized;
        /// the fade-in storyboard brings it to full opacity once it loads.
        /// </summary>
        private DispatcherFrame ConfigureWindow(IntPtr handle)
        {
            var frame = new DispatcherFrame();

            window = new Window();
            // A fixed automation id, so UI automation clients can find the dialog window by it.
            window.SetValue(AutomationProperties.AutomationIdProperty, "77f21f12-e54d-4b0d-9f44-5cd1fcbe5215");

            // Shown in the taskbar unless the dialog has an owner and is modal; a non-null
            // ShowInTaskbar in the args overrides this. For example, Owner set with isModal true
            // gives false, and Owner null gives true.
            bool showInTaskbar = Owner == null || !IsWindowModal;
            window.ShowInTaskbar = messageDialogArgs != null ? messageDialogArgs.ShowInTaskbar ?? showInTaskbar : showInTaskbar;

            window.WindowStyle = WindowStyle;

            if (window.WindowStyle == WindowStyle.None)
            {
                // WPF accepts AllowsTransparency only together with WindowStyle.None, which is why
                // it is set in this branch and cleared in the other.
                window.AllowsTransparency = true;

                var host = new Grid();

                host.Margin = new Thickness(8);
                host.Children.Add(this);

                window.Content = host;
            }
            else
            {
                window.AllowsTransparency = false;
                window.Content = this;
            }
            // With a transparent background, only the control and its template are visible, not
            // the window's own fill.
            window.Background = Brushes.Transparent;
            window.Opacity = 0;

            // A TextBlock title supplies its Text for the window caption; any other object uses
            // ToString().
            var titleTextBlock = Title as TextBlock;
            if (titleTextBlock != null)
            {
                window.Title = titleTextBlock.Text;
            }
            else
            {
                window.Title = Title.ToString();
            }

            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.ResizeMode = ResizeMode.NoResize;

            if (WindowIcon != null)
            {
                window.Icon = BitmapFrame.Create(WindowIcon);
            }
            else
            {
                window.Icon = Application.Current.MainWindow.Icon;
            }

            // Closing the window, by a button or otherwise, enables the captured handle's window
            // again and ends the nested frame, which lets WindowShow return.
            window.Closed += (a, b) =>
            {
                EnableWindow(handle, true);
                frame.Continue = false;
            };

            // With an owner, the window stays above it and is centred on it; without one it is
            // centred on the screen.
            if (Owner != null)
            {
                window.Owner = Owner;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            // Must run after window has been created, because the storyboard targets that window.
            SetWindowFadeInAnimation();

            var resizeBehavior = new WindowResizeBehavior();
            resizeBehavior.Attach(window);

            return frame;
        }

        /// <summary>
        /// MessageBoxResult holen
        /// Aktueller Button wird mit gesetztem Button überprüft und MessageBoxResult gesetzt.
        /// </summary>
        /// <param name="senderButton">Aktueller Button</param>
        /// <returns>MessageBoxResult</returns>
        private MessageBoxResult GetMessageBoxResult(Button senderButton)
        {
            // Compares the sender with the stored template buttons; a sender that matches none of
            // them, including null, gives MessageBoxResult.None.
            var result = MessageBoxResult.None;

            if (senderButton == okButton)
            {
                result = MessageBoxResult.OK;
            }
            else if (senderButton == yesButton)
            {
                result = MessageBoxResult.Yes;
            }
            else if (senderButton == noButton)
            {
                result = MessageBoxResult.No;
            }
            else if (senderButton == cancelButton)
            {
                result = MessageBoxResult.Cancel;
            }

            return result;
        }

        /// <summary>
        /// Native user32 call that enables or disables mouse and keyboard input to the window with
        /// the given handle.
        /// </summary>
        [DllImport("user32", EntryPoint = "EnableWindow")]
        private static extern bool EnableWindow(IntPtr hWnd, bool enable);

        /// <summary>
        /// Only the new value is used; the old value plays no part in choosing the state.
        /// </summary>
        private void OnMessageBoxButtonChanged(MessageBoxButton oldValue, MessageBoxButton newValue)
        {
            setVisualButtonState(newValue.ToString());
        }

        /// <summary>
        /// Runs the help action from the args when there is one; it reads messageDialogArgs without
        /// a null check, so it needs the args constructor.
        /// </summary>
        private void OnShowHelp(object arg)
        {
            if (messageDialogArgs.ShowHelp != null)
            {
                messageDialogArgs.ShowHelp();
            }
        }

        /// <summary>
        /// Der MessageBoxDialog-Event im Client
        /// </summary>
        private void RaiseMessageDialogClosed(MessageBoxResult messageboxresult)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot leave a null delegate to be invoked.
            var dialogClosed = MessageDialogClosed;
            if (dialogClosed != null)
                dialogClosed(this, messageboxresult);
        }

        /// <summary>
        /// Switches without transitions; if the template defines no state by that name, the
        /// control's appearance does not change.
        /// </summary>
        private void setVisualButtonState(string state)
        {
            VisualStateManager.GoToState(this, state, false);
        }

        /// <summary>
        /// The key frame reaches opacity 1.0 at 0.2 seconds within a 0.3 second animation, so the
        /// window fades in from 0 during the first 0.2 seconds and stays at 1 afterwards. The
        /// storyboard is started on Loaded, after the window exists on screen.
        /// </summary>
        private void SetWindowFadeInAnimation()
        {
            var fadeInAnimation = new DoubleAnimationUsingKeyFrames();
            fadeInAnimation.Duration = TimeSpan.FromSeconds(0.3);
            fadeInAnimation.KeyFrames.Add(new EasingDoubleKeyFrame(1.0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.2))));

            var fadeInSB = new Storyboard();
            fadeInSB.Children.Add(fadeInAnimation);
            Storyboard.SetTarget(fadeInAnimation, window);
            Storyboard.SetTargetProperty(fadeInAnimation, new PropertyPath(OpacityProperty));

            window.Loaded += delegate { fadeInSB.Begin(window); };
        }

        /// <summary>
        /// Prefers the action from the args over the ShowHelp property. For example, when both are
        /// set only the args action runs, and when the args are null or have no action the
        /// property's action runs.
        /// </summary>
        private void ShowHelp_Click(object sender, RoutedEventArgs args)
        {
            var showHelp = messageDialogArgs != null && messageDialogArgs.ShowHelp != null ? messageDialogArgs.ShowHelp : ShowHelp;
            if (showHelp != null)
            {
                showHelp();
            }
        }
    }
}
