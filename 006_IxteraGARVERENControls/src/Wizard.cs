/*
 * A WPF control that shows a collection of pages one at a time, moves between them through the
 * PART_WizardPageSelector part of its template, and exposes Back, Next and Cancel commands and
 * captions for its buttons. When the current page has its own command, the wizard first runs it as
 * a task on the UI synchronization context and only then moves. In synchronous mode the move
 * follows from the task's result. In asynchronous mode, chosen when the DataContext implements
 * IWizardNavigation, the move waits for an Allow or Reject state from that object. The pending
 * task and action fields are the shared state that disables the buttons while a step is under way.
 * Handlers on the page collection and on the current page keep the captions and the enabled states
 * current.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Threading.Tasks;
using System.Runtime.ExceptionServices;
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Controls.Resources;
using Ixtera.SAINT.Wizard;
using Ixtera.SAINT.Wizard.Controls;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Represents a wizard control to perform step by step operation.
    /// </summary>
    [ContentProperty("Pages")]
    public class Wizard : Control
    {
        /// <summary>
        /// Selects how a finished page command leads to navigation. It is reset to synchronous on
        /// every DataContext change and set to asynchronous only when the DataContext is an
        /// IWizardNavigation.
        /// </summary>
        internal static readonly DependencyProperty ProgressModeProperty = DependencyProperty.Register("ProgressMode",
                                                                                                        typeof(WizardProgressMode),
                                                                                                        typeof(Wizard),
                                                                                                        new PropertyMetadata(WizardProgressMode.SynchronousProgress));
        /// <summary>
        /// Default captions are the resource strings upper-cased once, when the type is
        /// initialized; every change is forwarded to WizardPropertyChangedEvent listeners.
        /// </summary>
        public static readonly DependencyProperty CancelCaptionProperty = DependencyProperty.Register("CancelCaption", typeof(string), typeof(Wizard), new PropertyMetadata(Controls.Resources.Resources.Wizard_Button_Cancel.ToUpper(), CancelCaptionPropertyChangedCallback));
        /// <summary>
        /// Besides the change callback, a coerce callback may replace any value set here with the
        /// last page's caption or an OK text.
        /// </summary>
        public static readonly DependencyProperty NextCaptionProperty = DependencyProperty.Register("NextCaption", typeof(string), typeof(Wizard), new PropertyMetadata(Controls.Resources.Resources.Wizard_Button_Next.ToUpper(), NextCaptionPropertyChangedCallback, CoerceNextCaptionValueCallback));
        public static readonly DependencyProperty BackCaptionProperty = DependencyProperty.Register("BackCaption", typeof(string), typeof(Wizard), new PropertyMetadata(Controls.Resources.Resources.Wizard_Button_Back.ToUpper(), BackCaptionPropertyChangedCallback));
        /// <summary>
        /// The three command properties are filled by the constructor, and their setters are
        /// private, so bindings see one command instance per wizard.
        /// </summary>
        public static readonly DependencyProperty BackCommandProperty = DependencyProperty.Register("BackCommand", typeof(DelegateCommand), typeof(Wizard), new PropertyMetadata(null));
        public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register("CancelCommand", typeof(DelegateCommand), typeof(Wizard), new PropertyMetadata(null));
        public static readonly DependencyProperty NextCommandProperty = DependencyProperty.Register("NextCommand", typeof(DelegateCommand), typeof(Wizard), new PropertyMetadata(null));
        /// <summary>
        /// Null until OnApplyTemplate runs; the can-execute checks treat a null selector as "cannot
        /// move".
        /// </summary>
        internal static readonly DependencyProperty WizardPageSelectorProperty = DependencyProperty.Register("WizardPageSelector", typeof(WizardPageSelector), typeof(Wizard), new PropertyMetadata(null));
        /// <summary>
        /// Replacing the collection moves the collection-changed and per-page can-execute
        /// subscriptions from the old collection to the new one.
        /// </summary>
        public static readonly DependencyProperty PagesProperty = DependencyProperty.Register("Pages", typeof(ObservableCollection<WizardPage>), typeof(Wizard), new PropertyMetadata(null, PagesPropertyChangedCallback));
        public static readonly DependencyProperty SelectedPageIndexProperty = DependencyProperty.Register("SelectedPageIndex", typeof(int), typeof(Wizard), new PropertyMetadata(-1));
        /// <summary>
        /// The change callback moves the caption-change subscription to the new page and raises
        /// CurrentWizardPageChangedEvent.
        /// </summary>
        internal static readonly DependencyProperty CurrentPageProperty = DependencyProperty.Register("CurrentPage", typeof(WizardPage), typeof(Wizard), new PropertyMetadata(null, OnCurrentPagePropertyChanged));
        public static readonly DependencyProperty ProgressIndicatorVisibilityProperty = DependencyProperty.Register("ProgressIndicatorVisibility", typeof(Visibility), typeof(Wizard), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// A non-null task means a page command is running; a non-null action means a move is
        /// waiting to be applied. In synchronous mode the continuation clears both, while in
        /// asynchronous mode the action stays set until an Allow or Reject state arrives. While any
        /// of the six is set, Back and Next are disabled; Cancel is disabled only by its own pair.
        /// </summary>
        private Action pendingBackAction;
        private Task<bool> pendingBackTask;
        private Action pendingCancelAction;
        private Task<bool> pendingCancelTask;
        private Action pendingNextAction;
        private Task<bool> pendingNextTask;

        /// <summary>
        /// Cached so that the same delegate instance is used for += and -=. A lambda that captures
        /// the wizard would otherwise be a new instance on each call and could not be removed.
        /// </summary>
        private NotifyCollectionChangedEventHandler pageCollectionChangedHandler;
        private CanExecuteChangedEventHandler backCanExecuteChangedHandler;
        private CanExecuteChangedEventHandler cancelCanExecuteChangedHandler;
        private CanExecuteChangedEventHandler nextCanExecuteChangedHandler;

        static Wizard()
        {
            // Makes the control look up the theme style keyed by the Wizard type instead of the
            // Control style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Wizard),
                                                     new FrameworkPropertyMetadata(typeof(Wizard)));
        }

        public Wizard()
        {
            // Assigning the collection runs PagesPropertyChangedCallback, which subscribes to it
            // before any page is added.
            Pages = new ObservableCollection<WizardPage>();
            CurrentPage = null;
            // Switches to asynchronous mode right away if the DataContext seen at construction is
            // already an IWizardNavigation.
            AttachToWizardNavigationHandler(DataContext as IWizardNavigation);

            DataContextChanged += OnDataContextChanged;
            CurrentWizardPageChangedEvent += OnCurrentWizardPageChangedEvent;

            // Each button runs a Progress/Execute method, and its enabled state is computed by the
            // matching CanExecute method.
            NextCommand = new DelegateCommand(ProgressNext, CanExecuteNextCommand);
            BackCommand = new DelegateCommand(ProgressBack, CanExecuteBackCommand);
            CancelCommand = new DelegateCommand(ExecuteCancel, CanExecuteCancelCommand);
        }

        /// <summary>
        /// Raised only when CurrentPage changes to a non-null page; the wizard itself listens to
        /// refresh captions and commands.
        /// </summary>
        internal event EventHandler CurrentWizardPageChangedEvent;
        /// <summary>
        /// Carries caption changes of the wizard to listeners, with the type of caption and its new
        /// value.
        /// </summary>
        internal event EventHandler<WizardPropertyEventArgs> WizardPropertyChangedEvent;

        /// <summary>
        /// Gets the button caption for back button in wizard.
        /// </summary>
        public string BackCaption
        {
            get { return (string)GetValue(BackCaptionProperty); }
            private set
            {
                SetValue(BackCaptionProperty, value);
            }
        }

        /// <summary>
        /// Gets the BackCommand
        /// </summary>
        public DelegateCommand BackCommand
        {
            get { return (DelegateCommand)GetValue(BackCommandProperty); }
            private set
            {
                SetValue(BackCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets the caption of the Cancel button.
        /// </summary>
        public string CancelCaption
        {
            get { return (string)GetValue(CancelCaptionProperty); }
            private set
            {
                SetValue(CancelCaptionProperty, value);
            }
        }

        /// <summary>
        /// Gets the CancelCommand
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get { return (DelegateCommand)GetValue(CancelCommandProperty); }
            private set
            {
                SetValue(CancelCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets the currently shown WizardPage.
        /// </summary>
        public WizardPage CurrentPage
        {
            get { return (WizardPage)GetValue(CurrentPageProperty); }
            // Setting this runs OnCurrentPagePropertyChanged, which updates captions and command
            // states for the new page.
            internal set
            {
                SetValue(CurrentPageProperty, value);
            }
        }

        /// <summary>
        /// Gets the NextCaption
        /// </summary>
        public string NextCaption
        {
            get { return (string)GetValue(NextCaptionProperty); }
            private set
            {
                SetValue(NextCaptionProperty, value);
            }
        }

        /// <summary>
        /// Gets the NextCommand
        /// </summary>
        public DelegateCommand NextCommand
        {
            get { return (DelegateCommand)GetValue(NextCommandProperty); }
            private set
            {
                SetValue(NextCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets a non-empty collection of wizard pages that will be displayed to the user.
        /// </summary>
        public ObservableCollection<WizardPage> Pages
        {
            // No emptiness check is made here; an empty or null collection simply leaves
            // CurrentPage without pages to move to.
            get { return (ObservableCollection<WizardPage>)GetValue(PagesProperty); }
            set { SetValue(PagesProperty, value); }
        }

        /// <summary>
        /// Gets the visibility of the progress indicator.
        /// </summary>
        public Visibility ProgressIndicatorVisibility
        {
            get { return (Visibility)GetValue(ProgressIndicatorVisibilityProperty); }
            set { SetValue(ProgressIndicatorVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets the selected page index.
        /// </summary>
        public int SelectedPageIndex
        {
            get { return (int)GetValue(SelectedPageIndexProperty); }
            private set
            {
                SetValue(SelectedPageIndexProperty, value);
            }
        }

        /// <summary>
        /// Read inside task continuations and navigation-state callbacks to decide who triggers the
        /// pending action.
        /// </summary>
        internal WizardProgressMode ProgressMode
        {
            get { return (WizardProgressMode)GetValue(ProgressModeProperty); }
            set
            {
                SetValue(ProgressModeProperty, value);
            }
        }

        public WizardPageSelector WizardPageSelector
        {
            get { return (WizardPageSelector)GetValue(WizardPageSelectorProperty); }
            private set
            {
                SetValue(WizardPageSelectorProperty, value);
            }
        }

        private ICommand CurrentWizardPageBackCommand
        {
            get
            {
                // Read through the Dispatcher so the dependency property is accessed on the
                // control's thread; on that thread the delegate runs inline. The task body reads
                // this again when it runs, so it reflects the page current at that moment.
                return Dispatcher.Invoke(() => CurrentPage == null ? null : CurrentPage.BackCommand);
            }
        }

        private ICommand CurrentWizardPageCancelCommand
        {
            get
            {
                return Dispatcher.Invoke(() => CurrentPage == null ? null : CurrentPage.CancelCommand);
            }
        }

        private ICommand CurrentWizardPageNextCommand
        {
            get
            {
                return Dispatcher.Invoke(() => CurrentPage == null ? null : CurrentPage.NextCommand);
            }
        }

        public override void OnApplyTemplate()
        {
            // The template must contain a WizardPageSelector named PART_WizardPageSelector; a
            // missing part leaves the selector null and the event subscription below fails.
            base.OnApplyTemplate();

            WizardPageSelector = (WizardPageSelector)Template.FindName("PART_WizardPageSelector", this);
            // First and last item checks in the can-execute methods depend on the selection, so
            // every selection change re-queries all three commands.
            WizardPageSelector.SelectionChanged += (sender, args) => UpdateProgressCanExecute();
        }

        private static void BackCaptionPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // The caption change callbacks only forward the new value; the captions themselves are
            // chosen in SetButtonCaption.
            var wizard = dependencyObject as Wizard;
            if (wizard != null)
            {
                InvokeWizardPropertyChangedEvent(wizard, WizardPropertyEventArgs.PropertyType.BackButtonCaption, dependencyPropertyChangedEventArgs.NewValue);
            }
        }

        private static void CancelCaptionPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var wizard = dependencyObject as Wizard;
            if (wizard != null)
            {
                InvokeWizardPropertyChangedEvent(wizard, WizardPropertyEventArgs.PropertyType.CancelButtonCaption, dependencyPropertyChangedEventArgs.NewValue);
            }
        }

        private static object CoerceNextCaptionValueCallback(DependencyObject dependencyObject, object baseValue)
        {
            // On the last page the Next button caption becomes the page's own NextButtonCaption,
            // or the upper-cased OK resource when that is empty, whatever value was set. For
            // example, on the last page with an empty page caption, setting "NEXT" ends as the OK
            // text. Coercion runs when the value is set.
            if (dependencyObject is Wizard wizard && wizard.WizardPageSelector != null && Equals(wizard.WizardPageSelector.LastItem, wizard.CurrentPage))
            {
                return string.IsNullOrEmpty(wizard.CurrentPage.NextButtonCaption) ? Controls.Resources.Resources.Wizard_Button_Ok.ToUpper() : wizard.CurrentPage.NextButtonCaption;
            }

            return baseValue;
        }

        private static void InvokeWizardPropertyChangedEvent(Wizard wizard, WizardPropertyEventArgs.PropertyType propertyType, object value)
        {
            // With no listener attached nothing happens; each listener gets the wizard as sender.
            wizard?.WizardPropertyChangedEvent?.Invoke(wizard, new WizardPropertyEventArgs(propertyType, value));
        }

        private static void NextCaptionPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var wizard = dependencyObject as Wizard;
            if (wizard != null)
            {
                InvokeWizardPropertyChangedEvent(wizard, WizardPropertyEventArgs.PropertyType.NextButtonCaption, dependencyPropertyChangedEventArgs.NewValue);
            }
        }

        private static void OnCurrentPagePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var wizard = obj as Wizard;
            if (wizard != null)
            {
                // Unsubscribing from the old page first keeps caption changes of pages that are no
                // longer shown from reaching the wizard.
                var oldWizardPage = args.OldValue as WizardPage;
                if (oldWizardPage != null)
                {
                    oldWizardPage.WizardPagePropertyChangedEvent -= wizard.OnWizardPagePropertyValueChanged;
                }

                var newWizardPage = args.NewValue as WizardPage;
                if (newWizardPage != null)
                {
                    newWizardPage.WizardPagePropertyChangedEvent += wizard.OnWizardPagePropertyValueChanged;

                    // Copied to a local before the null check so a listener removed in between
                    // cannot cause a null call.
                    var currentWizardPageChangedEvent = wizard.CurrentWizardPageChangedEvent;

                    if (currentWizardPageChangedEvent != null)
                    {
                        currentWizardPageChangedEvent(wizard, new EventArgs());
                    }
                }
            }
        }

        private static NotifyCollectionChangedEventHandler OnWizardPageCollectionCollectionChanged(Wizard wizard)
        {
            // Creates the handler on first use and caches it on the wizard. Added pages get the
            // can-execute subscriptions and removed pages lose them, which covers Add, Remove and
            // Replace through NewItems and OldItems.
            return wizard.pageCollectionChangedHandler ?? (wizard.pageCollectionChangedHandler = (sender, args) =>
            {
                var newPages = args.NewItems;
                if (newPages != null)
                {
                    wizard.AttachToWizardPagesCanExectueChangedEvents(newPages);
                }

                var oldPages = args.OldItems;
                if (oldPages != null)
                {
                    wizard.DetachFromWizardPagesCanExectueChangedEvents(oldPages);
                }
            });
        }

        private static void PagesPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var wizard = dependencyObject as Wizard;
            // Detach from the old collection runs before attach to the new one, so a page in both
            // ends up subscribed once.
            var newPages = dependencyPropertyChangedEventArgs.NewValue as ObservableCollection<WizardPage>;
            if (wizard != null)
            {
                var oldPages = dependencyPropertyChangedEventArgs.OldValue as
                               ObservableCollection<WizardPage>;
                if (oldPages != null)
                {
                    oldPages.CollectionChanged -= OnWizardPageCollectionCollectionChanged(wizard);
                    wizard.DetachFromWizardPagesCanExectueChangedEvents(oldPages);
                }

                if (newPages != null)
                {
                    newPages.CollectionChanged += OnWizardPageCollectionCollectionChanged(wizard);
                    wizard.AttachToWizardPagesCanExectueChangedEvents(newPages);
                }
            }
        }

        private static CanExecuteChangedEventHandler RaiseWizardPageBackCommandCanExecuteChanged(Wizard wizard)
        {
            // Only the selected page's change re-queries the wizard's Back command; reports from
            // other pages are ignored. The delegate is cached so Detach can remove it.
            return wizard.backCanExecuteChangedHandler ?? (wizard.backCanExecuteChangedHandler = affectedPage =>
            {
                if (affectedPage.IsSelected)
                {
                    wizard.BackCommand.RaiseCanExecuteChanged();
                }
            });
        }

        private static CanExecuteChangedEventHandler RaiseWizardPageCancelCommandCanExecuteChanged(Wizard wizard)
        {
            return wizard.cancelCanExecuteChangedHandler ?? (wizard.cancelCanExecuteChangedHandler = affectedPage =>
            {
                if (affectedPage.IsSelected)
                {
                    wizard.CancelCommand.RaiseCanExecuteChanged();
                }
            });
        }

        private static CanExecuteChangedEventHandler RaiseWizardPageNextCommandCanExecuteChanged(Wizard wizard)
        {
            return wizard.nextCanExecuteChangedHandler ?? (wizard.nextCanExecuteChangedHandler = affectedPage =>
            {
                if (affectedPage.IsSelected)
                {
                    wizard.NextCommand.RaiseCanExecuteChanged();
                }
            });
        }

        /// <summary>
        /// A null argument leaves the mode untouched, so the caller must reset the mode itself when
        /// navigation goes away.
        /// </summary>
        private void AttachToWizardNavigationHandler(IWizardNavigation wizardNavigation)
        {
            if (wizardNavigation != null)
            {
                wizardNavigation.NavigationStateChanged += OnWizardNavigationStateChanged;
                ProgressMode = WizardProgressMode.AsynchronousProgress;
            }
        }

        private void AttachToWizardPagesCanExectueChangedEvents(System.Collections.IEnumerable wizardPages)
        {
            // Subscribes through the cached delegates so
            // DetachFromWizardPagesCanExectueChangedEvents can remove exactly these.
            foreach (WizardPage wizardPage in wizardPages)
            {
                wizardPage.CanExecuteNextCommandChanged += RaiseWizardPageNextCommandCanExecuteChanged(this);
                wizardPage.CanExecuteBackCommandChanged += RaiseWizardPageBackCommandCanExecuteChanged(this);
                wizardPage.CanExecuteCancelCommandChanged += RaiseWizardPageCancelCommandCanExecuteChanged(this);
            }
        }

        private bool CanExecuteBackCommand()
        {
            // Any pending step, including a cancel, blocks Back so two moves cannot overlap.
            if (pendingNextTask != null ||
                pendingNextAction != null ||
                pendingBackTask != null ||
                pendingBackAction != null ||
                pendingCancelTask != null ||
                pendingCancelAction != null)
            {
                return false;
            }
            // Back needs a page, a selector and a position after the first item; a page without a
            // back command allows it, otherwise its CanExecute decides. On the first page the
            // result is false whatever the page command says.
            return CurrentPage != null &&
                   WizardPageSelector != null &&
                   !Equals(WizardPageSelector.FirstItem, CurrentPage) &&
                   (CurrentPage.BackCommand == null || CurrentPage.BackCommand.CanExecute(null));
        }

        private bool CanExecuteCancelCommand()
        {
            // Only a pending cancel blocks Cancel, so a cancel can start while a Back or Next step
            // is still pending.
            if (pendingCancelTask != null || pendingCancelAction != null)
            {
                return false;
            }
            // Unlike Back and Next, Cancel is disabled when the page has no cancel command.
            return CurrentPage != null &&
                   CurrentPage.CancelCommand != null &&
                   CurrentPage.CancelCommand.CanExecute(null);
        }

        private bool CanExecuteNextCommand()
        {
            if (pendingNextTask != null ||
                pendingNextAction != null ||
                pendingBackTask != null ||
                pendingBackAction != null ||
                pendingCancelTask != null ||
                pendingCancelAction != null)
            {
                return false;
            }
            // A page's own next command decides alone, even on the last page; in that case
            // ProgressNext runs it and then calls the selector's Next.
            if (CurrentPage != null && CurrentPage.NextCommand != null)
            {
                return CurrentPage.NextCommand.CanExecute(null);
            }

            // Without a page command, Next is allowed on every page but the last item of the
            // selector.
            return CurrentPage != null && WizardPageSelector != null && !Equals(WizardPageSelector.LastItem, CurrentPage);
        }

        private void DetachFromWizardPagesCanExectueChangedEvents(System.Collections.IEnumerable wizardPages)
        {
            foreach (WizardPage wizardPage in wizardPages)
            {
                // Removal works only because the cached delegates are the same instances that were
                // added.
                wizardPage.CanExecuteNextCommandChanged -= RaiseWizardPageNextCommandCanExecuteChanged(this);
                wizardPage.CanExecuteBackCommandChanged -= RaiseWizardPageBackCommandCanExecuteChanged(this);
                wizardPage.CanExecuteCancelCommandChanged -= RaiseWizardPageCancelCommandCanExecuteChanged(this);
            }
        }

        private void ExecuteBackCommand()
        {
            // The selector performs the move; the refresh then re-evaluates all buttons for the
            // new position.
            WizardPageSelector.Back();            
            UpdateProgressCanExecute();
        }

        private void ExecuteCancel()
        {
            // The task is created cold so the continuation and the disabled state are in place
            // before the page command runs. TryExternalCommandExecution accepts a null command and
            // reports success.
            pendingCancelTask = new Task<bool>(() => TryExternalCommandExecution(CurrentWizardPageCancelCommand));
            // The approved action does nothing by itself; the cancelling work is whatever the
            // page's cancel command did. Approval only ends the pending state.
            pendingCancelAction = () => { };

            // Runs on the UI synchronization context, so the pending fields are only changed on
            // that thread.
            pendingCancelTask.ContinueWith(task =>
            {
                // In synchronous mode a true result runs the action, and the action is cleared
                // either way. In asynchronous mode the result is not consulted, and the action
                // waits for AllowCancel or RejectCancel.
                if (ProgressMode == WizardProgressMode.SynchronousProgress)
                {
                    // The Exception check comes before Result, so a faulted task is treated as not
                    // approved instead of Result throwing.
                    if (task.Exception == null && task.Result)
                    {
                        pendingCancelAction.Invoke();
                    }
                    pendingCancelAction = null;
                }
                // Cleared in both modes once the command has finished, whatever its outcome.
                pendingCancelTask = null;
                UpdateProgressCanExecute();
                // A fault is rethrown only after the state has been cleaned up, so the buttons do
                // not stay disabled.
                ReportPageCommandFault(task);
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Raised before Start so the button is already disabled while the command runs.
            UpdateProgressCanExecute();
            // FromCurrentSynchronizationContext needs a current context, which holds on the WPF UI
            // thread; the task body then runs on that thread.
            pendingCancelTask.Start(TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void ExecuteNextCommand()
        {            
            WizardPageSelector.Next();
            UpdateProgressCanExecute();
        }

        private void OnCurrentWizardPageChangedEvent(object sender, EventArgs eventArgs)
        {
            // For each button the page's caption wins and the upper-cased resource text is the
            // fallback. For example, a page BackButtonCaption of "Previous" gives that text, while
            // a null one gives the resource text. Setting NextCaption also goes through the
            // last-page coercion.
            if (CurrentPage != null)
            {
                SetButtonCaption(Controls.Resources.Resources.Wizard_Button_Back.ToUpper(),
                                 CurrentPage.BackButtonCaption,
                                 SetCaptionOfBackButton);
                SetButtonCaption(Controls.Resources.Resources.Wizard_Button_Next.ToUpper(),
                                 CurrentPage.NextButtonCaption,
                                 SetCaptionOfNextButton);
                SetButtonCaption(Controls.Resources.Resources.Wizard_Button_Cancel.ToUpper(),
                                 CurrentPage.CancelButtonCaption,
                                 SetCaptionOfCancelButton);
            }

            // Runs even when CurrentPage is null so the buttons reflect the empty state.
            UpdateProgressCanExecute();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Reset first, so a DataContext that is not an IWizardNavigation leaves the wizard
            // synchronous.
            ProgressMode = WizardProgressMode.SynchronousProgress;
            var oldWizardNavigation = e.OldValue as IWizardNavigation;
            if (oldWizardNavigation != null)
            {
                // Unsubscribing keeps the previous DataContext from approving or rejecting moves
                // of this wizard.
                oldWizardNavigation.NavigationStateChanged -= OnWizardNavigationStateChanged;
            }
            AttachToWizardNavigationHandler(e.NewValue as IWizardNavigation);
        }

        private void OnWizardNavigationStateChanged(WizardNavigationState request)
        {
            // In synchronous mode these states are ignored, because continuations already apply or
            // drop the pending actions.
            if (ProgressMode == WizardProgressMode.AsynchronousProgress)
            {
                switch (request)
                {
                    case WizardNavigationState.None:
                        break;
                    case WizardNavigationState.AllowNext:
                        // Example: Next is pressed, the page command returns and the task is
                        // cleared, but Back and Next stay disabled until AllowNext runs
                        // ExecuteNextCommand here.
                        if (pendingNextAction != null)
                        {
                            pendingNextAction.Invoke();
                            pendingNextAction = null;
                            UpdateProgressCanExecute();
                        }
                        break;
                    case WizardNavigationState.AllowBack:
                        if (pendingBackAction != null)
                        {
                            pendingBackAction.Invoke();
                            pendingBackAction = null;
                            UpdateProgressCanExecute();
                        }
                        break;
                    case WizardNavigationState.RejectNext:
                        // A reject drops the waiting move without running it, which re-enables the
                        // buttons.
                        pendingNextAction = null;
                        UpdateProgressCanExecute();
                        break;
                    case WizardNavigationState.RejectBack:
                        pendingBackAction = null;
                        UpdateProgressCanExecute();
                        break;
                    case WizardNavigationState.RejectCancel:
                        pendingCancelAction = null;
                        UpdateProgressCanExecute();
                        break;
                    case WizardNavigationState.AllowCancel:
                        if (pendingCancelAction != null)
                        {
                            pendingCancelAction.Invoke();
                            pendingCancelAction = null;
                            UpdateProgressCanExecute();
                        }
                        break;
                    default:
                        // Any state value not handled above is rejected with an exception.
                        throw new ArgumentOutOfRangeException("request");
                }
            }
        }

        private void OnWizardPagePropertyValueChanged(object sender, WizardPropertyEventArgs wizardPropertyEventArgs)
        {
            // Only the current page is subscribed, so only its caption changes reach the wizard's
            // captions.
            SetWizardEventArgsProperty(wizardPropertyEventArgs);
        }

        private void ProgressBack()
        {
            // Without a page back command the move happens at once, with no task and no pending
            // state.
            if (CurrentWizardPageBackCommand == null)
            {
                ExecuteBackCommand();
            }
            else
            {
                // The page command is read again inside the task, so it is the command of the page
                // current when the task runs.
                pendingBackTask = new Task<bool>(() => TryExternalCommandExecution(CurrentWizardPageBackCommand));
                // Kept as the action to run on approval; see the mode handling in the
                // continuation.
                pendingBackAction = ExecuteBackCommand;

                pendingBackTask.ContinueWith(task =>
                {
                    // The same rules as in ExecuteCancel apply: synchronous mode moves on a true
                    // result and always clears the action, while asynchronous mode waits for
                    // AllowBack or RejectBack.
                    if (ProgressMode == WizardProgressMode.SynchronousProgress)
                    {
                        if (task.Exception == null && task.Result)
                        {
                            pendingBackAction.Invoke();
                        }
                        pendingBackAction = null;
                    }
                    pendingBackTask = null;
                    UpdateProgressCanExecute();
                    ReportPageCommandFault(task);
                }, TaskScheduler.FromCurrentSynchronizationContext());

                UpdateProgressCanExecute();
                pendingBackTask.Start(TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        private void ProgressNext()
        {
            // Mirrors ProgressBack: a page without a next command moves at once, otherwise the
            // page command must finish and be approved first.
            if (CurrentWizardPageNextCommand == null)
            {
                ExecuteNextCommand();
            }
            else
            {
                pendingNextTask = new Task<bool>(() => TryExternalCommandExecution(CurrentWizardPageNextCommand));
                pendingNextAction = ExecuteNextCommand;

                pendingNextTask.ContinueWith(task =>
                {
                    if (ProgressMode == WizardProgressMode.SynchronousProgress)
                    {
                        // A false result, from an OperationCanceledException in the page command,
                        // leaves the wizard on the current page.
                        if (task.Exception == null && task.Result)
                        {
                            pendingNextAction.Invoke();
                        }
                        pendingNextAction = null;
                    }
                    pendingNextTask = null;
                    UpdateProgressCanExecute();
                    ReportPageCommandFault(task);
                }, TaskScheduler.FromCurrentSynchronizationContext());

                UpdateProgressCanExecute();
                pendingNextTask.Start(TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        private void SetButtonCaption(string wizardControlPropertyValue, string wizardPagePropertyValue, Action<string> setButtonCaption)
        {
            // A page value has priority; when both values are empty the caption keeps its previous
            // value.
            if (!string.IsNullOrEmpty(wizardPagePropertyValue))
            {
                setButtonCaption(wizardPagePropertyValue);
            }
            else if (!string.IsNullOrEmpty(wizardControlPropertyValue))
            {
                setButtonCaption(wizardControlPropertyValue);
            }
        }

        private void SetCaptionOfBackButton(string caption)
        {
            // The caption setters use SetValue directly, so the change callbacks and the Next
            // caption coercion still run.
            SetValue(BackCaptionProperty, caption);
        }

        private void SetCaptionOfCancelButton(string caption)
        {
            SetValue(CancelCaptionProperty, caption);
        }

        private void SetCaptionOfNextButton(string caption)
        {
            SetValue(NextCaptionProperty, caption);
        }

        private void SetWizardEventArgsProperty(WizardPropertyEventArgs wizardPropertyEventArgs)
        {
            // Caption changes reported by the current page use the same fallback as a page change;
            // any other property type throws.
            switch (wizardPropertyEventArgs.Property)
            {
                case WizardPropertyEventArgs.PropertyType.BackButtonCaption:
                    SetButtonCaption(Controls.Resources.Resources.Wizard_Button_Back.ToUpper(),
                                     wizardPropertyEventArgs.Value as string,
                                     SetCaptionOfBackButton);
                    break;
                case WizardPropertyEventArgs.PropertyType.NextButtonCaption:
                    SetButtonCaption(Controls.Resources.Resources.Wizard_Button_Next.ToUpper(),
                                     wizardPropertyEventArgs.Value as string,
                                     SetCaptionOfNextButton);
                    break;
                case WizardPropertyEventArgs.PropertyType.CancelButtonCaption:
                    SetButtonCaption(Controls.Resources.Resources.Wizard_Button_Cancel.ToUpper(),
                                     wizardPropertyEventArgs.Value as string,
                                     SetCaptionOfCancelButton);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns true when there is no command or it completes, and false when it throws
        /// OperationCanceledException, including its TaskCanceledException subtype. Other
        /// exceptions propagate and fault the task.
        /// </summary>
        private bool TryExternalCommandExecution(ICommand externalCommand)
        {
            try
            {
                if (externalCommand != null)
                {
                    externalCommand.Execute(null);
                }
                return true;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        /// <summary>
        ///     Rethrows a page command's fault on the dispatcher, as a command that runs synchronously would throw.
        /// </summary>
        private void ReportPageCommandFault(Task task)
        {
            // Exception is set only on a faulted task; a false result produces no report.
            if (task.Exception != null)
            {
                // Unwraps the AggregateException to the command's own exception and keeps its
                // original stack trace.
                var error = ExceptionDispatchInfo.Capture(task.Exception.InnerException ?? task.Exception);
                // Queued rather than thrown inline, so it surfaces as a dispatcher exception after
                // the continuation has finished.
                Dispatcher.BeginInvoke(new Action(() => error.Throw()));
            }
        }

        private void UpdateProgressCanExecute()
        {
            // Each command re-queries its CanExecute method, which reads the pending fields, the
            // current page and the selector.
            BackCommand.RaiseCanExecuteChanged();
            NextCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }
    }
}
