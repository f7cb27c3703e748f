namespace Ixtera.GARVEREN.Help
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.ComponentModel.Composition;
    using System.Collections.Generic;
    using System.Threading;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using ServiceLocation;
    using InterProcessCommunication;
    using DependencyProperties;
    using System.Globalization;
    using Security;
    using System.Windows.Media;
    using Externals;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This class controls all openning of applications viewers. An example is the help viewer.
    /// </summary>
    [Export(typeof(IHelpController))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class HelpController : IHelpController
    {
        private const string HelpViewerProcessName = "Ixtera.GARVEREN.Help.Viewer";
        private IHelpViewerWindow window;
        private readonly HelpSourcesLoader helpSourcesLoader;
        private bool isInitialized;
        private readonly IServiceFactory serviceFactory;
        private readonly CurrentUser currenUser;
        private object helpViewerContentControl;
        private static string inputHelpTopics = string.Empty;
        private static string inputHelpFileName = string.Empty;
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hwnd, int message, int
                   wParam, IntPtr lParam);

        private CultureInfo defaultCi = Thread.CurrentThread.CurrentUICulture;

        #region Public Methods and Operators

        /// <summary>
        /// Initializes a new instance of the HelpController class. 
        /// </summary>
        [ImportingConstructor]
        public HelpController(IServiceFactory serviceFactory, CurrentUser currenUser)
        {
            this.serviceFactory = serviceFactory;
            this.currenUser = currenUser;

            this.helpSourcesLoader = new HelpSourcesLoader(serviceFactory);
        }

        public object HelpViewerWindow
        {
            get
            {
                return this.window;
            }
        }

        #endregion

        #region Implementation of IHelpController

        /// <summary>
        /// Initializes the controller. Requires that SetDefaultHelpKey or SetHelpKeyGesture must be called.
        /// </summary>
        void IHelpController.Initialize()
        {
            this.Initialize();
        }

        /// <summary>
        /// Initializes the specified help viewer.
        /// </summary>
        /// <param name="helpViewer">the used help viewer in GARVEREN based application</param>
        void IHelpController.Initialize(IHelpViewer helpViewer)
        {
            this.HelpViewer = helpViewer;
            this.Initialize();
        }

        /// <summary>
        /// The application is demanding a help viewer funktionality (enabling to implement an own solution
        /// for displaying the help content) via providing a UI container as content control
        /// </summary>
        /// <param name="contentControl"></param>
        void IHelpController.Initialize(object contentControl)
        {
            this.helpViewerContentControl = contentControl;
        }

        /// <summary>
        /// Sets the application help key to F1.
        /// </summary>
        void IHelpController.SetDefaultHelpKey()
        {
            // remove current help key binding. usually its F1
            if (ApplicationCommands.Help.InputGestures.Count > 0)
            {
                ApplicationCommands.Help.InputGestures.RemoveAt(0);
            }

            // register new help key binding.
            ApplicationCommands.Help.InputGestures.Add(new KeyGesture(Key.F1));
        }

        /// <summary>
        /// Sets the help key gesture with the given key and with the given modifier.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="modifier">The modifier.</param>
        void IHelpController.SetHelpKeyGesture(string key, string modifier)
        {
            SetHelpKeyGesture(key, modifier);
        }

        /// <summary>
        /// Opens the help with the given topic.
        /// </summary>
        /// <param name="topics">The topics.</param>
        void IHelpController.ShowHelp(IEnumerable<string> topics, CultureInfo ci = null)
        {
            if (ci != null)
                this.defaultCi = ci;
            inputHelpTopics = string.Empty;
            inputHelpFileName = string.Empty;
            foreach (var topic in topics)
            {
                inputHelpTopics += ";" + topic;
            }
            Executed(null, null);
        }

        /// <summary>
        /// Opens the help of the given view element.
        /// </summary>
        /// <param name="uiElement">The UI element.</param>
        void IHelpController.ShowHelp(object uiElement)
        {
            inputHelpTopics = string.Empty;
            inputHelpFileName = string.Empty;
            var target = uiElement as FrameworkElement;
            if (target != null)
            {
                inputHelpFileName = FindHelpFileNme(uiElement as DependencyObject);
                inputHelpTopics = FindHelpTopics(uiElement as DependencyObject);
                if (!string.IsNullOrWhiteSpace(inputHelpTopics) || !String.IsNullOrWhiteSpace(inputHelpFileName))
                {
                    Executed(null, null);
                }
            }
        }

        /// <summary>
        /// Opens teh help index.
        /// </summary>
        void IHelpController.ShowHelpIndex()
        {
            this.ActivateHelpActivationEventAndShowHelpSource(new List<HelpSource>());
        }

        public static string GetHelpViewerId()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HelpViewerProcessName).Replace("\\", string.Empty).Replace(":", string.Empty);
        }

        event HelpActivationEventHandler IHelpController.HelpActivation
        {
            add
            {
                this.HelpActivationEvent += value;
            }

            remove
            {
                this.HelpActivationEvent -= value;
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Event is thrown by any call of help activation.
        /// </summary>
        private event HelpActivationEventHandler HelpActivationEvent;
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the help viewer.
        /// </summary>
        /// <value>
        /// The help viewer.
        /// </value>
        private IHelpViewer HelpViewer { get; set; }
        #endregion
        #region Methods

        /// <summary>
        /// Activates the help activation event.
        /// Call the help viewer if there is no assignment.
        /// </summary>
        /// <param name="helpSources">The help sources.</param>
        private void ActivateHelpActivationEventAndShowHelpSource(List<HelpSource> helpSources)
        {
            if (this.HelpActivationEvent != null)
            {
                var helpActivationArg = new HelpActivationArg(helpSources);
                this.HelpActivationEvent(this, helpActivationArg);

                if (helpActivationArg.Cancel)
                {
                    return;
                }

                if (helpActivationArg.HelpViewer != null)
                {
                    helpActivationArg.HelpViewer.ShowHelp(helpSources);
                    return;
                }

                if (helpActivationArg.ContentControl != null)
                {
                    this.ShowHelpViewerInContentControl(helpActivationArg.ContentControl as ContentControl, helpSources);
                    return;
                }

                // we do not have a client side assignment ,
                //  call the help viewer ( between wrapper and project attached help viewer via property binding)
                this.ShowHelpSource(helpSources);
            }
            else
            {
                // we do not have a client side assignment ,
                //  call the help viewer ( between wrapper and project attached help viewer via property binding)
                this.ShowHelpSource(helpSources);
            }
        }

        /// <summary>
        /// Determines whether this instance [can execute] the specified sender.
        /// | Reads the help file and help topics attached to the sender
        /// | -&gt; property is turned on for every framework element.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void CanExecute(object sender, CanExecuteRoutedEventArgs args)
        {
            inputHelpTopics = string.Empty;
            inputHelpFileName = string.Empty;
            if (sender is FrameworkElement target)
            {
                inputHelpFileName = this.FindHelpFileNme(sender as DependencyObject);
                inputHelpTopics = this.FindHelpTopics(sender as DependencyObject);
                args.CanExecute = true;
            }
        }

        /// <summary>
        /// Create commandline arguments from user who called, language a.s.o
        /// </summary>
        /// <returns></returns>
        private String CreateHelpViewerProcessArgs()
        {
            var args = new ProcessArguments();
            args.AddArgument("culture", this.defaultCi.TwoLetterISOLanguageName);
            args.AddArgument("userid", this.currenUser.Id);
            return args.ToString();
        }

        /// <summary>
        /// Executeds the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void Executed(object sender, ExecutedRoutedEventArgs args)
        {
            var helpSources = this.ReadHelpSources();
            if (helpSources == null || helpSources.Count == 0)
            {
                ((IHelpController)this).ShowHelpIndex();
            }
            else
            {
                this.ActivateHelpActivationEventAndShowHelpSource(helpSources);
            }
        }

        /// <summary>
        /// Find property file Name attached to the current help context
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private String FindHelpFileNme(DependencyObject sender)
        {
            if (sender != null)
            {
                var attachedHelpFileName = Help.GetHelpFile(sender);
                if (!String.IsNullOrEmpty(attachedHelpFileName))
                {
                    return attachedHelpFileName;
                }
                return this.FindHelpFileNme(VisualTreeHelper.GetParent(sender));
            }
            return null;
        }

        /// <summary>
        /// Find property topic attached on the current help node.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns></returns>
        private string FindHelpTopics(DependencyObject sender)
        {
            if (sender != null)
            {
                var attachedHelpTopics = Help.GetHelpTopics(sender);
                if (!string.IsNullOrEmpty(attachedHelpTopics))
                {
                    return attachedHelpTopics;
                }
                return this.FindHelpTopics(VisualTreeHelper.GetParent(sender));
            }
            return null;
        }

        /// <summary>
        /// Gets the help viewer full filename.
        /// </summary>
        /// <returns></returns>
        private string GetHelpViewerFullPath()
        {
            string helpViewerFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ixtera.GARVEREN.Help.Viewer.exe");
            return helpViewerFileName;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            if (this.isInitialized)
            {
                return;
            }

            CommandManager.RegisterClassCommandBinding(
                typeof(FrameworkElement), new CommandBinding(ApplicationCommands.Help, this.Executed, this.CanExecute));
            this.isInitialized = true;
        }

        /// <summary>
        /// Called when [deactivate window].
        /// </summary>
        /// <param name="o">The o.</param>
        private void OnDeactivateWindow(object o)
        {
            this.window = null;
        }

        /// <summary>
        /// Reads the help sources from last event
        /// </summary>
        /// <returns>A list of help sources.</returns>
        private List<HelpSource> ReadHelpSources()
        {
            if (string.IsNullOrWhiteSpace(inputHelpFileName) && string.IsNullOrWhiteSpace(inputHelpTopics))
            {
                return new List<HelpSource>();
            }

            return this.helpSourcesLoader.ReadHelpSources(inputHelpFileName, inputHelpTopics);
        }

        /// <summary>
        /// Sets the help key gesture with the given key and with the given modifier.
        /// </summary>
        /// <param name="configHelpKey">The given help key.
        /// </param>
        /// <param name="configHelpKeyModifier">The given help key modifier.
        /// </param>
        private void SetHelpKeyGesture(string configHelpKey, string configHelpKeyModifier)
        {
            HelpKeyGesture.SetHelpKey(configHelpKey, configHelpKeyModifier);
        }

        /// <summary>
        /// Show help file.
        /// </summary>
        /// <param name="helpSources">The help sources.</param>
        private void ShowHelpSource(List<HelpSource> helpSources)
        {
            if (this.helpViewerContentControl != null)
            {
                this.ShowHelpViewerInContentControl(this.helpViewerContentControl as ContentControl, helpSources);
            }
            else if (this.HelpViewer != null)
            {
                this.HelpViewer.ShowHelp(helpSources);
            }
            else
            {
                this.ShowHelpViewerAsWindowProcess(helpSources);
            }
        }

        /// <summary>
        /// Create a standalone HelpViewer window
        /// </summary>
        /// <param name="helpSources"></param>
        private void ShowHelpViewerAsWindowProcess(IEnumerable<HelpSource> helpSources)
        {
            // start help viewer process
            this.StartExtendedHelpViewer();

            // connect to help viewer process
            var ipc = serviceFactory.GetInstance<IInterProcessCommunication>();

            ipc.RegisterChannel(GetHelpViewerId(), false);

            var param = new HelpViewerParams
            {
                CultureInfo = defaultCi,
                Title = Application.Current.MainWindow.Title,
                HelpSources = helpSources
            };

            ipc.SendMessage(GetHelpViewerId(), param);
        }

        /// <summary>
        /// Create a HelpViewerView in the givem ContentControl. XAML bindings are valid here.
        /// Negative Aspect: If there are existent view bindings, 
        /// they will be overwriten with values of HelpViewer data context
        /// </summary>
        /// <param name="contentControl"></param>
        /// <param name="helpSources"></param>
        private void ShowHelpViewerInContentControl(ContentControl contentControl, List<HelpSource> helpSources)
        {
            if (contentControl == null)
            {
                throw new ArgumentNullException("contentControl", "ContentControl for help viewer can not be null");
            }

            var helpViewer = serviceFactory.GetInstance<IHelpViewer>();
            var helpViewerView = (Control)serviceFactory.GetInstance<IHelpViewerView>();
            helpViewerView.DataContext = helpViewer;
            contentControl.Content = helpViewerView;
            helpViewer.ShowHelp(helpSources);

        }

        /// <summary>
        /// Starts the help viewer.
        /// </summary>
        private void StartExtendedHelpViewer()
        {
            string helpViewerFileName = GetHelpViewerFullPath();

            if (File.Exists(helpViewerFileName))
            {
                if (ProcessManager.IsProcessRunning(helpViewerFileName, HelpViewerProcessName))
                {
                    return;
                }

                var processArgs = CreateHelpViewerProcessArgs();

                ProcessManager.StartProcess(helpViewerFileName, HelpViewerProcessName, ProcessWindowStyle.Normal, processArgs);

                var tick = System.Environment.TickCount;
                do
                {
                    var helpViewerProcess = ProcessManager.GetFirstOrDefaultProcess(helpViewerFileName, HelpViewerProcessName);
                    if (helpViewerProcess != null && helpViewerProcess.MainWindowTitle == "Help")
                    {
                        var icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Reflection.Assembly.GetEntryAssembly().Location);
                        if (icon == null)
                        {
                            break;
                        }

                        var val = SendMessage(helpViewerProcess.MainWindowHandle,
128,   // change icon
1,     // icon type : small
icon.Handle);
                        break;

                    }
                    Thread.Sleep(200);
                }
                while (System.Environment.TickCount - tick <= 8000);
            }
        }
        #endregion
    }

    internal class HelpKeyGesture
    {
        #region public methods
        /// <summary>
        /// Sets the help key in the application using application config settings for help key and help key modifier.
        /// </summary>
        /// <param name="configHelpKey">The help key from config.</param>
        /// <param name="configHelpKeyModifier">The help key modifier from config.</param>
        /// <exception cref="System.ArgumentException">
        /// The application help key '{0}' not supported! Use the System.Windows.Input.Key values.
        /// or
        /// The application help key modifier '{0}' not supported! Use the System.Windows.Input.ModifierKeys values.
        /// </exception>
        internal static void SetHelpKey(string configHelpKey, string configHelpKeyModifier)
        {
            if (!string.IsNullOrWhiteSpace(configHelpKey))
            {
                var keyModifiers = ModifierKeys.None;

                Key key;
                if (Enum.TryParse(configHelpKey, out key))
                {
                    if (!string.IsNullOrWhiteSpace(configHelpKeyModifier)
                        && !Enum.TryParse(configHelpKeyModifier, out keyModifiers))
                    {
                        throw new ArgumentException(
                            string.Format(
                                "The application help key modifier '{0}' not supported! Use the System.Windows.Input.ModifierKeys values.",
                                configHelpKeyModifier));
                    }
                }
                else
                {
                    throw new ArgumentException(
                        string.Format(
                            "The application help key '{0}' not supported! Use the System.Windows.Input.Key values.",
                            configHelpKey));
                }


                // remove current help key binding. usually its F1
                if (ApplicationCommands.Help.InputGestures.Count > 0)
                {
                    ApplicationCommands.Help.InputGestures.RemoveAt(0);
                }

                // register new help key binding. set help key via application config.
                ApplicationCommands.Help.InputGestures.Add(new KeyGesture(key, keyModifiers));
            }
        }

        #endregion
    }
}
