/*
 * A MEF and Prism bootstrapper used by WpfApplication. Its overrides of the base pipeline steps
 * report progress, and it adds region adapter mappings from every export. It composes the current
 * user, the exception facade, the overlay effect, the application controller and, if supplied, the
 * progress notifier into the container. InitializeApplication logs in, restores skin and UI
 * settings, runs the exported shell, shows a main window and starts the application lock. If login
 * fails, the process exits.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Runtime.ExceptionServices;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Ixtera.GARVEREN.Configuration;
using Ixtera.GARVEREN.Effects;
using Ixtera.GARVEREN.ExceptionHandling;
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.GARVEREN.Internals;
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.Modularity;
using Ixtera.GARVEREN.Notification;
using Ixtera.GARVEREN.Regions;
using Ixtera.GARVEREN.Security;
using Ixtera.GARVEREN.ServiceLocation;
using Ixtera.GARVEREN.Skins;
using Ixtera.GARVEREN.WpfExtensions.Resources;
using Ixtera.GARVEREN.Logging;
using Ixtera.GARVEREN.Settings;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

// The application a program exports (Run, CanClose) is the GARVEREN shell contract.
using IApp = Ixtera.GARVEREN.Interfaces.ISAFShell;
using ISAFShell = Ixtera.GARVEREN.Interfaces.ISAFShell;

namespace Ixtera.GARVEREN.WpfExtensions
{
    public class WpfBootstrapper : BootstrapperBase
    {
        private ApplicationController applicationController;
        /// <summary>
        /// Set by WpfApplication.InitializeBootstrapper. While it is null, NotifyProgressChanged
        /// reports nothing.
        /// </summary>
        public Action<ProgressNotificationArgs> ProgressNotify;
        /// <summary>
        /// Fallback used only when ProgressNotificationArgs is not supplied. It is created on the
        /// first report with a range of 5.
        /// </summary>
        private ProgressNotificationArgs args;
        private readonly bool useLoginDialog;

        public WpfBootstrapper()
            : this(false)
        {
        }

        /// <summary>
        /// Read when InitializeApplication starts the lock. WpfApplication exposes it so that
        /// subclasses can change it before startup reaches that point.
        /// </summary>
        public LockConfiguration LockConfiguration { get; } = new LockConfiguration();

        public WpfBootstrapper(bool useLoginDialog)
        {
            this.useLoginDialog = useLoginDialog;
        }

        public Action CloseSplashScreen { get; set; }

        public IProgressNotification ProgressNotification { get; set; }

        public ProgressNotificationArgs ProgressNotificationArgs { get; set; }

        /// <summary>
        /// Hooks unhandled-exception events and closes the splash screen whenever the facade
        /// handles an exception, so the splash does not stay open.
        /// </summary>
        public override IExceptionHandlingFacade CreateExceptionHandlingFacade()
        {
            this.ExceptionHandlingFacade = new WpfExceptionHandlingFacade();
            this.ExceptionHandlingFacade.RegisterUnHandledExceptionEventHandler();
            // CloseSplashScreen is assigned after this runs (WpfApplication.InitializeBootstrapper), so it is read when an exception is handled.
            this.ExceptionHandlingFacade.ExceptionHandled += () => this.CloseSplashScreen?.Invoke();
            return this.ExceptionHandlingFacade;
        }

        protected IExceptionHandlingFacade ExceptionHandlingFacade { get; set; }

        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            this.NotifyProgressChanged("Bootstrapper_Msg_ConfigureRegion");
            RegionAdapterMappings regionAdapterMappings = base.ConfigureRegionAdapterMappings();

            // Every exported IRegionAdapterMappings adds its adapters to the base mappings.
            var mappings = new List<IRegionAdapterMappings>(this.Container.GetExportedValues<IRegionAdapterMappings>());

            foreach (var mapping in mappings)
            {
                mapping.Register(regionAdapterMappings);
            }

            return regionAdapterMappings;
        }

        protected override AggregateCatalog CreateAggregateCatalog()
        {
            this.NotifyProgressChanged("Bootstrapper_Msg_CreateAggregateCatalog");
            return base.CreateAggregateCatalog();
        }

        /// <summary>
        /// Keeps the concrete controller so that InitializeApplication can start the application
        /// lock on it. The controller depends on the CurrentUser export composed just before it in
        /// RegisterBootstrapperProvidedTypes.
        /// </summary>
        protected virtual IApplicationController CreateApplicationController()
        {
            var userInformation = this.Container.GetExportedValueOrDefault<CurrentUser>();
            this.applicationController = new ApplicationController(this.ServiceFactory, userInformation, this.useLoginDialog, OverlayEffect.Instance);
            return this.applicationController;
        }

        protected override CompositionContainer CreateContainer()
        {
            this.NotifyProgressChanged("Bootstrapper_Msg_CreateContainer");
            return base.CreateContainer();
        }

        protected override IModuleCatalog CreateModuleCatalog()
        {
            this.NotifyProgressChanged("Bootstrapper_Msg_CreateModuleCatalog");
            return base.CreateModuleCatalog();
        }

        /// <summary>
        /// Uses the principal that WpfApplication set before the bootstrapper ran. Its name fills
        /// both the user id and the user name, and the user gets an empty list of access rights.
        /// </summary>
        protected virtual CurrentUser CreateUserInformation()
        {
            var user = new CurrentUser(
                new AuthenticationResponse
                {
                    UserId = Thread.CurrentPrincipal.Identity.Name,
                    UserName = Thread.CurrentPrincipal.Identity.Name
                },
                "")
            {
                AccessRights = new List<AccessRight>()
            };
            return user;
        }

        /// <summary>
        /// The region hook is installed before the shell runs so that navigation failures in every
        /// region added later are rethrown. A false login result ends the process with code 0.
        /// </summary>
        protected override void InitializeApplication()
        {
            this.NotifyProgressChanged("Bootstrapper_Msg_CreateShell");
            var productRegionManager = this.Container.GetExportedValue<IRegionManager>();

            ((INotifyCollectionChanged)productRegionManager.Regions).CollectionChanged += this.RegionsCollectionChanged;

            var controller = this.ServiceFactory.GetInstance<IApplicationController>();
            if(controller.Login(null))
            {
                this.RestoreSkinSettings();
                this.RestoreUISettings();
                var app = this.Container.GetExportedValueOrDefault<IApp>();
                if (app == null)
                {
                    var shell = this.Container.GetExportedValueOrDefault<ISAFShell>();
                    if (shell == null)
                    {
                        // Startup fails with this exception when no shell is exported.
                        throw new InitializationException(string.Format("No implementation of '{0}' was found.", typeof(IApp).FullName));
                    }

                    app = shell;
                    AttributedModelServices.ComposeExportedValue(this.Container, app);
                }

                app.Run();

                this.TryShowDefaultShellWindow();

                // Disposes the container, and with it the parts it created, when the dispatcher
                // begins shutting down.
                Dispatcher.CurrentDispatcher.ShutdownStarted += (sender, eventArgs) =>
                {
                    this.Container.Dispose();
                };

                // Started last, after the main window is shown.
                this.applicationController.InitializeApplicationLock(LockConfiguration);
            }
            else
            {
                Environment.Exit(0);
            }
        }

        protected override void RegisterBootstrapperProvidedTypes()
        {
            base.RegisterBootstrapperProvidedTypes();

            // The order matters: CurrentUser is exported before CreateApplicationController looks
            // it up, and the facade must already exist from CreateExceptionHandlingFacade.
            AttributedModelServices.ComposeExportedValue(this.Container, this.CreateUserInformation());
            AttributedModelServices.ComposeExportedValue(this.Container, this.ExceptionHandlingFacade);
            AttributedModelServices.ComposeExportedValue<IOverlayEffect>(this.Container, OverlayEffect.Instance);
            AttributedModelServices.ComposeExportedValue<IApplicationController>(this.Container, this.CreateApplicationController());

            if (this.ProgressNotification != null)
            {
                AttributedModelServices.ComposeExportedValue(this.Container, this.ProgressNotification);
            }

        }

        protected virtual void RestoreSkinSettings()
        {
            var skinSerivce = this.Container.GetExportedValueOrDefault<ISkinSettings>();
            skinSerivce.Restore();
        }

        protected virtual void RestoreUISettings()
        {
            var settingsManager = this.Container.GetExportedValueOrDefault<ISettingsManager>();

            // Stored settings replace UISettings.Settings only when some were found.
            // WpfApplication.OnExit writes them back.
            var uiSettings = settingsManager.ReadUserSetting<Dictionary<string, object>>(UISettings.SettingsKey);

            if (uiSettings != null)
            {
                UISettings.Settings = uiSettings;

            }
        }

        /// <summary>
        /// textId is only compared with "ready". Every other id shows the same starting text, and
        /// "ready" shows empty text. Each of the five overridden steps in this class calls this
        /// method once, matching the base of 5 steps. The counter is advanced on the shared args
        /// when present, otherwise on the private fallback.
        /// </summary>
        private void NotifyProgressChanged(string textId)
        {
            if (this.ProgressNotify != null)
            {
                var text = "";
                if (textId != "ready")
                {
                    text = Ixtera.GARVEREN.WpfExtensions.Resources.Resources.Bootstrapper_Msg_Starting;
                }

                if (this.ProgressNotificationArgs == null)
                {
                    if (args == null)
                        args = new ProgressNotificationArgs(0, 5);
                    args.Text = text;
                    args.CurrentValue++;
                    this.ProgressNotify(args);
                }
                else
                {
                    this.ProgressNotificationArgs.Text = text;
                    this.ProgressNotificationArgs.CurrentValue++;
                    this.ProgressNotify(this.ProgressNotificationArgs);
                }
            }
        }

        private void OnNavigationFailed(object sender, RegionNavigationFailedEventArgs e)
        {
            // Rethrows the navigation error with its original stack trace, so a failed navigation
            // surfaces as an exception and is not only reported through the event.
            ExceptionDispatchInfo.Capture(e.Error).Throw();
        }

        /// <summary>
        /// Subscribes to regions as they are added and unsubscribes as they are removed. Other
        /// actions, such as Reset or Replace, are ignored.
        /// </summary>
        private void RegionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (NotifyCollectionChangedAction.Add == e.Action && e.NewItems != null)
            {
                foreach (IRegion region in e.NewItems)
                {
                    if (region.NavigationService != null)
                    {
                        region.NavigationService.NavigationFailed += this.OnNavigationFailed;
                    }
                }
            }

            if (NotifyCollectionChangedAction.Remove == e.Action && e.OldItems != null)
            {
                foreach (IRegion region in e.OldItems)
                {
                    if (region.NavigationService != null)
                    {
                        region.NavigationService.NavigationFailed -= this.OnNavigationFailed;
                    }
                }
            }
        }

        private void TryShowDefaultShellWindow()
        {
            // No main window, or only the placeholder DispatcherWindow, means a shell window must
            // be chosen. The container's export under the shell contract name is preferred.
            // Otherwise a DefaultMainWindow is created, exported under that name, given a view
            // model with its imports satisfied, and given that view model's size, icon and title
            // values.
            if (Application.Current.MainWindow == null || Application.Current.MainWindow is DispatcherWindow)
            {
                var destinationWindow = this.Container.GetExportedValueOrDefault<Window>("Ixtera.GARVEREN.Controls.MainWindow.Shell");
                if (destinationWindow == null)
                {
                    var defaultMainWindow = new DefaultMainWindow();
                    AttributedModelServices.ComposeExportedValue(this.Container, "Ixtera.GARVEREN.Controls.MainWindow.Shell", (Window)defaultMainWindow);
                    var viewModel = new DefaultMainWindowViewModel();
                    AttributedModelServices.SatisfyImportsOnce(this.Container, viewModel);
                    defaultMainWindow.DataContext = viewModel;
                    this.SetDefaults(defaultMainWindow, viewModel);
                    destinationWindow = defaultMainWindow;
                }

                var rm = this.Container.GetExportedValueOrDefault<IRegionManager>();
                if (rm != null)
                {
                    // Attaches the region manager so that regions declared in the window's XAML
                    // can be resolved.
                    RegionManager.SetRegionManager(destinationWindow, rm);
                }

                Composition.Composition.SetContainer(destinationWindow, this.Container);
                Application.Current.MainWindow = destinationWindow;
                destinationWindow.Show();
                (destinationWindow as GARVEREN.Controls.MainWindow)?.OpenMenu();
            }
            else
            {
                // An application-supplied main window is kept and only receives the container.
                Composition.Composition.SetContainer(Application.Current.MainWindow, this.Container);
            }
        }

        private void SetDefaults(DefaultMainWindow window, IMainWindowProperties properties)
        {
            // Each value the view model leaves null keeps the window's own setting.
            if (properties != null)
            {
                this.SetDefault(window, () => properties.Width, FrameworkElement.WidthProperty);
                this.SetDefault(window, () => properties.MaxHeight, FrameworkElement.MaxHeightProperty);
                this.SetDefault(window, () => properties.MaxWidth, FrameworkElement.MaxWidthProperty);
                this.SetDefault(window, () => properties.MinHeight, FrameworkElement.MinHeightProperty);
                this.SetDefault(window, () => properties.MinWidth, FrameworkElement.MinWidthProperty);
                this.SetDefault(window, () => properties.Icon, Window.IconProperty);
                this.SetDefault(window, () => properties.Title, Window.TitleProperty);
            }
        }

        /// <summary>
        /// Overload for reference values: a null value is skipped.
        /// </summary>
        private void SetDefault<T>(Window window, Func<T> accessor, DependencyProperty property)
            where T : class
        {
            T value = accessor();
            if (value != null)
            {
                window.SetValue(property, value);
            }
        }

        /// <summary>
        /// Overload for nullable value types: an empty value is skipped and a present one is
        /// unwrapped before it is set.
        /// </summary>
        private void SetDefault<T>(Window window, Func<T?> accessor, DependencyProperty property)
            where T : struct
        {
            T? value = accessor();
            if (value.HasValue)
            {
                window.SetValue(property, value.Value);
            }
        }
    }
}
