/*
 * Hosts a caller-supplied view and context in a window with up to three command buttons, a help
 * button, optional header toolbar buttons, a title and bottom content. Show checks and stores the
 * arguments, then displays the window through ShowDialogOverlayAware. The template parts are
 * looked up in OnApplyTemplate, which then runs ApplyContext, so the context is applied only once
 * both the arguments and the template exist; two flags guard this. ApplyContext binds each
 * button's caption, command and visibility to the context and subscribes Close to its CloseDialog
 * event. Button styles are derived from which of the three commands are non-null and which button
 * counts as active.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Ixtera.GARVEREN.Converter;
using System.ComponentModel.Composition;
using System.Windows.Data;
using System.Windows.Input;
using Ixtera.GARVEREN.Behaviors;
using Ixtera.GARVEREN.Controls.Behaviors;
using Ixtera.GARVEREN.DependencyProperties;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Infrastructure;
using System.Windows.Automation;
namespace Ixtera.GARVEREN.Controls.ContentDialog
{
    /// <summary>
    /// Template parts are found by these names in OnApplyTemplate, and the four buttons are cast
    /// straight to Button. With NonShared creation, MEF builds a new instance for each import of
    /// IContentDialog, so one dialog object is not handed to several callers.
    /// </summary>
    [TemplatePart(Name = PART_FirstButton, Type = typeof(Button))]
    [TemplatePart(Name = PART_SecondButton, Type = typeof(Button))]
    [TemplatePart(Name = PART_ThirdButton, Type = typeof(Button))]
    [TemplatePart(Name = PART_HelpButton, Type = typeof(Button))]
    [TemplatePart(Name = PART_Draggable, Type = typeof(UIElement))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IContentDialog))]
    public class ContentDialog : Primitives.WindowBase, IContentDialog
    {
        private const string PART_FirstButton = "PART_FirstButton";

        private const string PART_SecondButton = "PART_SecondButton";

        private const string PART_ThirdButton = "PART_ThirdButton";

        private const string PART_HelpButton = "PART_HelpButton";

        private const string PART_Draggable = "PART_Draggable";

        public static readonly DependencyProperty ActiveButtonProperty;

        public static readonly DependencyProperty BottomContentProperty;

        public static readonly DependencyProperty ButtonMaxWidthProperty;

        public static readonly DependencyProperty ButtonMinWidthProperty;

        public static readonly DependencyProperty DefaultButtonProperty;

        public static readonly DependencyProperty StretchButtonsProperty;

        public static readonly DependencyProperty FirstButtonStyleStateProperty;

        public static readonly DependencyProperty SecondButtonStyleStateProperty;

        public static readonly DependencyProperty ThirdButtonStyleStateProperty;

        public static readonly DependencyProperty BaselineHeightProperty;

        public static readonly DependencyProperty TitleContentProperty;

        public static readonly DependencyProperty BottomContentRowSpanProperty;

        public static readonly DependencyProperty BottomContentRowProperty;

        public static readonly DependencyProperty ToolBarButtonsProperty;

        private readonly List<Button> dialogButtons = new List<Button>();

        private Button bFirst;

        private Button bHelp;

        private Button bSecond;

        private Button bThird;

        /// <summary>
        /// Set at the end of ApplyContext. OnApplyTemplate checks it so that the context is not
        /// applied a second time after Show already applied it.
        /// </summary>
        private bool contextApplied;

        /// <summary>
        /// Stored by Show before the window is displayed. OnApplyTemplate and ApplyContext both
        /// read DialogArgs.DialogContext, so Show must run before the template is applied.
        /// </summary>
        private ContentDialogArgs DialogArgs;

        private UIElement gDraggable;

        /// <summary>
        /// Set by OnApplyTemplate once the button fields are filled. ApplyContext returns early
        /// until then, because it writes to those buttons.
        /// </summary>
        private bool templateApplied;

        public DialogDefaultButton ActiveButton
        {
            get
            {
                return (DialogDefaultButton)GetValue(ActiveButtonProperty);
            }
            set
            {
                SetValue(ActiveButtonProperty, value);
            }
        }

        public double BaselineHeight
        {
            get
            {
                return (double)GetValue(BaselineHeightProperty);
            }
            set
            {
                SetValue(BaselineHeightProperty, value);
            }
        }

        public object BottomContent
        {
            get
            {
                return GetValue(BottomContentProperty);
            }
            set
            {
                SetValue(BottomContentProperty, value);
            }
        }

        /// <summary>
        /// Row where the bottom content starts. It is only set by
        /// BottomContentRowSpanChangedCallback, which keeps the content ending at the default row
        /// 4.
        /// </summary>
        public int BottomContentRow
        {
            get
            {
                return (int)GetValue(BottomContentRowProperty);
            }
            private set
            {
                SetValue(BottomContentRowProperty, value);
            }
        }

        public int BottomContentRowSpan
        {
            get
            {
                return (int)GetValue(BottomContentRowSpanProperty);
            }
            set
            {
                SetValue(BottomContentRowSpanProperty, value);
            }
        }

        public double ButtonMaxWidth
        {
            get
            {
                return (double)GetValue(ButtonMaxWidthProperty);
            }
            set
            {
                SetValue(ButtonMaxWidthProperty, value);
            }
        }

        public double ButtonMinWidth
        {
            get
            {
                return (double)GetValue(ButtonMinWidthProperty);
            }
            set
            {
                SetValue(ButtonMinWidthProperty, value);
            }
        }

        public DialogDefaultButton DefaultButton
        {
            get
            {
                return (DialogDefaultButton)GetValue(DefaultButtonProperty);
            }
            set
            {
                SetValue(DefaultButtonProperty, value);
            }
        }

        public ButtonStyleState FirstButtonStyleState
        {
            get
            {
                return (ButtonStyleState)GetValue(FirstButtonStyleStateProperty);
            }
            set
            {
                SetValue(FirstButtonStyleStateProperty, value);
            }
        }

        public ButtonStyleState SecondButtonStyleState
        {
            get
            {
                return (ButtonStyleState)GetValue(SecondButtonStyleStateProperty);
            }
            set
            {
                SetValue(SecondButtonStyleStateProperty, value);
            }
        }

        public bool StretchButtons
        {
            get
            {
                return (bool)GetValue(StretchButtonsProperty);
            }
            set
            {
                SetValue(StretchButtonsProperty, value);
            }
        }

        public ButtonStyleState ThirdButtonStyleState
        {
            get
            {
                return (ButtonStyleState)GetValue(ThirdButtonStyleStateProperty);
            }
            set
            {
                SetValue(ThirdButtonStyleStateProperty, value);
            }
        }

        public object TitleContent
        {
            get
            {
                return GetValue(TitleContentProperty);
            }
            set
            {
                SetValue(TitleContentProperty, value);
            }
        }

        public IEnumerable<Button> ToolBarButtons
        {
            get
            {
                return (IEnumerable<Button>)GetValue(ToolBarButtonsProperty);
            }
            set
            {
                SetValue(ToolBarButtonsProperty, value);
            }
        }

        /// <summary>
        /// Defaults: buttons are 100 to 400 wide and stretched, there is no active or default
        /// button, and the bottom content sits in row 4 spanning one row. The three style-state
        /// properties and the row span have callbacks that restyle a button or move the bottom row.
        /// </summary>
        static ContentDialog()
        {
            ActiveButtonProperty = DependencyProperty.Register("ActiveButton", typeof(DialogDefaultButton), typeof(ContentDialog), new PropertyMetadata(DialogDefaultButton.Unset));

            BottomContentProperty = DependencyProperty.Register("BottomContent", typeof(object), typeof(ContentDialog), new PropertyMetadata(null));

            ButtonMaxWidthProperty = DependencyProperty.Register("ButtonMaxWidth", typeof(double), typeof(ContentDialog), new PropertyMetadata(400.0d));

            ButtonMinWidthProperty = DependencyProperty.Register("ButtonMinWidth", typeof(double), typeof(ContentDialog), new PropertyMetadata(100.0d));

            DefaultButtonProperty = DependencyProperty.Register("DefaultButton", typeof(DialogDefaultButton), typeof(ContentDialog), new PropertyMetadata(DialogDefaultButton.Unset));

            StretchButtonsProperty = DependencyProperty.Register("StretchButtons", typeof(bool), typeof(ContentDialog), new PropertyMetadata((object)true));

            FirstButtonStyleStateProperty = DependencyProperty.Register("FirstButtonStyleState", typeof(ButtonStyleState), typeof(ContentDialog), new PropertyMetadata(default(ButtonStyleState), OnFirstButtonStatePropertyChanged));

            SecondButtonStyleStateProperty = DependencyProperty.Register("SecondButtonStyleState", typeof(ButtonStyleState), typeof(ContentDialog), new PropertyMetadata(default(ButtonStyleState), OnSecondButtonStatePropertyChanged));

            ThirdButtonStyleStateProperty = DependencyProperty.Register("ThirdButtonStyleState", typeof(ButtonStyleState), typeof(ContentDialog), new PropertyMetadata(default(ButtonStyleState), OnThirdButtonStatePropertyChanged));

            BaselineHeightProperty = DependencyProperty.Register("BaselineHeight", typeof(double), typeof(ContentDialog), new PropertyMetadata(0.0d));

            TitleContentProperty = DependencyProperty.Register("TitleContent", typeof(object), typeof(ContentDialog), new PropertyMetadata(null));

            BottomContentRowSpanProperty = DependencyProperty.Register("BottomContentRowSpan", typeof(int), typeof(ContentDialog), new PropertyMetadata(1, BottomContentRowSpanChangedCallback));

            BottomContentRowProperty = DependencyProperty.Register("BottomContentRow", typeof(int), typeof(ContentDialog), new PropertyMetadata(4));

            ToolBarButtonsProperty = DependencyProperty.Register("ToolBarButtons", typeof(IEnumerable<Button>), typeof(ContentDialog), new PropertyMetadata(null));

            // Makes WPF look up the theme style keyed to ContentDialog, which supplies the
            // template holding the PART_ elements.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ContentDialog), new FrameworkPropertyMetadata(typeof(ContentDialog)));
        }

        public ContentDialog()
        {
            // Dialog_Loaded is added before ContentDialog_Loaded, so on Loaded the stretch
            // decision is made before focus moves to the first button.
            Loaded += Dialog_Loaded;
            // Show replaces this with CenterScreen when the arguments carry no owner.
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Opacity = 1.0;

            this.ResizeMode = ResizeMode.NoResize;

            Loaded += ContentDialog_Loaded;
        }

        /// <summary>
        /// Exposes Window.DragMove through this type; the PART_Draggable handler calls it on left
        /// mouse down. Window.DragMove requires the left button to be pressed, so it belongs in
        /// mouse-down handlers.
        /// </summary>
        public void DragMove()
        {
            base.DragMove();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // FindName returns null for a name the template does not contain, and the cast keeps
            // that null. ConfigureButtons expects all four buttons to be present.
            bFirst = (Button)Template.FindName(PART_FirstButton, this);
            bSecond = (Button)Template.FindName(PART_SecondButton, this);
            bThird = (Button)Template.FindName(PART_ThirdButton, this);
            bHelp = (Button)Template.FindName(PART_HelpButton, this);

            new WindowResizeBehavior().Attach(this);

            // Alt+F4 is routed to the context's third command, so DialogArgs must already be set
            // at this point. The command is read once here, and later changes on the context are
            // not followed.
            new WindowAltF4Behavior() { CancelCommand = DialogArgs.DialogContext.ThirdCommand }.Attach(this);

            dialogButtons.Add(bFirst);
            dialogButtons.Add(bSecond);
            dialogButtons.Add(bThird);

            // Optional part: without it, the window cannot be dragged by that area.
            gDraggable = (UIElement)Template.FindName(PART_Draggable, this);
            if (gDraggable != null)
            {
                gDraggable.MouseLeftButtonDown += (sender, args) => DragMove();
            }

            templateApplied = true;

            // If Show ran before the template existed, its ApplyContext call returned early, so
            // the context is applied here instead.
            if (!contextApplied)
            {
                ApplyContext();
            }
        }

        /// <summary>
        /// Throws for null arguments or a null DialogContext before anything is changed, so the
        /// window never reaches ApplyContext without a context.
        /// </summary>
        public void Show(ContentDialogArgs contentDialogArgs)
        {
            if (contentDialogArgs == null)
            {
                throw new ArgumentNullException("contentDialogArgs");
            }

            if (contentDialogArgs.DialogContext == null)
            {
                throw new ArgumentNullException("contentDialogArgs.DialogContext");
            }

            // Stored before showing, because OnApplyTemplate runs while the window is shown and
            // reads it.
            DialogArgs = contentDialogArgs;

            // Does nothing until the template has been applied; in that case OnApplyTemplate runs
            // it later.
            ApplyContext();

            SnapsToDevicePixels = true;

            // Only a true value is copied, so a false argument leaves AllowsTransparency at
            // whatever it already holds. It is set before showing, as WPF requires.
            if(contentDialogArgs.AllowTransparency)
            {
                AllowsTransparency = contentDialogArgs.AllowTransparency;
            }

            if (contentDialogArgs.Owner != null)
            {
                Owner = contentDialogArgs.Owner;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            // An explicit value wins. Otherwise the dialog appears in the taskbar only when it has
            // no owner; for example, ShowInTaskbar null with Owner set gives false.
            ShowInTaskbar = contentDialogArgs.ShowInTaskbar ?? Owner == null;


            this.ShowDialogOverlayAware();

            // Runs after ShowDialogOverlayAware returns, and only for contexts that implement
            // IClosingAware.
            IClosingAware closingAware = contentDialogArgs.DialogContext as IClosingAware;
            if (closingAware != null)
            {
                closingAware.OnClosing();
            }
        }

        /// <summary>
        /// Maps a span to the starting row so that the bottom content always ends at the default
        /// row 4, using row = 4 - span + 1. For example, span 2 gives row 3 (rows 3 and 4), and
        /// span 4 gives row 1. A span below 1 or above 4 is ignored, and the previous row is kept.
        /// </summary>
        private static void BottomContentRowSpanChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dialog = d as ContentDialog;
            if (dialog == null || e.NewValue == null || (int)e.NewValue < 1)
            {
                return;
            }

            // Read from the metadata rather than from the current BottomContentRow, so repeated
            // span changes are always computed from 4 and not from the last result.
            var defaultBottomContentRow = BottomContentRowProperty.DefaultMetadata.DefaultValue;

            if ((int)e.NewValue > (int)defaultBottomContentRow)
            {
                return;
            }

            dialog.BottomContentRow = (int)defaultBottomContentRow - (int)e.NewValue + 1;
        }

        /// <summary>
        /// Restyles the first template button when its state changes; the next two callbacks do the
        /// same for the second and third buttons.
        /// </summary>
        private static void OnFirstButtonStatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dialog = d as ContentDialog;
            if (dialog == null || e.NewValue == null)
            {
                return;
            }

            dialog.SetButtonStyle(dialog.bFirst, (ButtonStyleState)e.NewValue);
        }

        private static void OnSecondButtonStatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dialog = d as ContentDialog;
            if (dialog == null || e.NewValue == null)
            {
                return;
            }

            dialog.SetButtonStyle(dialog.bSecond, (ButtonStyleState)e.NewValue);
        }

        private static void OnThirdButtonStatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dialog = d as ContentDialog;
            if (dialog == null || e.NewValue == null)
            {
                return;
            }

            dialog.SetButtonStyle(dialog.bThird, (ButtonStyleState)e.NewValue);
        }

        /// <summary>
        /// Pushes the stored arguments into the window. The context becomes the DataContext and
        /// gets this window as Parent, the view becomes Content, and then the title, bottom
        /// content, buttons and toolbar are set up.
        /// </summary>
        private void ApplyContext()
        {
            if (!templateApplied)
            {
                return;
            }

            DialogArgs.DialogContext.Parent = this;
            DataContext = DialogArgs.DialogContext;
            Content = DialogArgs.DialogView;

            // The window background follows the view's own Background only when the view is a
            // Control or Panel with a non-null background; otherwise the background from the style
            // stays.
            var content = Content as Control;
            var panel = Content as Panel;
            if (content?.Background != null || panel?.Background != null)
            {
                var background = new Binding("Background");
                background.Source = Content;
                background.Mode = BindingMode.OneWay;
                SetBinding(BackgroundProperty, background);
            }

            BottomContent = DialogArgs.BottomContent;
            // Assigning the span triggers BottomContentRowSpanChangedCallback, which recomputes
            // BottomContentRow.
            BottomContentRowSpan = DialogArgs.BottomContentRowSpan;
            BaselineHeight = DialogArgs.BaselineHeight;

            // A string title becomes an upper-cased TextBlock for the header and also sets
            // Window.Title. Any other object is shown as is, and Window.Title is left unchanged.
            if (DialogArgs.Title is string)
            {
                TitleContent = GetTitleTextBlock();

                Title = DialogArgs.Title.ToString();
            }
            else
            {
                TitleContent = DialogArgs.Title;
            }

            ConfigureButtons();

            SetToolBarButtons();

            // SetCurrentValue keeps any binding or style setter on these properties. Button
            // styling reads DialogArgs.ActiveButton directly, so ConfigureButtons does not depend
            // on this order.
            SetCurrentValue(ActiveButtonProperty, DialogArgs.ActiveButton);

            SetCurrentValue(DefaultButtonProperty, DialogArgs.DefaultButton);

            // The context closes the dialog by raising CloseDialog. The handler is added each time
            // ApplyContext runs.
            DialogArgs.DialogContext.CloseDialog += DialogContext_CloseDialogEvent;

            contextApplied = true;
        }

        /// <summary>
        /// Buttons stretch only when there is no bottom content and the window is at most 402 wide.
        /// It is called on Loaded, so ActualWidth is already measured; for example, a width of 420
        /// gives false, and 402 with no bottom content gives true.
        /// </summary>
        private void CalculateButtonBehavior()
        {
            bool noBottomContent = BottomContent == null;

            SetCurrentValue(StretchButtonsProperty, noBottomContent && ActualWidth <= 400 + 2);
        }

        /// <summary>
        /// Each command button takes its caption, command and visibility from the context through
        /// bindings. Setting a command on the context to or from null therefore shows or hides the
        /// button, and the IsVisibleChanged handler then recomputes all three styles. The help
        /// button only receives a visibility binding on ShowHelpCommand.
        /// </summary>
        private void ConfigureButtons()
        {
            bFirst.SetBinding(ContentControl.ContentProperty, GetBinding(() => DialogArgs.DialogContext.FirstButtonCaption, DialogArgs.DialogContext));
            bFirst.SetBinding(ButtonBase.CommandProperty, GetBinding(() => DialogArgs.DialogContext.FirstCommand, DialogArgs.DialogContext));
            bFirst.SetBinding(VisibilityProperty, GetNullToVisibilityConverterBinding(() => DialogArgs.DialogContext.FirstCommand));
            bFirst.IsVisibleChanged += (sender, args) => SetButtonStyles();

            bSecond.SetBinding(ContentControl.ContentProperty, GetBinding(() => DialogArgs.DialogContext.SecondButtonCaption, DialogArgs.DialogContext));
            bSecond.SetBinding(ButtonBase.CommandProperty, GetBinding(() => DialogArgs.DialogContext.SecondCommand, DialogArgs.DialogContext));
            bSecond.SetBinding(VisibilityProperty, GetNullToVisibilityConverterBinding(() => DialogArgs.DialogContext.SecondCommand));
            bSecond.IsVisibleChanged += (sender, args) => SetButtonStyles();

            bThird.SetBinding(ContentControl.ContentProperty, GetBinding(() => DialogArgs.DialogContext.ThirdButtonCaption, DialogArgs.DialogContext));
            bThird.SetBinding(ButtonBase.CommandProperty, GetBinding(() => DialogArgs.DialogContext.ThirdCommand, DialogArgs.DialogContext));
            bThird.SetBinding(VisibilityProperty, GetNullToVisibilityConverterBinding(() => DialogArgs.DialogContext.ThirdCommand));
            bThird.IsVisibleChanged += (sender, args) => SetButtonStyles();

            bHelp.SetBinding(VisibilityProperty, GetNullToVisibilityConverterBinding(() => DialogArgs.DialogContext.ShowHelpCommand));

            SetButtonStyles();
        }

        private void ContentDialog_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(bFirst);
        }

        private void Dialog_Loaded(object sender, RoutedEventArgs e)
        {
            CalculateButtonBehavior();
        }

        private void DialogContext_CloseDialogEvent(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Turns a property expression into a binding path through GetPropertyName and sets the
        /// source to the given object, or to this window when none is given. Only the name is used,
        /// so the path is resolved against the source and the expression itself is never evaluated.
        /// </summary>
        private Binding GetBinding<T>(System.Linq.Expressions.Expression<Func<T>> expression, object source = null)
        {
            string name = expression.GetPropertyName();

            var binding = source != null ? new Binding(name) { Source = source } : new Binding(name) { Source = this };

            return binding;
        }

        /// <summary>
        /// Null maps to Collapsed and non-null to Visible. FallbackValue also collapses the button
        /// when the path cannot be resolved on the context.
        /// </summary>
        private Binding GetNullToVisibilityConverterBinding<T>(System.Linq.Expressions.Expression<Func<T>> expression)
        {
            Binding binding = GetBinding(expression, DialogArgs.DialogContext);
            binding.Converter = new IsNullToVisibilityConverter { Null = Visibility.Collapsed, NotNull = Visibility.Visible };
            binding.FallbackValue = Visibility.Collapsed;

            return binding;
        }

        /// <summary>
        /// Builds the header text, upper-cased by the current culture's rules, at size 12 on a 16
        /// line height with the base font resource. Pixel snapping is turned off both on the
        /// element and through the TextBlockProperties attachment.
        /// </summary>
        private TextBlock GetTitleTextBlock()
        {
            var textBlock = new TextBlock();
            if (DialogArgs.Title != null)
            {
                textBlock.Text = DialogArgs.Title.ToString().ToUpper();
            }
            
            textBlock.LineHeight = 16.0;
            textBlock.FontSize = 12.0;
            // TryFindResource returns null when the key is not found, and the as cast also yields
            // null for a value that is not a FontFamily.
            textBlock.FontFamily = TryFindResource("GARVEREN_Font_Base_Arial") as System.Windows.Media.FontFamily;
            textBlock.SnapsToDevicePixels = false;
            textBlock.SetValue(TextAttachments.TextBlockPropertiesProperty, TextBlockProperties.IgnorePixelSnap);

            return textBlock;
        }

        /// <summary>
        /// Builds one header button from a definition by copying its command, parameter, tooltip
        /// and content. The automation id is set only when Id has a value, using its ToString form;
        /// the tab stop and the given index place the button in keyboard order.
        /// </summary>
        private Button GetToolBarButton(ToolBarButtonDefinition def, int tabIndex)
        {
            Button b = new Button();
            
            if (def.Id.HasValue)
            {
                b.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, def.Id.ToString());
            }

            b.Style = (Style)this.TryFindResource("GARVEREN_Dialog_Button_Header");
            b.Command = def.Command;
            b.CommandParameter = def.CommandParameter;
            b.ToolTip = def.Tooltip;
            b.Content = def.Content;
            KeyboardNavigation.SetIsTabStop(b, true);
            b.IsTabStop = true;
            b.Focusable = true;
            KeyboardNavigation.SetTabIndex(b, tabIndex);

            return b;
        }

        /// <summary>
        /// Every Primary state gets the primary style and every Secondary state the secondary one;
        /// the Start, Center and End variants pick the same style here. A state that matches no
        /// case leaves the style as it was, and a key that is not found sets Style to null.
        /// </summary>
        private void SetButtonStyle(Button b, ButtonStyleState state)
        {
            switch (state)
            {
                case ButtonStyleState.PrimarySingle:
                    b.Style = TryFindResource("GARVEREN_Button_Primary") as Style;
                    break;
                case ButtonStyleState.PrimaryStart:
                    b.Style = TryFindResource("GARVEREN_Button_Primary") as Style;
                    break;
                case ButtonStyleState.PrimaryCenter:
                    b.Style = TryFindResource("GARVEREN_Button_Primary") as Style;
                    break;
                case ButtonStyleState.PrimaryEnd:
                    b.Style = TryFindResource("GARVEREN_Button_Primary") as Style;
                    break;
                case ButtonStyleState.SecondarySingle:
                    b.Style = TryFindResource("GARVEREN_Button_Secondary") as Style;
                    break;
                case ButtonStyleState.SecondaryStart:
                    b.Style = TryFindResource("GARVEREN_Button_Secondary") as Style;
                    break;
                case ButtonStyleState.SecondaryCenter:
                    b.Style = TryFindResource("GARVEREN_Button_Secondary") as Style;
                    break;
                case ButtonStyleState.SecondaryEnd:
                    b.Style = TryFindResource("GARVEREN_Button_Secondary") as Style;
                    break;
            }
        }

        /// <summary>
        /// Visibility is inferred from which commands are non-null, matching the null-to-visibility
        /// bindings. Each button first gets a Secondary Start, Center, End or Single position
        /// relative to the others. A right shift by four bits then turns that value into another
        /// ButtonStyleState value for the button counted as active; this mapping rests on that
        /// enum's numbering.
        /// </summary>
        private void SetButtonStyles()
        {
            bool isFirstButtonVisible = DialogArgs.DialogContext.FirstCommand != null;
            bool isSecondButtonVisible = DialogArgs.DialogContext.SecondCommand != null;
            bool isThirdButtonVisible = DialogArgs.DialogContext.ThirdCommand != null;

            int p = 0;
            if (isSecondButtonVisible || isThirdButtonVisible)
            {
                p = (int)ButtonStyleState.SecondaryStart;
            }
            else
            {
                p = (int)ButtonStyleState.SecondarySingle;
            }
            // The first button is shifted when ActiveButton is Unset, while the second and third
            // are shifted only when they are named as active.
            if (DialogArgs.ActiveButton == DialogDefaultButton.Unset)
            {
                p >>= 4;
            }
            SetCurrentValue(FirstButtonStyleStateProperty, (ButtonStyleState)p);

            int p1 = 0;
            // These four conditions are exclusive and together cover every case, so exactly one of
            // them assigns p1. For example, with the first and third commands set and the second
            // null, the second button gets SecondaryCenter, even though it is collapsed.
            if (isFirstButtonVisible && isThirdButtonVisible)
            {
                p1 = (int)ButtonStyleState.SecondaryCenter;
            }
            if (!isFirstButtonVisible && isThirdButtonVisible)
            {
                p1 = (int)ButtonStyleState.SecondaryStart;
            }
            if (isFirstButtonVisible && !isThirdButtonVisible)
            {
                p1 = (int)ButtonStyleState.SecondaryEnd;
            }
            if (!isFirstButtonVisible && !isThirdButtonVisible)
            {
                p1 = (int)ButtonStyleState.SecondarySingle;
            }
            if (DialogArgs.ActiveButton == DialogDefaultButton.Second)
            {
                p1 >>= 4;
            }
            SetCurrentValue(SecondButtonStyleStateProperty, (ButtonStyleState)p1);

            // In the same example, the third button gets SecondaryEnd and the first
            // SecondaryStart, and with ActiveButton Unset only the first is shifted.
            int p2 = 0;
            if (isFirstButtonVisible || isSecondButtonVisible)
            {
                p2 = (int)ButtonStyleState.SecondaryEnd;
            }
            else
            {
                p2 = (int)ButtonStyleState.SecondarySingle;
            }
            if (DialogArgs.ActiveButton == DialogDefaultButton.Third)
            {
                p2 >>= 4;
            }
            SetCurrentValue(ThirdButtonStyleStateProperty, (ButtonStyleState)p2);
        }

        /// <summary>
        /// A null definitions list leaves ToolBarButtons as it was. Tab indexes start at 4 and rise
        /// by one per definition; for example, three definitions get 4, 5 and 6.
        /// </summary>
        private void SetToolBarButtons()
        {
            if(DialogArgs.ToolBarButtonDefinitions == null)
            {
                return;
            }

            List<Button> btns = new List<Button>();
            int tabindex = 4;
            foreach (ToolBarButtonDefinition tdef in DialogArgs.ToolBarButtonDefinitions)
            {
                btns.Add(GetToolBarButton(tdef, tabindex++));
            }
            // SetCurrentValue keeps any binding on ToolBarButtons in place while giving it the new
            // list.
            SetCurrentValue(ToolBarButtonsProperty, btns);
        }
    }
}
