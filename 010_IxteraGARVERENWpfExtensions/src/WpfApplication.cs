/*
 * Runs the startup, progress reporting and shutdown of a WPF program around a WpfBootstrapper.
 * OnStartup checks the single-instance rule and sets the thread principal. It then creates the
 * bootstrapper and its exception facade, applies the UI culture and skin, and starts a splash
 * screen on its own STA thread before it runs the bootstrapper and the help controller.
 * Bootstrapper progress returns through this class's IProgressNotification methods, which wait
 * until the splash thread has signalled and then post updates to the splash dispatcher. Restart
 * requests from the application controller close all windows and shut down. OnExit saves UI
 * settings, unhooks events, kills child processes, releases the single-instance lifetime and
 * restarts the program if a restart was requested.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Threading;
using Microsoft.Win32;
using Ixtera.GARVEREN.Configuration;
using Ixtera.GARVEREN.ExceptionHandling;
using Ixtera.GARVEREN.Externals;
using Ixtera.GARVEREN.Help;
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.GARVEREN.Internals;
using Ixtera.GARVEREN.Notification;
using Ixtera.GARVEREN.ServiceLocation;
using Ixtera.GARVEREN.Settings;
using Ixtera.GARVEREN.Skins;
using Application = System.Windows.Application;

// The application a program exports (Run, CanClose) is the GARVEREN shell contract.
using IApp = Ixtera.GARVEREN.Interfaces.ISAFShell;

namespace Ixtera.GARVEREN.WpfExtensions
{
    public abstract class WpfApplication : Application, IProgressNotification
    {
        /// <summary>
        /// Starts unset and is set by the splash thread on every path, including when no splash
        /// window is created. OnStartup and both ProgressChanged overloads block on it, so a path
        /// that never set it would hang startup.
        /// </summary>
        private readonly ManualResetEventSlim splashScreenInitializedWaitHandle = new ManualResetEventSlim(false);
        private IApplicationController applicationController;
        private WpfBootstrapper bootstrapper;
        /// <summary>
        /// Placeholder window created before the bootstrapper runs. AllWindowsClosed skips it, and
        /// WpfBootstrapper.TryShowDefaultShellWindow treats a DispatcherWindow main window as if
        /// there were none.
        /// </summary>
        private DispatcherWindow dummyWindow;
        private IProgressNotification progressNotification;
        /// <summary>
        /// Single counter and text object shared across threads. TryInitializeSplashScreen sizes
        /// it, InitializeBootstrapper hands it to the bootstrapper, the startup thread changes it,
        /// and the splash thread reads it.
        /// </summary>
        private ProgressNotificationArgs progressNotificationArgs;
        /// <summary>
        /// Set only by OnRestartingApplication after every window has closed. OnExit reads it to
        /// launch a new process.
        /// </summary>
        private bool restartOnExit;
        private IServiceFactory serviceFactory;
        private SingleInstanceLifetime singleInstanceLifetime;
        private Dispatcher splashScreenDispatcher;
        private IProgressNotification splashScreenIProgressNotification;
        private Thread splashScreenThread;
        /// <summary>
        /// Taken from the "UICulture" app setting. It is applied to the startup thread in
        /// InitializeUICulture and copied again onto the splash thread, because a thread's UI
        /// culture is not shared with other threads.
        /// </summary>
        private CultureInfo uiCulture;

        static WpfApplication()
        {
            // WPF elements default to en-US for formatting in bindings. This override makes every
            // FrameworkElement use the machine's current culture instead.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(System.Windows.Markup.XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        /// <summary>
        /// CreateBootstrapper subscribes this hook instead of OnCompositionCompleted only when a
        /// subclass overrides it. Unlike the other hook, it does not register a logger with the
        /// exception facade.
        /// </summary>
        [Obsolete("This method has been deprecated. Use OnCompositionCompleted instead.")]
        protected virtual void OnCompositonCompleted(CompositionContainer compositionContainer)
        {
            this.applicationController = this.bootstrapper.ServiceFactory.GetInstance<IApplicationController>();
            this.applicationController.RestartingApplication += this.OnRestartingApplication;
        }

        /// <summary>
        /// Raised by the bootstrapper once composition is done. It resolves the controller so that
        /// restart requests and session events reach this class, then hands the container's logger,
        /// if any, to the exception facade.
        /// </summary>
        protected virtual void OnCompositionCompleted(CompositionContainer compositionContainer)
        {
            this.applicationController = this.bootstrapper.ServiceFactory.GetInstance<IApplicationController>();
            this.applicationController.RestartingApplication += this.OnRestartingApplication;

            this.ExceptionHandlingFacade.RegisterLogger(this.bootstrapper.ServiceFactory.GetInstanceOrDefault<Logging.ILoggerFacade>());
        }

        /// <summary>
        /// Hides the SplashScreen
        /// </summary>
        public void CloseSplashScreen()
        {
            // Null when the subclass supplies no splash window or the splash thread has not yet
            // started its dispatcher. InvokeShutdown ends Dispatcher.Run on the splash thread,
            // which lets that thread finish.
            if (this.splashScreenDispatcher != null)
            {
                this.splashScreenDispatcher.InvokeShutdown();
            }
        }

        protected IExceptionHandlingFacade ExceptionHandlingFacade { get; set; }

        protected LockConfiguration LockConfiguration
        {
            get
            {
                return this.bootstrapper.LockConfiguration;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the application should use the login dialog. Default is false.
        /// </summary>
        protected bool UseLoginDialog { get; set; }

        /// <summary>
        /// Copies the values into the shared args object instead of forwarding the caller's object,
        /// so the splash screen reads the same instance the bootstrapper increments. The update is
        /// posted at Send priority, the highest dispatcher priority.
        /// </summary>
        public void ProgressChanged(ProgressNotificationArgs args)
        {
            this.progressNotificationArgs.CurrentValue = args.CurrentValue;
            this.progressNotificationArgs.Text = args.Text;

            this.WaitSplashScreenInitialized();
            if (this.splashScreenDispatcher != null)
            {
                this.splashScreenDispatcher.BeginInvoke(DispatcherPriority.Send, new Action<ProgressNotificationArgs>(this.ApplyProgressChanged), this.progressNotificationArgs);
            }
        }

        /// <summary>
        /// Advances the shared counter by one step rather than taking a value, so each call with a
        /// message moves the bar forward once.
        /// </summary>
        public void ProgressChanged(string text)
        {
            this.progressNotificationArgs.CurrentValue++;
            this.progressNotificationArgs.Text = text;

            this.WaitSplashScreenInitialized();
            if (this.splashScreenDispatcher != null)
            {
                this.splashScreenDispatcher.BeginInvoke(DispatcherPriority.Send, new Action<ProgressNotificationArgs>(this.ApplyProgressChanged), this.progressNotificationArgs);
            }
        }

        public event Action LoadingCompleted;

        /// <summary>
        /// Closes the non-placeholder windows one at a time, each time re-querying the first one
        /// left. A window whose Closing handler cancels never raises Closed, so canRestart stays
        /// false and the loop stops with a false result. The loop ends with true only when the
        /// placeholder is the only window left.
        /// </summary>
        protected virtual bool AllWindowsClosed()
        {
            bool allWindowsClosed = true;
            while (Application.Current.Windows.Cast<Window>().Where(it => it != this.dummyWindow).Any())
            {
                Window window = Application.Current.Windows.Cast<Window>().Where(it => it != this.dummyWindow).First();
                bool canRestart = false;
                EventHandler action = delegate { canRestart = true; };

                window.Closed += action;
                window.Close();
                window.Closed -= action;

                if (!canRestart)
                {
                    allWindowsClosed = canRestart;
                    break;
                }
            }

            return allWindowsClosed;
        }

        /// <summary>
        /// A lifetime already held means the check has passed before. A missing, empty or
        /// unparseable "SingleInstance" value disables the rule; for example "yes" fails
        /// bool.TryParse and "True" parses. With the rule on, the method makes 10 attempts one
        /// second apart to become the first instance. After the first failure it asks the running
        /// instance to activate its window, and it returns false after about ten seconds.
        /// </summary>
        protected virtual bool CanStartShell()
        {
            if (this.singleInstanceLifetime != null)
                return true;

            bool singleInstance = false;
            string settingValue = AppConfigReader.GetAppSettingValue("SingleInstance");
            if (!String.IsNullOrEmpty(settingValue) && !bool.TryParse(settingValue, out singleInstance))
                singleInstance = false;

            if (!singleInstance)
                return true;

            int attempts = 10;
            for (int attempt = 0; attempt < attempts; attempt++)
            {
                SingleInstanceLifetime newLifetime;
                if (SingleExecutable.TryInitializeFirstInstance(out newLifetime))
                {
                    this.singleInstanceLifetime = newLifetime;
                    return true;
                }

                if (attempt == 0)
                    SingleExecutable.TryActivateMainWindowOfFirstInstance();

                // If the shutdown hook of the old instance did not yet unregister the resource the new instance will try 
                // again to open the resource. Therefore we wait a second and then try again.
                Thread.Sleep(1000);
            }

            return false;
        }

        protected virtual WpfBootstrapper CreateBootstrapper()
        {
            var bootstrapper = new WpfBootstrapper(this.UseLoginDialog);
            // Reflection with NonPublic finds the protected method on the runtime type. If its
            // declaring type is a subclass, that override is subscribed; otherwise the newer hook
            // is used.
            if (this.GetType().GetMethod("OnCompositonCompleted", BindingFlags.Instance | BindingFlags.NonPublic).DeclaringType != typeof(WpfApplication))
            {
                bootstrapper.CompositionCompleted += this.OnCompositonCompleted;
            }
            else
            {
                bootstrapper.CompositionCompleted += OnCompositionCompleted;
            }

            return bootstrapper;
        }

        protected virtual Window CreateSplashScreen()
        {
            return null;
        }

        /// <summary>
        /// Added to the five base steps when TryInitializeSplashScreen sizes the progress range.
        /// </summary>
        protected virtual int GetNumberOfAdditionalProgressSteps()
        {
            return 0;
        }

        /// <summary>
        /// The order matters. The shutdown mode is set before any window is created, and
        /// RunBootstrapper assigns serviceFactory, which the help controller lookup needs
        /// afterwards.
        /// </summary>
        protected virtual void InitializeApplication(StartupEventArgs e)
        {
            this.SetShutdownMode();
            this.RegisterSystemEventHandler();
            this.RunBootstrapper();

            this.InitializeHelpAppController();
        }

        protected virtual void InitializeHelpAppController()
        {
            IHelpController helpController = this.serviceFactory.GetInstance<IHelpController>();
            helpController.Initialize();
        }

        protected virtual void OnEventsThreadShutdown(object sender, EventArgs args)
        {
            this.UnregisterSystemEventHandler();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);

            // serviceFactory is null when RunBootstrapper never finished, so the settings manager
            // and controller cannot be reached.
            if (this.serviceFactory == null)
                return; // We are shutting down already...

            var settingsManager = serviceFactory.GetInstance<ISettingsManager>();
            // Saves UI settings only when at least one entry exists, so an empty dictionary never
            // overwrites stored settings.
            if (settingsManager != null && UISettings.Settings.Count > 0)
            {
                settingsManager.SaveSetting(SettingScope.User, UISettings.SettingsKey, UISettings.Settings);
            }

            this.UnregisterSystemEventHandler();
            if (this.applicationController != null)
            {
                this.applicationController.RestartingApplication -= this.OnRestartingApplication;
            }

            this.CloseExternalChildrenProcesses();

            if (this.singleInstanceLifetime != null)
            {
                this.singleInstanceLifetime.Dispose();
            }

            if (this.restartOnExit)
            {
                // Runs last, after the single-instance lifetime has been disposed, so that the new
                // process can claim it. CanStartShell retries for about ten seconds if the release
                // lags.
                System.Windows.Forms.Application.Restart();
            }
        }

        protected virtual void OnRestartingApplication()
        {
            // The restart goes ahead only if every window agreed to close; otherwise the request
            // is dropped and the program keeps running.
            if (this.AllWindowsClosed())
            {
                this.restartOnExit = true;
                Current.Shutdown();
            }
        }

        protected virtual void OnSendException(object sender, SendExceptionEventArgs sendExceptionEventArgs)
        {
        }

        protected override void OnSessionEnding(SessionEndingCancelEventArgs e)
        {
            if (this.applicationController != null)
            {
                this.applicationController.HandleSessionEnding(e);
            }

            base.OnSessionEnding(e);
        }

        protected virtual void OnSessionSwitch(object sender, SessionSwitchEventArgs args)
        {
            if (this.applicationController != null)
            {
                this.applicationController.HandleSessionSwitch(args.Reason);
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Environment.Exit ends the process here, so the return that follows is never reached.
            if (!this.CanStartShell())
            {
                Environment.Exit(0);
                return;
            }

            // Runs before the bootstrapper is created because
            // WpfBootstrapper.CreateUserInformation reads Thread.CurrentPrincipal.
            this.CreateCurrentPrincipal(e);

            this.bootstrapper = this.CreateBootstrapper();
            this.ExceptionHandlingFacade = this.bootstrapper.CreateExceptionHandlingFacade();
            this.ExceptionHandlingFacade.SendException += this.OnSendException;

            this.InitializeUICulture();
            this.SetDefaultSkin();

            // Must run before InitializeBootstrapper, because it sets progressNotification, which
            // InitializeBootstrapper checks before wiring progress into the bootstrapper.
            this.TryInitializeSplashScreen(this.GetNumberOfAdditionalProgressSteps());

            this.InitializeBootstrapper();

            this.WaitSplashScreenInitialized();
            try
            {
                this.InitializeApplication(e);
            }
            catch (Exception ex)
            {
                // Any failure during initialization is passed to the facade, the splash screen is
                // closed, and the process exits with code 0.
                this.ExceptionHandlingFacade.HandleException(ex);
                this.CloseProgressNotification();
                Environment.Exit(0);
            }

            base.OnStartup(e);
        }

        protected virtual void RegisterSystemEventHandler()
        {
            SystemEvents.EventsThreadShutdown += this.OnEventsThreadShutdown;
            SystemEvents.SessionSwitch += this.OnSessionSwitch;
        }

        protected virtual void RunBootstrapper()
        {
            // WPF makes the first window created on the application thread its MainWindow. The
            // placeholder therefore fills that role until the bootstrapper shows a real shell
            // window.
            this.dummyWindow = this.dummyWindow ?? new DispatcherWindow();
            this.bootstrapper.Run();

            var window = this.MainWindow;
            if (window != null)
            {
                // Lets the shell veto closing the main window through OnMainWindowClosing.
                window.Closing += this.OnMainWindowClosing;
            }

            this.serviceFactory = this.bootstrapper.ServiceFactory;
        }

        protected virtual void SetDefaultSkin()
        {
            var skinManager = new SkinManager();
            skinManager.TryApplyDefaultSkin();
        }

        protected virtual void SetShutdownMode()
        {
            // Defaults to OnMainWindowClose. The "AppShutdownMode" setting is compared without
            // regard to case, and any value other than the two named ones keeps the default.
            Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
            string shutdownModeSetting = AppConfigReader.GetAppSettingValue("AppShutdownMode");
            if (!string.IsNullOrEmpty(shutdownModeSetting))
            {
                if (shutdownModeSetting.ToUpper().Equals("OnLastWindowClose".ToUpper()))
                    Current.ShutdownMode = ShutdownMode.OnLastWindowClose;
                else if (shutdownModeSetting.ToUpper().Equals("OnExplicitShutdown".ToUpper()))
                    Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            }
        }

        protected virtual void UnregisterSystemEventHandler()
        {
            SystemEvents.EventsThreadShutdown -= this.OnEventsThreadShutdown;
            SystemEvents.SessionSwitch -= this.OnSessionSwitch;
        }

        private void ApplyProgressChanged(ProgressNotificationArgs args)
        {
            // Runs on the splash thread, posted there by ProgressChanged.
            this.splashScreenIProgressNotification.ProgressChanged(args);
        }

        private void CloseExternalChildrenProcesses()
        {
            ProcessManager.TryKillProcesses();
        }

        private void CloseProgressNotification()
        {
            this.CloseSplashScreen();
        }

        /// <summary>
        /// A "userid" command-line argument replaces the Windows user name as the identity name.
        /// The principal is given no roles.
        /// </summary>
        private void CreateCurrentPrincipal(StartupEventArgs e)
        {
            string userId = null;
            if (e != null && e.Args.Any())
            {
                userId = ProcessArguments.ExtractArgument(e.Args, "userid");
            }

            if (!string.IsNullOrEmpty(userId))
            {
                Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(userId), null);
            }
            else
            {
                Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(Environment.UserName), null);
            }
        }

        /// <summary>
        /// The window is built on this thread so that the thread owns it and can pump its messages.
        /// The dispatcher and notifier fields are set before the handle is signalled, and callers
        /// read them only after waiting. Dispatcher.Run then blocks until CloseSplashScreen shuts
        /// that dispatcher down.
        /// </summary>
        private Thread CreateSplashScreenThread()
        {
            var splashScreenThread = new Thread(() =>
            {

                Window splashScreen = this.CreateSplashScreen();
                if (splashScreen != null)
                {
                    if (this.uiCulture != null)
                    {
                        Thread.CurrentThread.CurrentUICulture = this.uiCulture;
                    }

                    this.splashScreenDispatcher = Dispatcher.CurrentDispatcher;
                    this.splashScreenIProgressNotification = this.FindProgressNotificationControl(splashScreen);

                    if (this.splashScreenIProgressNotification != null)
                    {
                        this.splashScreenIProgressNotification.LoadingCompleted += this.OnSplashScreenLoadingCompleted;
                        splashScreen.Show();
                        this.splashScreenInitializedWaitHandle.Set();
                        Dispatcher.Run();
                    }
                    else
                    {
                        // The handle is signalled before the throw so that threads waiting in
                        // OnStartup are still released.
                        this.splashScreenInitializedWaitHandle.Set();
                        throw new ArgumentException("IProgressNotification implementation not found !");
                    }
                }
                else
                {
                    this.splashScreenInitializedWaitHandle.Set();
                }
            });

            return splashScreenThread;
        }

        /// <summary>
        /// Depth-first search of the logical tree: first the element itself, then each child in
        /// order. Children that are not DependencyObjects, such as plain text content, are only
        /// tested for the interface. The first match found is returned.
        /// </summary>
        private IProgressNotification FindProgressNotificationControl(DependencyObject window)
        {
            var result = window as IProgressNotification;

            if (result != null)
                return result;

            var children = LogicalTreeHelper.GetChildren(window);
            foreach (var child in children)
            {
                result = child as IProgressNotification;

                if (result != null)
                    return result;

                var childObject = child as DependencyObject;
                if (childObject == null)
                    continue;

                result = this.FindProgressNotificationControl(childObject);

                if (result != null)
                    return result;
            }
            return null;
        }

        private void InitializeBootstrapper()
        {
            if (this.progressNotification != null)
            {
                // progressNotification is this object, so bootstrapper progress re-enters
                // ProgressChanged(args) and shares the same args instance.
                this.bootstrapper.ProgressNotify += args => this.progressNotification.ProgressChanged(args);
                this.bootstrapper.ProgressNotificationArgs = this.progressNotificationArgs;
            }

            // Assigned after the facade has been created. The facade's ExceptionHandled handler
            // reads this property at the time an exception is handled.
            this.bootstrapper.CloseSplashScreen = this.CloseSplashScreen;

            if (this.progressNotification != null)
            {
                this.bootstrapper.ProgressNotification = this.progressNotification;
            }
        }

        private void InitializeUICulture()
        {
            if (this.uiCulture == null)
            {
                string lng = AppConfigReader.GetAppSettingValue("UICulture");

                if (!string.IsNullOrEmpty(lng))
                {
                    this.uiCulture = new CultureInfo(lng);
                    Thread.CurrentThread.CurrentUICulture = this.uiCulture;
                }
            }
        }

        private void OnMainWindowClosing(object sender, System.ComponentModel.CancelEventArgs arg)
        {
            // The shell decides whether the window may close. Only when it allows this does the
            // closing processor run; otherwise the close is cancelled.
            IApp app = this.serviceFactory.GetInstance<IApp>();

            Interfaces.IClosingAwareProcessor closingProcessor = this.serviceFactory.GetInstance<Interfaces.IClosingAwareProcessor>();

            if (app.CanClose())
            {
                closingProcessor.Process();

                return;
            }

            arg.Cancel = true;
        }

        /// <summary>
        /// Raised on the splash thread. The work is posted to the application dispatcher at
        /// SystemIdle so it runs after all pending UI work. The handler unsubscribes itself so that
        /// it runs once. LoadingCompleted is raised only when a main window exists.
        /// </summary>
        private void OnSplashScreenLoadingCompleted()
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, (Action<object>)(o =>
            {
                if (Current.MainWindow != null)
                {
                    Current.MainWindow.Activate();
                    if (this.UseLoginDialog)
                    {
                        Current.MainWindow = null;
                    }

                    if (this.LoadingCompleted != null)
                    {
                        this.LoadingCompleted();
                    }
                }

            }), null);
            this.splashScreenIProgressNotification.LoadingCompleted -= this.OnSplashScreenLoadingCompleted;
        }

        /// <summary>
        /// The reset makes later waits block until this new thread signals. The range is 5 plus the
        /// extra steps, so 2 extra steps gives 7. STA is required for WPF windows. The thread is
        /// marked as background, so the runtime does not wait for it when the application exits.
        /// </summary>
        private void TryInitializeSplashScreen(int additionalSteps = 0)
        {
            this.splashScreenInitializedWaitHandle.Reset();
            this.progressNotificationArgs = new ProgressNotificationArgs(5 + additionalSteps);
            this.progressNotification = this;
            this.splashScreenThread = this.CreateSplashScreenThread();
            this.splashScreenThread.SetApartmentState(ApartmentState.STA);
            this.splashScreenThread.Priority = ThreadPriority.Highest;
            this.splashScreenThread.IsBackground = true;
            this.splashScreenThread.Start();
        }

        private void WaitSplashScreenInitialized()
        {
            // Waits with no timeout.
            this.splashScreenInitializedWaitHandle.Wait();
        }
    }
}
