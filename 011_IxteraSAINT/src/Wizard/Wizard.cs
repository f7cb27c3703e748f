/*
 * Hosts a sequence of WizardPage items and drives them with Back, Next and Cancel commands. A Back
 * or Next press first runs the current page's own command as a Task on the UI synchronization
 * context. In synchronous mode the continuation navigates when that command finishes without
 * OperationCanceledException. In asynchronous mode, entered when DataContext implements
 * IWizardNavigation, navigation waits for an Allow or Reject NavigationStateChanged notification.
 * The pending task and action fields act as shared busy flags that disable the buttons. Button
 * captions follow the current page, falling back to uppercased resource defaults.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Wizard.Controls;
using Ixtera.SAINT.Wizard.Internals;

namespace Ixtera.SAINT.Wizard
{
    /// <summary>
    /// Child elements written inside the control in XAML are added to Pages.
    /// </summary>
    [ContentProperty("Pages")]
    public class Wizard : Control
    {
        #region Fields

        /// <summary>
        /// Synchronous by default. AttachToWizardNavigationHandler switches it to asynchronous when
        /// the DataContext is an IWizardNavigation, and OnDataContextChanged resets it first.
        /// </summary>
        internal static readonly DependencyProperty ProgressModeProperty =
            DependencyProperty.Register("ProgressMode", typeof (WizardProgressMode), typeof (Wizard), new PropertyMetadata(WizardProgressMode.SynchronousProgress));

        /// <summary>
        /// The change callback republishes new values through WizardPropertyChangedEvent.
        /// </summary>
        public static readonly DependencyProperty CancelCaptionProperty =
            DependencyProperty.Register("CancelCaption", typeof (string), typeof (Wizard), new PropertyMetadata(Ixtera.SAINT.Wizard.Resources.Resources.Wizard_Button_Cancel.ToUpper(), CancelCaptionPropertyChangedCallback));

        /// <summary>
        /// Besides the change callback, a coercion replaces the caption on the last page; see
        /// CoerceNextCaptionValueCallback.
        /// </summary>
        public static readonly DependencyProperty NextCaptionProperty =
            DependencyProperty.Register("NextCaption", typeof (string), typeof (Wizard), new PropertyMetadata(Ixtera.SAINT.Wizard.Resources.Resources.Wizard_Button_Next.ToUpper(), NextCaptionPropertyChangedCallback, CoerceNextCaptionValueCallback));

        public static readonly DependencyProperty BackCaptionProperty =
            DependencyProperty.Register("BackCaption", typeof (string), typeof (Wizard), new PropertyMetadata(Ixtera.SAINT.Wizard.Resources.Resources.Wizard_Button_Back.ToUpper(), BackCaptionPropertyChangedCallback));

        public static readonly DependencyProperty BackCommandProperty =
            DependencyProperty.Register("BackCommand", typeof (DelegateCommand), typeof (Wizard), new PropertyMetadata(null));

        public static readonly DependencyProperty CancelCommandProperty =
            DependencyProperty.Register("CancelCommand", typeof (DelegateCommand), typeof (Wizard), new PropertyMetadata(null));

        public static readonly DependencyProperty NextCommandProperty =
            DependencyProperty.Register("NextCommand", typeof (DelegateCommand), typeof (Wizard), new PropertyMetadata(null));

        internal static readonly DependencyProperty WizardPageSelectorProperty =
            DependencyProperty.Register("WizardPageSelector", typeof (WizardPageSelector), typeof (Wizard), new PropertyMetadata(null));

        public static readonly DependencyProperty PagesProperty =
            DependencyProperty.Register("Pages", typeof (ObservableCollection<WizardPage>), typeof (Wizard), new PropertyMetadata(null, PagesPropertyChangedCallback));

        public static readonly DependencyProperty SelectedPageIndexProperty =
            DependencyProperty.Register("SelectedPageIndex", typeof (int), typeof (Wizard), new PropertyMetadata(-1));

        internal static readonly DependencyProperty CurrentPageProperty =
            DependencyProperty.Register("CurrentPage", typeof (WizardPage), typeof (Wizard), new PropertyMetadata(null, OnCurrentPagePropertyChanged));

        public static readonly DependencyProperty ProgressIndicatorVisibilityProperty =
            DependencyProperty.Register("ProgressIndicatorVisibility", typeof (Visibility), typeof (Wizard), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// A non-null Task means the page's command is queued or running. A non-null Action means a
        /// navigation is waiting for its go-ahead. CanExecuteNextCommand and CanExecuteBackCommand
        /// return false while any of the six fields is set.
        /// </summary>
        private Action pendingBackAction;
        private Task<bool> pendingBackTask;
        private Action pendingCancelAction;
        private Task<bool> pendingCancelTask;
        private Action pendingNextAction;
        private Task<bool> pendingNextTask;
        /// <summary>
        /// The handlers are built once per instance so the exact same delegates can later be
        /// removed. A fresh lambda at each subscription would not unsubscribe.
        /// </summary>
        private NotifyCollectionChangedEventHandler pagesCollectionChangedHandler;
        private CanExecuteChangedEventHandler nextCanExecuteChangedHandler;
        private CanExecuteChangedEventHandler backCanExecuteChangedHandler;
        private CanExecuteChangedEventHandler cancelCanExecuteChangedHandler;

        #endregion

        #region Constructors

        /// <summary>
        /// Looks up the control's default template style by the Wizard type key.
        /// </summary>
        static Wizard()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (Wizard), new FrameworkPropertyMetadata(typeof (Wizard)));
        }

        public Wizard()
        {
            // These must exist before Pages is assigned below, because that assignment runs
            // PagesPropertyChangedCallback, which subscribes these fields.
            pagesCollectionChangedHandler = OnWizardPageCollectionCollectionChanged(this);
            nextCanExecuteChangedHandler = RaiseWizardPageNextCommandCanExecuteChanged(this);
            backCanExecuteChangedHandler = RaiseWizardPageBackCommandCanExecuteChanged(this);
            cancelCanExecuteChangedHandler = RaiseWizardPageCancelCommandCanExecuteChanged(this);
            Pages = new ObservableCollection<WizardPage>();
            CurrentPage = null;
            // Covers a DataContext already present at construction; later changes go through
            // OnDataContextChanged.
            AttachToWizardNavigationHandler(DataContext as IWizardNavigation);
            DataContextChanged += OnDataContextChanged;

            // Every non-null page change refreshes the three captions and the command states.
            CurrentWizardPageChangedEvent += OnCurrentWizardPageChangedEvent;

            // UpdateProgressCanExecute and the page CanExecuteChanged handlers dereference these
            // commands, so they must be set before any page becomes current or raises those
            // events.
            NextCommand = new DelegateCommand(ProgressNext, CanExecuteNextCommand);
            BackCommand = new DelegateCommand(ProgressBack, CanExecuteBackCommand);
            CancelCommand = new DelegateCommand(ExecuteCancel, CanExecuteCancelCommand);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The setter is private; values arrive from the current page through SetButtonCaption.
        /// </summary>
        public string BackCaption
        {
            get { return (string) GetValue(BackCaptionProperty); }
            private set { SetValue(BackCaptionProperty, value); }
        }

        public DelegateCommand BackCommand
        {
            get { return (DelegateCommand) GetValue(BackCommandProperty); }
            private set { SetValue(BackCommandProperty, value); }
        }

        public string CancelCaption
        {
            get { return (string) GetValue(CancelCaptionProperty); }
            private set { SetValue(CancelCaptionProperty, value); }
        }

        public DelegateCommand CancelCommand
        {
            get { return (DelegateCommand) GetValue(CancelCommandProperty); }
            private set { SetValue(CancelCommandProperty, value); }
        }

        /// <summary>
        /// Assigning it runs OnCurrentPagePropertyChanged, which moves the page event subscription
        /// and activates the page's view model.
        /// </summary>
        public WizardPage CurrentPage
        {
            get { return (WizardPage) GetValue(CurrentPageProperty); }
            internal set { SetValue(CurrentPageProperty, value); }
        }

        public string NextCaption
        {
            get { return (string) GetValue(NextCaptionProperty); }
            private set { SetValue(NextCaptionProperty, value); }
        }

        public DelegateCommand NextCommand
        {
            get { return (DelegateCommand) GetValue(NextCommandProperty); }
            private set { SetValue(NextCommandProperty, value); }
        }

        /// <summary>
        /// Replacing the collection moves the CollectionChanged and per-page subscriptions from the
        /// old collection to the new one.
        /// </summary>
        public ObservableCollection<WizardPage> Pages
        {
            get { return (ObservableCollection<WizardPage>) GetValue(PagesProperty); }
            set { SetValue(PagesProperty, value); }
        }

        public Visibility ProgressIndicatorVisibility
        {
            get { return (Visibility) GetValue(ProgressIndicatorVisibilityProperty); }
            set { SetValue(ProgressIndicatorVisibilityProperty, value); }
        }

        public int SelectedPageIndex
        {
            get { return (int) GetValue(SelectedPageIndexProperty); }
            private set { SetValue(SelectedPageIndexProperty, value); }
        }

        /// <summary>
        /// Stays null until OnApplyTemplate, so the first/last-page checks fail and Back and Next
        /// stay disabled until then.
        /// </summary>
        public WizardPageSelector WizardPageSelector
        {
            get { return (WizardPageSelector) GetValue(WizardPageSelectorProperty); }
            private set { SetValue(WizardPageSelectorProperty, value); }
        }

        #endregion

        #region Internal and Private Events

        internal WizardProgressMode ProgressMode
        {
            get { return (WizardProgressMode) GetValue(ProgressModeProperty); }
            set { SetValue(ProgressModeProperty, value); }
        }

        /// <summary>
        /// Raised only when the new current page is non-null.
        /// </summary>
        internal event EventHandler CurrentWizardPageChangedEvent;

        /// <summary>
        /// Raised by the three caption change callbacks with the property kind and its new value.
        /// </summary>
        internal event EventHandler<WizardPropertyEventArgs> WizardPropertyChangedEvent;

        #endregion

        #region Delegated Properties

        /// <summary>
        /// Reads CurrentPage through the Dispatcher so the getter works from any thread; on the
        /// dispatcher's own thread the call runs directly. Returns null when there is no current
        /// page, and callers treat that as "no page command".
        /// </summary>
        private ICommand CurrentWizardPageBackCommand
        {
            get
            {
                return (ICommand) Dispatcher.Invoke(new Func<ICommand>(() =>
                                                                           {
                                                                               if (CurrentPage == null)
                                                                               {
                                                                                   return null;
                                                                               }
                                                                               return CurrentPage.BackCommand;
                                                                           }), null);
            }
        }

        private ICommand CurrentWizardPageCancelCommand
        {
            get
            {
                return (ICommand) Dispatcher.Invoke(new Func<ICommand>(() =>
                                                                           {
                                                                               if (CurrentPage == null)
                                                                               {
                                                                                   return null;
                                                                               }
                                                                               return CurrentPage.CancelCommand;
                                                                           }), null);
            }
        }

        private ICommand CurrentWizardPageNextCommand
        {
            get
            {
                return (ICommand) Dispatcher.Invoke(new Func<ICommand>(() =>
                                                                           {
                                                                               if (CurrentPage == null)
                                                                               {
                                                                                   return null;
                                                                               }
                                                                               return CurrentPage.NextCommand;
                                                                           }), null);
            }
        }

        #endregion

        #region Property changed events

        /// <summary>
        /// Forwards the new caption as a BackButtonCaption event; non-Wizard objects are ignored.
        /// </summary>
        private static void BackCaptionPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var wizard = dependencyObject as Wizard;
            if (wizard != null)
            {
                InvokeWizardPropertyChangedEvent(wizard, 
                                                 WizardPropertyEventArgs.PropertyType.BackButtonCaption, 
                                                 dependencyPropertyChangedEventArgs.NewValue);
            }
        }

        private static void CancelCaptionPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var wizard = dependencyObject as Wizard;
            if (wizard != null)
            {
                InvokeWizardPropertyChangedEvent(wizard, 
                                                 WizardPropertyEventArgs.PropertyType.CancelButtonCaption, 
                                                 dependencyPropertyChangedEventArgs.NewValue);
            }
        }

        /// <summary>
        /// Applies only once the selector exists and the current page is its last item. In that
        /// case the page's NextButtonCaption is used, or the uppercased OK resource when it is null
        /// or empty. For example, on the last page a caption of "FINISH" yields "FINISH" and ""
        /// yields the OK text. On any other page the requested value passes through unchanged.
        /// </summary>
        private static object CoerceNextCaptionValueCallback(DependencyObject dependencyObject, object baseValue)
        {
            var wizard = dependencyObject as Wizard;
            if (wizard != null && wizard.WizardPageSelector != null)
            {
                if (Equals(wizard.WizardPageSelector.LastItem, wizard.CurrentPage))
                {
                    if (string.IsNullOrEmpty(wizard.CurrentPage.NextButtonCaption))
                    {
                        return Ixtera.SAINT.Wizard.Resources.Resources.Wizard_Button_Ok.ToUpper();
                    }
                    return wizard.CurrentPage.NextButtonCaption;
                }
            }
            return baseValue;
        }

        /// <summary>
        /// Copies the delegate to a local first so an unsubscription between the null check and the
        /// call cannot null it out.
        /// </summary>
        private static void InvokeWizardPropertyChangedEvent(Wizard wizard, WizardPropertyEventArgs.PropertyType propertyType, object value)
        {
            if (wizard == null)
            {
                return;
            }

            var eventHandler = wizard.WizardPropertyChangedEvent;
            if (eventHandler != null)
            {
                eventHandler(wizard, new WizardPropertyEventArgs(propertyType, value));
            }
        }

        private static void NextCaptionPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var wizard = dependencyObject as Wizard;
            if (wizard != null)
            {
                InvokeWizardPropertyChangedEvent(wizard, 
                                                 WizardPropertyEventArgs.PropertyType.NextButtonCaption, 
                                                 dependencyPropertyChangedEventArgs.NewValue);
            }
        }

        /// <summary>
        /// The old page is unsubscribed first, so only the current page's caption changes reach the
        /// wizard. The view model's OnActivate runs immediately, while OnAfterActivate is queued at
        /// Loaded priority and so runs after pending higher-priority dispatcher work. Finally
        /// CurrentWizardPageChangedEvent refreshes captions and commands. A change to null skips
        /// all of this, leaving the captions as they were.
        /// </summary>
        private static void OnCurrentPagePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var wizard = obj as Wizard;
            if (wizard != null)
            {
                var oldWizardPage = args.OldValue as WizardPage;
                if (oldWizardPage != null)
                {
                    oldWizardPage.WizardPagePropertyChangedEvent -= wizard.OnWizardPagePropertyValueChanged;
                }

                var newWizardPage = args.NewValue as WizardPage;
                if (newWizardPage != null)
                {
                    newWizardPage.WizardPagePropertyChangedEvent += wizard.OnWizardPagePropertyValueChanged;

                    var wizardPageViewModel = newWizardPage.DataContext as Interfaces.IWizardPageViewModel;
                    if (wizardPageViewModel != null)
                    {
                        wizardPageViewModel.OnActivate();
                        newWizardPage.Dispatcher.BeginInvoke(new Action(wizardPageViewModel.OnAfterActivate), System.Windows.Threading.DispatcherPriority.Loaded);
                    }

                    var eventHandler = wizard.CurrentWizardPageChangedEvent;
                    if (eventHandler != null)
                    {
                        eventHandler(wizard, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Returns a closure over this wizard. For Add only NewItems is set; for Remove only
        /// OldItems. For Replace, the new page is attached before the old one is detached. For a
        /// Reset raised by Clear, OldItems is null, so nothing is detached here.
        /// </summary>
        private static NotifyCollectionChangedEventHandler OnWizardPageCollectionCollectionChanged(Wizard wizard)
        {
            return (sender, args) =>
            {
                var addedWizardPages = args.NewItems;
                if (addedWizardPages != null)
                {
                    wizard.AttachToWizardPagesCanExectueChangedEvents(addedWizardPages);
                }

                var removedWizardPages = args.OldItems;
                if (removedWizardPages != null)
                {
                    wizard.DetachFromWizardPagesCanExectueChangedEvents(removedWizardPages);
                }
            };
        }

        /// <summary>
        /// Unhooks the old collection and each of its pages before hooking the new ones, so one
        /// page is never subscribed twice through the collection swap. A null new value just leaves
        /// the wizard unsubscribed.
        /// </summary>
        private static void PagesPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var wizard = dependencyObject as Wizard;
            var newWizardPages = dependencyPropertyChangedEventArgs.NewValue as ObservableCollection<WizardPage>;

            if (wizard != null)
            {
                var oldWizardPages = dependencyPropertyChangedEventArgs.OldValue as ObservableCollection<WizardPage>;
                if (oldWizardPages != null)
                {
                    oldWizardPages.CollectionChanged -= wizard.pagesCollectionChangedHandler;
                    wizard.DetachFromWizardPagesCanExectueChangedEvents(oldWizardPages);
                }

                if (newWizardPages != null)
                {
                    newWizardPages.CollectionChanged += wizard.pagesCollectionChangedHandler;
                    wizard.AttachToWizardPagesCanExectueChangedEvents(newWizardPages);
                }
            }
        }

        #endregion

        #region CanExecuteChangedEvents

        /// <summary>
        /// Only a page that is currently selected causes the wizard's command to re-query
        /// CanExecute; changes on other pages are ignored.
        /// </summary>
        private static CanExecuteChangedEventHandler RaiseWizardPageBackCommandCanExecuteChanged(Wizard wizard)
        {
            return affectedPage =>
            {
                if (affectedPage.IsSelected)
                {
                    wizard.BackCommand.RaiseCanExecuteChanged();
                }
            };
        }

        private static CanExecuteChangedEventHandler RaiseWizardPageCancelCommandCanExecuteChanged(Wizard wizard)
        {
            return affectedPage =>
            {
                if (affectedPage.IsSelected)
                {
                    wizard.CancelCommand.RaiseCanExecuteChanged();
                }
            };
        }

        private static CanExecuteChangedEventHandler RaiseWizardPageNextCommandCanExecuteChanged(Wizard wizard)
        {
            return affectedPage =>
            {
                if (affectedPage.IsSelected)
                {
                    wizard.NextCommand.RaiseCanExecuteChanged();
                }
            };
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// A null navigation object is ignored. Otherwise the wizard subscribes and switches to
        /// asynchronous mode, so a page command's success no longer navigates by itself.
        /// </summary>
        private void AttachToWizardNavigationHandler(IWizardNavigation wizardNavigation)
        {
            if (wizardNavigation != null)
            {
                wizardNavigation.NavigationStateChanged += OnWizardNavigationStateChanged;
                ProgressMode = WizardProgressMode.AsynchronousProgress;
            }
        }

        /// <summary>
        /// The loose IEnumerable accepts NewItems/OldItems lists. The foreach cast throws
        /// InvalidCastException for any element that is not a WizardPage.
        /// </summary>
        private void AttachToWizardPagesCanExectueChangedEvents(System.Collections.IEnumerable wizardPages)
        {
            foreach (WizardPage wp in wizardPages)
            {
                wp.CanExecuteNextCommandChanged += nextCanExecuteChangedHandler;
                wp.CanExecuteBackCommandChanged += backCanExecuteChangedHandler;
                wp.CanExecuteCancelCommandChanged += cancelCanExecuteChangedHandler;
            }
        }

        /// <summary>
        /// Any pending Next, Back or Cancel work blocks Back. Otherwise Back needs a current page
        /// and a selector, must not be on the first item, and requires the page's BackCommand to be
        /// absent or executable. For example, on the first page Back is disabled even if the page's
        /// command could run.
        /// </summary>
        private bool CanExecuteBackCommand()
        {
            if (pendingNextTask != null || pendingNextAction != null || pendingBackTask != null || pendingBackAction != null || pendingCancelTask != null || pendingCancelAction != null)
            {
                return false;
            }

            return CurrentPage != null &&
                   WizardPageSelector != null &&
                   !Equals(WizardPageSelector.FirstItem, CurrentPage) &&
                   (CurrentPage.BackCommand == null || CurrentPage.BackCommand.CanExecute(null));
        }

        /// <summary>
        /// Only a pending cancel blocks Cancel, so it stays usable while Next or Back is in
        /// progress. A page without its own CancelCommand leaves the button disabled.
        /// </summary>
        private bool CanExecuteCancelCommand()
        {
            if (pendingCancelTask != null || pendingCancelAction != null)
            {
                return false;
            }

            return CurrentPage != null &&
                   CurrentPage.CancelCommand != null &&
                   CurrentPage.CancelCommand.CanExecute(null);
        }

        /// <summary>
        /// When the page supplies a NextCommand, that command's CanExecute alone decides, even on
        /// the last item. Without one, Next is enabled only if a selector exists and the current
        /// page is not its last item.
        /// </summary>
        private bool CanExecuteNextCommand()
        {
            if (pendingNextTask != null || pendingNextAction != null || pendingBackTask != null || pendingBackAction != null || pendingCancelTask != null || pendingCancelAction != null)
            {
                return false;
            }

            if (CurrentPage != null && CurrentPage.NextCommand != null)
            {
                return CurrentPage.NextCommand.CanExecute(null);
            }

            return CurrentPage != null &&
                   WizardPageSelector != null &&
                   !Equals(WizardPageSelector.LastItem, CurrentPage);
        }

        private void DetachFromWizardPagesCanExectueChangedEvents(System.Collections.IEnumerable wizardPages)
        {
            foreach (WizardPage wp in wizardPages)
            {
                wp.CanExecuteNextCommandChanged -= nextCanExecuteChangedHandler;
                wp.CanExecuteBackCommandChanged -= backCanExecuteChangedHandler;
                wp.CanExecuteCancelCommandChanged -= cancelCanExecuteChangedHandler;
            }
        }

        /// <summary>
        /// Runs the selector step, then re-queries all buttons since the first/last position may
        /// have changed.
        /// </summary>
        private void ExecuteBackCommand()
        {
            WizardPageSelector.Back();
            UpdateProgressCanExecute();
        }

        /// <summary>
        /// Cancel always goes through a task; a null page command counts as success. The pending
        /// action is empty, so the wizard does no navigation of its own on cancel. The action only
        /// marks the wait for AllowCancel or RejectCancel in asynchronous mode.
        /// </summary>
        private void ExecuteCancel()
        {
            pendingCancelTask = new Task<bool>(() => TryExternalCommandExecution(CurrentWizardPageCancelCommand));
            pendingCancelAction = () => { };

            // In asynchronous mode only the task field is cleared here. The action stays set until
            // a RejectCancel or AllowCancel notification clears it.
            pendingCancelTask.ContinueWith(task =>
            {
                if (ProgressMode == WizardProgressMode.SynchronousProgress)
                {
                    if (task.Exception == null && task.Result)
                    {
                        pendingCancelAction();
                    }
                    pendingCancelAction = null;
                }

                pendingCancelTask = null;
                UpdateProgressCanExecute();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Raised before Start, so the buttons already show as blocked while the task waits in
            // the UI queue.
            UpdateProgressCanExecute();

            // Scheduled on the UI synchronization context, so the page's command runs later on the
            // UI thread, not inside this call.
            pendingCancelTask.Start(TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void ExecuteNextCommand()
        {
            WizardPageSelector.Next();
            UpdateProgressCanExecute();
        }

        /// <summary>
        /// For each button the page's own caption wins; otherwise the uppercased default is
        /// restored. For example, a page BackButtonCaption of "PREVIOUS" shows "PREVIOUS", and an
        /// empty one restores the default Back text rather than keeping the previous page's
        /// caption.
        /// </summary>
        private void OnCurrentWizardPageChangedEvent(object sender, EventArgs eventArgs)
        {
            if (CurrentPage != null)
            {
                SetButtonCaption(Ixtera.SAINT.Wizard.Resources.Resources.Wizard_Button_Back.ToUpper(), CurrentPage.BackButtonCaption, SetCaptionOfBackButton);
                SetButtonCaption(Ixtera.SAINT.Wizard.Resources.Resources.Wizard_Button_Next.ToUpper(), CurrentPage.NextButtonCaption, SetCaptionOfNextButton);
                SetButtonCaption(Ixtera.SAINT.Wizard.Resources.Resources.Wizard_Button_Cancel.ToUpper(), CurrentPage.CancelButtonCaption, SetCaptionOfCancelButton);
            }

            UpdateProgressCanExecute();
        }

        /// <summary>
        /// Drops to synchronous mode and unsubscribes the old navigation object. Re-attaching
        /// switches back to asynchronous only if the new DataContext implements IWizardNavigation.
        /// Pending actions already stored are kept.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ProgressMode = WizardProgressMode.SynchronousProgress;

            var oldNavigation = e.OldValue as IWizardNavigation;
            if (oldNavigation != null)
            {
                oldNavigation.NavigationStateChanged -= OnWizardNavigationStateChanged;
            }
            AttachToWizardNavigationHandler(e.NewValue as IWizardNavigation);
        }

        /// <summary>
        /// Ignored entirely in synchronous mode. An Allow runs the stored action once and clears
        /// it, and an Allow with nothing pending does nothing. A Reject discards the action without
        /// navigating. Each path that changes a pending field re-queries the buttons. Values
        /// outside the known states throw ArgumentOutOfRangeException.
        /// </summary>
        private void OnWizardNavigationStateChanged(WizardNavigationState request)
        {
            if (ProgressMode == WizardProgressMode.AsynchronousProgress)
            {
                switch (request)
                {
                    case (WizardNavigationState.None) :
                        break;
                    case (WizardNavigationState.AllowNext):
                        if (pendingNextAction != null)
                        {
                            pendingNextAction();
                            pendingNextAction = null;
                            UpdateProgressCanExecute();
                        }
                        break;
                    case (WizardNavigationState.AllowBack):
                        if (pendingBackAction != null)
                        {
                            pendingBackAction();
                            pendingBackAction = null;
                            UpdateProgressCanExecute();
                        }
                        break;
                    case(WizardNavigationState.RejectNext):
                        pendingNextAction = null;
                        UpdateProgressCanExecute();
                        break;
                    case(WizardNavigationState.RejectBack):
                        pendingBackAction = null;
                        UpdateProgressCanExecute();
                        break;
                    case (WizardNavigationState.RejectCancel):
                        pendingCancelAction = null;
                        UpdateProgressCanExecute();
                        break;
                    case(WizardNavigationState.AllowCancel):
                        if (pendingCancelAction != null)
                        {
                            pendingCancelAction();
                            pendingCancelAction = null;
                            UpdateProgressCanExecute();
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("request");
                }
            }
        }

        /// <summary>
        /// Receives caption changes raised by the current page only, since
        /// OnCurrentPagePropertyChanged moves the subscription.
        /// </summary>
        private void OnWizardPagePropertyValueChanged(object sender, WizardPropertyEventArgs wizardPropertyEventArgs)
        {
            SetWizardEventArgsProperty(wizardPropertyEventArgs);
        }

        /// <summary>
        /// With no page BackCommand, Back navigates at once without a task.
        /// </summary>
        private void ProgressBack()
        {
            if (CurrentWizardPageBackCommand == null)
            {
                ExecuteBackCommand();
                return;
            }

            // The page command is read again when the task runs, not at this point.
            pendingBackTask = new Task<bool>(() => TryExternalCommandExecution(CurrentWizardPageBackCommand));
            pendingBackAction = ExecuteBackCommand;

            // In synchronous mode the page command's success triggers navigation here. An
            // OperationCanceledException yields false, and any other exception faults the task;
            // then task.Exception is non-null and Result is never read. In both cases the action
            // is cleared without navigating.
            pendingBackTask.ContinueWith(task =>
                                             {
                                                 if (ProgressMode == WizardProgressMode.SynchronousProgress)
                                                 {
                                                     if (task.Exception == null && task.Result)
                                                     {
                                                         pendingBackAction();
                                                     }
                                                     pendingBackAction = null;
                                                 }

                                                 pendingBackTask = null;
                                                 UpdateProgressCanExecute();
                                             }, TaskScheduler.FromCurrentSynchronizationContext());

            UpdateProgressCanExecute();

            pendingBackTask.Start(TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Same flow as ProgressBack but for the next page: navigate at once when the page has no
        /// NextCommand, otherwise run it as a task first.
        /// </summary>
        private void ProgressNext()
        {
            if (CurrentWizardPageNextCommand == null)
            {
                ExecuteNextCommand();
                return;

            }

            pendingNextTask = new Task<bool>(() => TryExternalCommandExecution(CurrentWizardPageNextCommand));
            pendingNextAction = ExecuteNextCommand;

            pendingNextTask.ContinueWith(task =>
                                             {
                                                 if (ProgressMode == WizardProgressMode.SynchronousProgress)
                                                 {
                                                     if (task.Exception == null && task.Result)
                                                     {
                                                         pendingNextAction();
                                                     }
                                                     pendingNextAction = null;
                                                 }

                                                 pendingNextTask = null;
                                                 UpdateProgressCanExecute();
                                             }, TaskScheduler.FromCurrentSynchronizationContext());

            UpdateProgressCanExecute();

            pendingNextTask.Start(TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// The page value is used when non-empty, then the wizard default. For example, ("BACK",
        /// "", setter) sets "BACK"; when both are null or empty the caption is left unchanged.
        /// </summary>
        private void SetButtonCaption(string wizardControlPropertyValue,
                                      string wizardPagePropertyValue,
                                      Action<string> setButtonCaption)
        {
            if (!string.IsNullOrEmpty(wizardPagePropertyValue))
            {
                setButtonCaption(wizardPagePropertyValue);
                return;
            }

            if (!string.IsNullOrEmpty(wizardControlPropertyValue))
            {
                setButtonCaption(wizardControlPropertyValue);
            }
        }

        private void SetCaptionOfBackButton(string caption)
        {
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

        /// <summary>
        /// Routes a page caption change to the matching button and falls back to the default text
        /// when the new value is empty. Any other property kind throws.
        /// </summary>
        private void SetWizardEventArgsProperty(WizardPropertyEventArgs wizardPropertyEventArgs)
        {
            switch (wizardPropertyEventArgs.Property)
            {
                case WizardPropertyEventArgs.PropertyType.BackButtonCaption:
                    SetButtonCaption(Ixtera.SAINT.Wizard.Resources.Resources.Wizard_Button_Back.ToUpper(), wizardPropertyEventArgs.Value as string, SetCaptionOfBackButton);
                    break;
                case WizardPropertyEventArgs.PropertyType.NextButtonCaption:
                    SetButtonCaption(Ixtera.SAINT.Wizard.Resources.Resources.Wizard_Button_Next.ToUpper(), wizardPropertyEventArgs.Value as string, SetCaptionOfNextButton);
                    break;
                case WizardPropertyEventArgs.PropertyType.CancelButtonCaption:
                    SetButtonCaption(Ixtera.SAINT.Wizard.Resources.Resources.Wizard_Button_Cancel.ToUpper(), wizardPropertyEventArgs.Value as string, SetCaptionOfCancelButton);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns true when there is no command or it completes. It returns false only when the
        /// command throws OperationCanceledException, which lets a page veto navigation. Other
        /// exceptions propagate to the calling task.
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
        /// Raises CanExecuteChanged on all three commands so bound buttons re-query them.
        /// </summary>
        private void UpdateProgressCanExecute()
        {
            BackCommand.RaiseCanExecuteChanged();
            NextCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region Methods Overrides

        /// <summary>
        /// The template must contain an element named PART_WizardPageSelector of type
        /// WizardPageSelector. The next line dereferences it. Selection changes re-query the
        /// buttons because the first/last-page checks depend on the selector's position.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            WizardPageSelector = (WizardPageSelector) Template.FindName("PART_WizardPageSelector", this);
            WizardPageSelector.SelectionChanged += (sender, args) => UpdateProgressCanExecute();
        }

        #endregion

    }
}
