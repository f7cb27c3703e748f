/*
 * Runs as the Burn user-interface application: Run turns command-line arguments into engine
 * variables, restores saved variables, runs detection and blocks until OnDetectComplete signals,
 * then compiles an optional Configuration.cs and hands it a SaintBuilder. Runs without full UI
 * install through SilentInstall and quit with a mapped exit code; otherwise one page set is chosen
 * and shown in a WPF window whose dispatcher loop holds Run until the window closes. During
 * planning the package set of the current install type filters requests, and after apply the
 * changed variables are saved to an XML settings file, or that file is removed after an uninstall.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Xml.Serialization;
using Microsoft.CSharp;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Microsoft.Win32;
using Ixtera.SAINT.Bootstrapper.Ui;
using Ixtera.SAINT.Bootstrapper.Ui.Builders;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Finish;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;
using Ixtera.SAINT.Bootstrapper.Engine;
using Ixtera.SAINT.Crypting;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Wizard.Interfaces;

namespace Ixtera.SAINT.Bootstrapper
{
	/// <summary>
	/// Implements IBootstrapper publicly and most of IBootstrapperInternal explicitly, so the
	/// wizard side reaches install-type selection, planning and window closing only through the
	/// internal interface.
	/// </summary>
	public class WixBootstrapper : BootstrapperApplication, IBootstrapper, IBootstrapperInternal
	{
		/// <summary>
		/// Set by OnDetectComplete; Run waits on it right after Engine.Detect so that isInstalled,
		/// the related-bundle fields and the forced-restart package are known before any page set
		/// is chosen.
		/// </summary>
		private readonly ManualResetEvent detectCompleteHandle = new ManualResetEvent(false);

		/// <summary>
		/// While set, OnPlanPackageBegin drops packages planned before this one and clears the
		/// field once this package is reached.
		/// </summary>
		private string afterForcedRestartPackage;
		/// <summary>
		/// Union of every install type's packages; only used to log planned packages that no
		/// install type lists. Null until SetPackagesToInstall runs.
		/// </summary>
		private HashSet<string> allConfiguredPackages;
		private Mutex instanceMutex;
		/// <summary>
		/// True only when detection reports the bundle installed and the command action is Install;
		/// Run then shows the uninstall pages.
		/// </summary>
		private bool isInstalled;
		/// <summary>
		/// Packages of the current install type; an empty set turns off install-type filtering in
		/// OnPlanPackageBegin.
		/// </summary>
		private HashSet<string> packageIdsToInstall;
		private IList<IWizardPageViewModel> pageViewModels;
		// Held as a DispatcherObject (WindowsBase) so that the class also loads where WPF is missing (the silent install under Mono).
		private DispatcherObject window;

		/// <summary>
		/// Run treats the default None together with a non-null relatedBundleVersion as a bundle of
		/// the same version and shows the same-version pages.
		/// </summary>
		internal RelatedOperation relatedBundleOperation;

		private bool allowSameVersionUpgrade;
		/// <summary>
		/// Turning on downgrade also turns on same-version upgrade, because both
		/// AllowSameVersionUpgrade getters OR this field in.
		/// </summary>
		private bool allowDowngrade;
		private Version relatedBundleVersion;
		private EngineWrapper engineWrapperInstance;
		private InstallType currentInstallType;
		/// <summary>
		/// Filled through IBootstrapperInternal.InstallTypePackages; SetPackagesToInstall picks the
		/// current set from it and builds allConfiguredPackages from all its values.
		/// </summary>
		private IDictionary<InstallType, HashSet<string>> installTypePackages;

		public WixBootstrapper()
		{
			BootstrapperApplicationData = ApplicationData.ApplicationData.CurrentDefaultApplicationData;

			packageIdsToInstall = new HashSet<string>();
			installTypePackages = new Dictionary<InstallType, HashSet<string>>();

			// An existing IBootstrapperTraceListener is pointed at this instance instead of adding
			// a second one, so a repeated construction does not duplicate trace output.
			if (!Trace.Listeners.OfType<IBootstrapperTraceListener>().Any())
			{
				Trace.Listeners.Add(new BootstrapperTraceListener(this));
			}
			else
			{
				foreach (var listener in Trace.Listeners.OfType<IBootstrapperTraceListener>())
				{
					listener.Bootstrapper = this;
				}
			}

			// Flushes after each write so trace output is not lost when the engine quits the
			// process.
			Trace.AutoFlush = true;
			BootstrapperReference.Register(this);
		}

		IEngine IBootstrapper.Engine
		{
			get { return engineWrapper; }
		}

		// Made on first use: the engine is there only once Burn's factory has created this application.
		private EngineWrapper engineWrapper => engineWrapperInstance ?? (engineWrapperInstance = new EngineWrapper(this));

		public Dispatcher Dispatcher { get; private set; }

		public bool AllowVirtualEnvironment
		{
			// Either a command-line argument of this name (any value, any casing, since Arguments
			// ignores case) or an appSettings key enables it.
			get { return (Arguments != null && Arguments.ContainsKey("AllowVirtualTest")) || ConfigurationManager.AppSettings["AllowVirtualTest"] != null; }
		}

		public ApplyRestart ApplyRestart { get; private set; }

		public IDictionary<string, string> Arguments { get; private set; }

		public bool AllowDowngrade
		{
			get { return this.allowDowngrade; }
		}

		bool IBootstrapperInternal.AllowDowngrade
		{
			get { return this.allowDowngrade; }
			set { this.allowDowngrade = value; }
		}

		public bool AllowSameVersionUpgrade
		{
			// Same rule as the explicit member below: same-version upgrade is allowed when either
			// flag is set.
			get { return allowSameVersionUpgrade || allowDowngrade; }
		}

		bool IBootstrapperInternal.AllowSameVersionUpgrade
		{
			get { return allowSameVersionUpgrade || allowDowngrade; }
			set { allowSameVersionUpgrade = value; }
		}

		public Ixtera.SAINT.Bootstrapper.ApplicationData.Interfaces.IBootstrapperApplicationData BootstrapperApplicationData { get; }

		public bool PreventArgumentPropagation
		{
			get { return (Arguments != null && Arguments.ContainsKey("PreventArgumentPropagation")) || ConfigurationManager.AppSettings["PreventArgumentPropagation"] != null; }
		}

		public Version RelatedBundleVersion
		{
			get { return relatedBundleVersion; }
		}

		public bool RestartRequested { get; set; }

		public IntPtr WindowHandle { get; private set; }

		/// <summary>
		/// Hides finish pages when a restart follows, persists changed variables for install-like
		/// actions (Unknown included), and removes the settings file only after a successful
		/// uninstall. A non-zero status becomes ApplyError. Any exception here, such as a settings
		/// write failure, is logged and becomes ApplyError with a fixed code even when Burn
		/// reported success, and base still runs so ApplyComplete subscribers are notified.
		/// </summary>
		protected override void OnApplyComplete(ApplyCompleteEventArgs args)
		{
			try
			{
				if (args.Restart == ApplyRestart.RestartRequired || args.Restart == ApplyRestart.RestartInitiated)
				{
					Deactivate<FinishPageViewModel>();
				}

				switch (LaunchAction)
				{
					case LaunchAction.Unknown:
					case LaunchAction.Install:
					case LaunchAction.Modify:
					case LaunchAction.Repair:
					case LaunchAction.UpdateReplace:
						SerializeWixVariables();
						break;
					case LaunchAction.Uninstall:
						if (args.Status == 0)
						{
							RemoveSettingsFile();
						}

						break;
				}

				ApplyRestart = args.Restart;

				if (args.Status != 0)
				{
					ApplyError = new Win32Exception(args.Status, ErrorMessageFactory.GetErrorMessage(args.Status));
				}
			}
			catch (Exception ex)
			{
				Engine.Log(LogLevel.Error, $"Exception on ApplyComplete in WixBootstrapper: {ex}");
				ApplyError = new Win32Exception(unchecked((int) 0x800735F8), Resources.Resources.UnknownErrorAfterSuccessfulApply + Environment.NewLine + ex.Message);
			}

			base.OnApplyComplete(args);
		}

		protected override void OnDetectBegin(DetectBeginEventArgs e)
		{
			base.OnDetectBegin(e);

			// Only an Install launch over an installed bundle counts; other actions leave
			// isInstalled false.
			if (e.Installed)
			{
				if (Command.Action == LaunchAction.Install)
				{
					isInstalled = true;
				}
			}
		}

		protected override void OnDetectComplete(DetectCompleteEventArgs args)
		{
			base.OnDetectComplete(args);
			detectCompleteHandle.Set();
		}

		protected override void OnDetectRelatedBundle(DetectRelatedBundleEventArgs args)
		{
			// Each related bundle overwrites both fields, so with several related bundles the last
			// one reported wins.
			relatedBundleOperation = args.Operation;
			relatedBundleVersion = args.Version;

			base.OnDetectRelatedBundle(args);

			// An upgrade or update switches the launch to UpdateReplace and resets stored install
			// state; Run then chooses the update pages from this LaunchAction.
			if (args.Operation == RelatedOperation.MajorUpgrade || args.Operation == RelatedOperation.MinorUpdate)
			{
				ApplicationData.ApplicationData.CurrentDefaultApplicationData.RelatedBundleGuid = new Guid(args.ProductCode);

				LaunchAction = LaunchAction.UpdateReplace;
				ApplicationData.ApplicationData.CurrentDefaultApplicationData.ResetInstallState();
			}
		}

		protected override void OnPlanPackageBegin(PlanPackageBeginEventArgs e)
		{
			base.OnPlanPackageBegin(e);

			// Example: with the current type mapped to {A, B}, package C is requested as None and,
			// if no type lists C, an error is logged. Depends on SetPackagesToInstall having run,
			// which Run does before showing the window.
			if (packageIdsToInstall.Any())
			{
				if (!packageIdsToInstall.Contains(e.PackageId))
				{
					e.State = RequestState.None;
				}

				if (!allConfiguredPackages.Contains(e.PackageId))
				{
					Engine.Log(LogLevel.Error, "The package " + e.PackageId + " was not configured in any package. It will never get installed!");
				}
			}

			// After a forced restart, packages planned before the restart package are set to None;
			// the restart package itself is planned Present instead of Repair, and clearing the
			// field leaves later packages untouched.
			if (!string.IsNullOrEmpty(afterForcedRestartPackage))
			{
				if (e.PackageId == afterForcedRestartPackage)
				{
					if (e.State == RequestState.Repair)
					{
						e.State = RequestState.Present;
					}

					afterForcedRestartPackage = null;
				}
				else
				{
					e.State = RequestState.None;
				}
			}
		}

		/// <summary>
		/// Releases the single-instance mutex; the process restarts only if RestartRequested was
		/// set, for example by the silent path.
		/// </summary>
		protected override void OnShutdown(ShutdownEventArgs args)
		{
			base.OnShutdown(args);
			ReleaseInstance();

			if (RestartRequested)
			{
				args.Result = Result.Restart;
			}
		}

		protected virtual IDictionary<string, string> ParseArguments()
		{
			// Skips the first element, the executable path.
			return ParseArguments(Environment.GetCommandLineArgs().Skip(1));
		}

		/// <summary>
		/// Example: "/Foo=a:b" gives Foo → "a:b" (split at the first '=' or ':' only),
		/// "-AllowVirtualTest" gives AllowVirtualTest → null, and "burn.log=x" is dropped; the
		/// "burn." test is case-sensitive. Keys ignore case, and two arguments with the same name
		/// make ToDictionary throw.
		/// </summary>
		internal static IDictionary<string, string> ParseArguments(IEnumerable<string> args)
		{
			return args
				.Select(arg => arg.TrimStart('/', '-'))
				.Select(arg => arg.Split(new[] { '=', ':' }, 2))
				.Where(arg => !arg[0].StartsWith("burn."))
				.ToDictionary(argParts => GetKnownArgumentName(argParts[0]), argParts => argParts.ElementAtOrDefault(1), StringComparer.InvariantCultureIgnoreCase);
		}

		protected override void Run()
		{
			// Blocks here until a debugger attaches or its window closes, and only if the attach
			// flag was given.
			TryAttach();

			engineWrapperInstance = new EngineWrapper(this);
			Arguments = ParseArguments();
			// Argument values are written to engine variables before migration and before saved
			// variables are restored.
			SetArgumentVariables(Arguments);

			new Legacy.ConfigurationMigration().Migrate(this);

			DeserializeWixVariables();

			Engine.Detect();
			detectCompleteHandle.WaitOne();

			// Present only when Burn resumes after restarting for a package.
			if (Engine.StringVariables.Contains("WixBundleForcedRestartPackage"))
			{
				afterForcedRestartPackage = Engine.StringVariables["WixBundleForcedRestartPackage"];
			}

			try
			{
				var mainWindow = new MainWindow();

				var saintBuilder = new SaintBuilder(mainWindow.SaintWizard, this);
				// Configuration runs before the stored install type is read, so it can register
				// the install types and their packages.
				ExecuteConfigurationFile(saintBuilder);

				// result keeps its default when the variable does not parse, and that value is
				// later passed to SetPackagesToInstall after the page set is chosen.
				if (Enum.TryParse(engineWrapper.StringVariables[SaintInternalInstalltype], out InstallType result))
				{
					this.currentInstallType = result;
				}

				// Checks the certificate of the process that launched the bundle, given by
				// WixBundleSourceProcessPath.
				var signatureIsDamage = !CertificateHelper.HasFileValidCertificate(Engine.StringVariables["WixBundleSourceProcessPath"]);

				// No UI at all, or an uninstall started with the Upgrade relation and without full
				// UI, goes down the silent path.
				if (Command.Display == Display.None || (Command.Display != Display.Full && Command.Relation == RelationType.Upgrade && Command.Action == LaunchAction.Uninstall))
				{
					// A bad signature ends a silent run with exit code 1620 before anything is
					// installed.
					if (signatureIsDamage && !SkipSignatureCheck)
					{
						Engine.Log(LogLevel.Error, Resources.Resources.SetupIsDamage);
						Engine.Quit(1620);
						return;
					}

					var silentModel = new SilentInstall(this);
					var result2 = silentModel.Install();
					var restartRequired = false;

					var exitCode = result2;
					// A restart state replaces the install result with a fixed code even when that
					// result was non-zero; e.g. result 0 with RestartRequired gives 0xBC2, which
					// is then logged through ErrorMessageFactory as non-zero.
					switch (silentModel.ApplyRestart)
					{
						case ApplyRestart.RestartRequired:
							restartRequired = true;
							exitCode = unchecked((int) 0xBC2);
							break;
						case ApplyRestart.RestartInitiated:
							restartRequired = true;
							exitCode = unchecked((int) 0x669);
							break;
					}

					if (exitCode != 0)
					{
						var message = ErrorMessageFactory.GetErrorMessage(exitCode);
						Engine.Log(LogLevel.Error, message);
					}

					Engine.Log(LogLevel.Standard, $"Silent installation finished. {silentModel.ApplyRestart}, {Command.Restart}");
					// Unknown and Automatic restart only when the install needs it, Always
					// restarts unconditionally, and other values leave RestartRequested unchanged.
					switch (Command.Restart)
					{
						case Restart.Unknown:
						case Restart.Automatic:
							RestartRequested = restartRequired;
							break;
						case Restart.Always:
							RestartRequested = true;
							break;
					}

					Engine.Quit(exitCode);
					return;
				}

				// Only interactive runs take the single-instance mutex; silent runs returned
				// above.
				var isFirstRunningInstance = IsFirstRunningInstance(Engine.StringVariables["WixBundleName"]);

				// The window and its dispatcher loop run on this thread; Dispatcher.InvokeShutdown
				// below targets it.
				Dispatcher = Dispatcher.CurrentDispatcher;

				var isSilentUninstall = Command.Action == LaunchAction.Uninstall || (isInstalled && Command.Action == LaunchAction.Install);
				// The first matching branch wins. Example: a second instance on a virtual machine
				// without any allowance gets the virtual-machine pages rather than the
				// already-running pages; uninstall skips the virtual-machine check.
				if (!isSilentUninstall && IsRunningInVirtualEnvironment() && !AllowVirtualEnvironment && !saintBuilder.IsVirtualEnviromentAllowed())
				{
					pageViewModels = saintBuilder.BuildNotInVirtualMachine().ToList();
				}
				else if (signatureIsDamage && !SkipSignatureCheck)
				{
					pageViewModels = saintBuilder.BuildInvalidSignature().ToList();
				}
				else if (!isFirstRunningInstance)
				{
					pageViewModels = saintBuilder.BuildAlreadyRunning().ToList();
				}
				else if (isSilentUninstall)
				{
					LaunchAction = LaunchAction.Uninstall;
					pageViewModels = saintBuilder.BuildUninstall(IsRebootRequired(), this.currentInstallType).ToList();
				}
				else if (this.relatedBundleOperation == RelatedOperation.Downgrade && !this.AllowDowngrade)
				{
					var relatedVersionWithoutBuildNumber = new Version(this.relatedBundleVersion.Major, this.relatedBundleVersion.Minor, this.relatedBundleVersion.Build);
					pageViewModels = saintBuilder.BuildDowngradeNotAllowed(relatedVersionWithoutBuildNumber).ToList();
				}
				else if (this.relatedBundleOperation == RelatedOperation.None && !this.AllowSameVersionUpgrade && this.relatedBundleVersion != null)
				{
					var relatedVersionWithoutBuildNumber = new Version(this.relatedBundleVersion.Major, this.relatedBundleVersion.Minor, this.relatedBundleVersion.Build);
					pageViewModels = saintBuilder.BuildSameVersionUpdateNotAllowed(relatedVersionWithoutBuildNumber).ToList();
				}
				else if (Command.Action == LaunchAction.UpdateReplace || LaunchAction == LaunchAction.UpdateReplace)
				{
					LaunchAction = LaunchAction.UpdateReplace;
					pageViewModels = saintBuilder.BuildUpdate(IsRebootRequired(), this.currentInstallType).ToList();
				}
				else if (Command.Resume == ResumeType.Reboot && !isInstalled || Command.Display == Display.Passive)
				{
					LaunchAction = LaunchAction.Install;
					pageViewModels = saintBuilder.BuildResume().ToList();
				}
				else
				{
					LaunchAction = LaunchAction.Install;
					pageViewModels = saintBuilder.Build(IsRebootRequired()).ToList();
				}

				((IBootstrapperInternal)this).SetPackagesToInstall(result);

				mainWindow.DataContext = saintBuilder.BuildMainViewModel();
				// Closing the window stops the dispatcher loop, which lets Run reach Quit(0).
				mainWindow.Closed += delegate
				{
					Dispatcher.InvokeShutdown();
				};

				window = mainWindow;
				mainWindow.Show();
				// Read after Show, since the native window exists only once the window is shown.
				WindowHandle = new WindowInteropHelper(mainWindow).Handle;

				Engine.CloseSplashScreen();

				// Begin execution of display
				Dispatcher.Run();
			}
			catch (Exception ex)
			{
				// Logs, quits with 1603 and rethrows; compile errors from Configuration.cs end up
				// here.
				Engine.Log(LogLevel.Error, ex.ToString());
				Engine.Quit(1603);
				throw;
			}

			// Reached only after the dispatcher loop ends; the silent path returns earlier with
			// its own exit code.
			Engine.Quit(0);
		}

		/// <summary>
		/// Each argument sets the engine variable of its name, if the bundle has one: to its value, or a bare flag to "yes".
		/// </summary>
		internal void SetArgumentVariables(IDictionary<string, string> arguments)
		{
			if (arguments != null)
			{
				foreach (var pair in arguments)
				{
					// Names the bundle does not define are ignored; an empty or null value sets
					// "yes".
					if (Engine.StringVariables.Contains(pair.Key) && !string.IsNullOrEmpty(pair.Value))
					{
						Engine.StringVariables[pair.Key] = pair.Value;
					}
					else if (Engine.StringVariables.Contains(pair.Key) && string.IsNullOrEmpty(pair.Value))
					{
						Engine.StringVariables[pair.Key] = "yes";
					}
				}
			}
		}

		/// <summary>
		/// Subscribing is valid only after Run has assigned the window; before that the cast
		/// dereferences null.
		/// </summary>
		event CancelEventHandler IBootstrapperInternal.Closing
		{
			add { ((Window)window).Closing += value; }
			remove { ((Window)window).Closing -= value; }
		}

		internal Win32Exception ApplyError { get; private set; }

		InstallType IBootstrapperInternal.CurrentInstallType => this.currentInstallType;

		IDictionary<InstallType, HashSet<string>> IBootstrapperInternal.InstallTypePackages => this.installTypePackages;

		internal LaunchAction LaunchAction { get; private set; }

		DispatcherObject IBootstrapperInternal.MainWindow => window;

		void IBootstrapperInternal.Close()
		{
			// Queued on the window's dispatcher, so callers on other threads, such as Burn
			// callbacks, can close it.
			window.Dispatcher.BeginInvoke(new Action(() => ((Window)window).Close()));
		}

		void IBootstrapperInternal.SetPackagesToInstall(InstallType installType)
		{
			this.currentInstallType = installType;

			// An install type with no registered packages yields an empty set, which turns off
			// planning filters for it.
			this.packageIdsToInstall = this.installTypePackages.ContainsKey(installType) ? this.installTypePackages[installType] : new HashSet<string>();
			this.allConfiguredPackages = new HashSet<string>(this.installTypePackages.Values.SelectMany(it => it));
			// Stores the chosen type in the engine variable that Run parses at startup.
			engineWrapper.StringVariables[SaintInternalInstalltype] = installType.ToString();
		}

		void IBootstrapperInternal.StartPlanning()
		{
			// UpdateReplace only selects the update pages; the engine is asked to plan Install for
			// it.
			var launchAction = LaunchAction;
			if (launchAction == LaunchAction.UpdateReplace)
			{
				launchAction = LaunchAction.Install;
			}

			Engine.Plan(launchAction);
		}

		IEngineInternal IBootstrapperInternal.Engine => engineWrapper;

		/// <summary>
		/// Points at SetupSettings.xml in a folder named after the upgrade code under the common
		/// application data and company folders; Serialize and Deserialize build the same folder
		/// inline.
		/// </summary>
		private string SettingsFilePath => Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DefaultCompanyFolderName, BootstrapperApplicationData.UpgradeCode.ToString()), DefaultSettingsFileName);

		private bool SkipSignatureCheck => (Arguments != null && Arguments.ContainsKey("saint.skipSignatureCheck")) || ConfigurationManager.AppSettings["saint.skipSignatureCheck"] != null;

		private const string DefaultCompanyFolderName = "Ixtera";

		private const string DefaultSettingsFileName = "SetupSettings.xml";

		private const string SaintInternalInstalltype = "SaintInternalInstallType";

		/// <summary>
		/// Only AllowVirtualTest gets fixed casing; other names keep theirs, which matters when
		/// SetArgumentVariables looks them up as engine variable names.
		/// </summary>
		private static string GetKnownArgumentName(string name)
		{
			if ("AllowVirtualTest".Equals(name, StringComparison.OrdinalIgnoreCase))
			{
				name = "AllowVirtualTest";
			}

			return name;
		}

		private void Deactivate<T>()
			where T : class, IWizardPageViewModel
		{
			// Does nothing before Run has built the page view models.
			if (pageViewModels != null)
			{
				foreach (var pageViewModel in pageViewModels.OfType<T>())
				{
					pageViewModel.IsVisible = false;
				}
			}
		}

		private void DeserializeWixVariables()
		{
			var x = new XmlSerializer(typeof(PersistedWixVariables));

			var settingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DefaultCompanyFolderName, BootstrapperApplicationData.UpgradeCode.ToString());
			// A missing folder or file means nothing is restored.
			if (!Directory.Exists(settingsFolder))
			{
				return;
			}

			var filePath = Path.Combine(settingsFolder, DefaultSettingsFileName);
			if (!File.Exists(filePath))
			{
				return;
			}

			using (var w = File.OpenRead(filePath))
			{
				try
				{
					var wixVariables = (PersistedWixVariables)x.Deserialize(w);
					wixVariables.Restore(this);
				}
				catch (InvalidOperationException ioex)
				{
					Engine.Log(LogLevel.Error, "There was an error deserializing Variable data " + ioex.Message);
				}
			}
		}

		/// <summary>
		/// Compiles Configuration.cs from the assembly folder, referencing each assembly named by
		/// its GetReferencedAssemblies from that folder when present and by name otherwise. Compile
		/// errors throw. The compiled type Ixtera.SAINT.Bootstrapper.Configuration must exist; a
		/// missing OnConfig is skipped, and the method is called statically with the builder.
		/// </summary>
		private void ExecuteConfigurationFile(SaintBuilder saintBuilder)
		{
			var provider = new CSharpCodeProvider();
			var location = Path.GetDirectoryName(GetType().Assembly.Location) ?? "";
			var configPath = Path.Combine(location, "Configuration.cs");

			if (File.Exists(configPath))
			{
				var assemblies = GetAssembliesFromConfig(configPath);

				var param = new CompilerParameters();
				param.ReferencedAssemblies.Add("System.dll");
				param.ReferencedAssemblies.Add("mscorlib.dll");
				param.ReferencedAssemblies.Add(Path.Combine(location, "BootstrapperCore.dll"));
				param.ReferencedAssemblies.Add(Path.Combine(location, "Ixtera.SAINT.dll"));

				foreach (var assembly in assemblies)
				{
					var dll = Path.Combine(location, assembly);
					if (File.Exists(dll))
					{
						param.ReferencedAssemblies.Add(dll);
					}
					else
					{
						param.ReferencedAssemblies.Add(assembly);
					}
				}

				param.IncludeDebugInformation = true;
				// Keeps symbols and defines TRACE so Trace calls in the configuration take effect;
				// optimizes only without a debugger.
				param.CompilerOptions += " /debug:pdbonly";
				param.CompilerOptions += " /d:TRACE";
				if (!Debugger.IsAttached)
				{
					param.CompilerOptions += " /optimize";
				}

				var result = provider.CompileAssemblyFromFile(param, configPath);
				OutputAndExitOnCompilerErrors(result);

				var type = result.CompiledAssembly.GetType("Ixtera.SAINT.Bootstrapper.Configuration");
				var method = type.GetMethod("OnConfig"); // use Ixtera.SAINT.Bootstrapper.Configuration.OnConfig
				method?.Invoke(null, new object[] { saintBuilder });
			}
		}

		/// <summary>
		/// Uses balancing groups to match the whole GetReferencedAssemblies method, nested braces
		/// included, wraps it in a standalone Configuration class referencing only System and
		/// mscorlib, compiles and invokes it. Example: a body returning { "A.dll" } yields
		/// ["A.dll"]. No match yields an empty list.
		/// </summary>
		private IEnumerable<string> GetAssembliesFromConfig(string configFile)
		{
			var fileContents = File.ReadAllText(configFile);
			var r = new Regex(@"public\s+static\s+(?:IEnumerable|IList|List)<String>\s+GetReferencedAssemblies\(\)\s*\{((?:[^{}]|(?<counter>\{)|(?<-counter>\}))+(?(counter)(?!)))\}", RegexOptions.IgnoreCase);
			var m = r.Match(fileContents);
			if (m.Success && m.Groups.Count > 0)
			{
				var refMethodContent = m.Groups[0].Value;
				var code = $"using System; using System.Collections.Generic; public class Configuration {{ {refMethodContent}}}";

				var configClassProvider = new CSharpCodeProvider();
				var loadAssemblyParam = new CompilerParameters();
				loadAssemblyParam.ReferencedAssemblies.Add("System.dll");
				loadAssemblyParam.ReferencedAssemblies.Add("mscorlib.dll");

				var configClass = configClassProvider.CompileAssemblyFromSource(loadAssemblyParam, code);
				OutputAndExitOnCompilerErrors(configClass);

				var type = configClass.CompiledAssembly.GetType("Configuration");
				var method = type.GetMethod("GetReferencedAssemblies");
				return method?.Invoke(null, new object[0]) as IEnumerable<string>;
			}

			return new List<string>();
		}

		/// <summary>
		/// Creates a Global-prefixed mutex, owned on creation, named with the bundle name. Only the
		/// creating run widens its access to built-in users; the field holds it until
		/// ReleaseInstance.
		/// </summary>
		private bool IsFirstRunningInstance(string bundleName)
		{
			var securitySettings = new MutexSecurity();
			securitySettings.AddAccessRule(new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), MutexRights.FullControl, AccessControlType.Allow));

			bool isFirstRunningInstance;

			instanceMutex = new Mutex(true, $@"Global\B3C1480D-148E-4A2C-B8C7-C019390A2064_{bundleName}", out isFirstRunningInstance);
			if (isFirstRunningInstance)
			{
				instanceMutex.SetAccessControl(securitySettings);
			}

			return isFirstRunningInstance;
		}

		private bool IsRebootRequired()
		{
			// A pending reboot is reported when the engine variable equals "1" or either servicing
			// registry key exists.
			if (Engine.StringVariables["RebootPending"]?.Equals("1") == true)
			{
				return true;
			}

			if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Component Based Servicing\RebootRequired") != null)
			{
				return true;
			}

			if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\WindowsUpdate\Auto Update\RebootRequired") != null)
			{
				return true;
			}

			return false;
		}

		private bool IsRunningInVirtualEnvironment()
		{
			// Reports a virtual machine when any computer-system Model contains either of the two
			// substrings, ignoring case.
			using (var searcher = new ManagementObjectSearcher(new SelectQuery("Select Model from Win32_ComputerSystem")))
			{
				foreach (var queryObj in searcher.Get())
				{
					var modelObject = queryObj["Model"];
					if (modelObject != null)
					{
						if (modelObject.ToString().IndexOf("virtual", StringComparison.InvariantCultureIgnoreCase) > -1 || modelObject.ToString().IndexOf("vmware", StringComparison.InvariantCultureIgnoreCase) > -1)
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		private void OutputAndExitOnCompilerErrors(CompilerResults results)
		{
			if (results.Errors.HasErrors)
			{
				var builder = new StringBuilder();
				// Every entry, warnings included, goes into the exception message once any error
				// exists.
				foreach (CompilerError error in results.Errors)
				{
					builder.AppendLine("Error (" + error.ErrorNumber + "): " + error.ErrorText);
				}

				throw new InvalidOperationException(builder.ToString());
			}
		}

		private void ReleaseInstance()
		{
			// Nulling the field makes repeated calls harmless.
			if (instanceMutex != null)
			{
				instanceMutex.Close();
				instanceMutex.Dispose();
				instanceMutex = null;
			}
		}

		/// <summary>
		/// On access denied, runs the permissions helper and retries, rethrowing if the helper
		/// fails; other I/O errors are only logged. Exceptions here reach OnApplyComplete's catch
		/// and become ApplyError.
		/// </summary>
		private void RemoveSettingsFile()
		{
			var settingPath = SettingsFilePath;

			try
			{
				DeleteFileAndDirectory(settingPath);
			}
			catch (UnauthorizedAccessException)
			{
				if (TryFixPermissions(settingPath))
				{
					DeleteFileAndDirectory(settingPath);
				}
				else
				{
					throw;
				}
			}
			catch (IOException ex1)
			{
				Engine.Log(LogLevel.Error, $"An error occured when trying to delete the settings file: {ex1}");
			}
		}

		private bool TryFixPermissions(string path)
		{
			// The helper is extracted from an embedded resource beside the assembly when absent; a
			// missing resource makes this return false.
			var fixPermissionsFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "", "Ixtera.SAINT.Permissions.exe");
			if (!File.Exists(fixPermissionsFileName))
			{
				using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ixtera.SAINT.Ixtera.SAINT.Permissions.exe"))
				{
					if (stream != null)
					{
						using (var outStream = File.Create(fixPermissionsFileName))
						{
							stream.CopyTo(outStream);
						}
					}
				}
			}

			if (File.Exists(fixPermissionsFileName))
			{
				// Passes only the last folder name: for …\<upgrade code>\SetupSettings.xml the
				// argument is the upgrade code. The "runas" verb requests elevation and needs
				// UseShellExecute.
				var directory = Path.GetFileName(Path.GetDirectoryName(path));
				var extractor = Process.Start(new ProcessStartInfo(fixPermissionsFileName)
				{
					Arguments = directory,
					UseShellExecute = true,
					Verb = "runas"
				});

				extractor?.WaitForExit();
				// Success means the helper exited with code 0.
				if (extractor?.ExitCode == 0)
				{
					return true;
				}
			}

			return false;
		}

		private static void DeleteFileAndDirectory(string path)
		{
			if (File.Exists(path))
			{
				File.Delete(path);
			}

			var directoryName = Path.GetDirectoryName(path);
			// The upgrade-code folder is removed only if it is empty afterwards; the company
			// folder is left in place.
			if (!string.IsNullOrEmpty(directoryName) && Directory.Exists(directoryName) && !Directory.GetFileSystemEntries(directoryName).Any())
			{
				Directory.Delete(directoryName);
			}
		}

		/// <summary>
		/// Hidden changed variables are stored encrypted with the hidden flag set, other changed
		/// variables as plain text.
		/// </summary>
		private void SerializeWixVariables()
		{
			var wixVariables = new PersistedWixVariables();

			IChangedVariablesProvider internalWixVariableHolder = engineWrapper;
			if (internalWixVariableHolder != null)
			{
				foreach (var key in internalWixVariableHolder.ChangedHiddenVariableNames)
				{
					var encryptedValue = Crypting.Encrypt(internalWixVariableHolder.StringVariables[key]);
					wixVariables.AddWixVariable(key, encryptedValue, true);
				}

				foreach (var key in internalWixVariableHolder.ChangedVariableNames)
				{
					var value = internalWixVariableHolder.StringVariables[key];
					wixVariables.AddWixVariable(key, value, false);
				}
			}

			var x = new XmlSerializer(typeof(PersistedWixVariables));

			var settingPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DefaultCompanyFolderName, BootstrapperApplicationData.UpgradeCode.ToString());
			// A newly created folder gives Modify rights to authenticated users so later runs
			// without elevation can rewrite the file.
			if (!Directory.Exists(settingPath))
			{
				Directory.CreateDirectory(settingPath);
				var directorySecurity = Directory.GetAccessControl(settingPath);
				directorySecurity.AddAccessRule(GetAccessRule());
				Directory.SetAccessControl(settingPath, directorySecurity);
			}

			var filename = Path.Combine(settingPath, DefaultSettingsFileName);

			// try to save it without admin rights, because we do not want to continuously ask for
			// elevation, if we do not have to
			try
			{
				// File.Create truncates an existing file, so the file holds only this run's
				// changed variables.
				using (var w = File.Create(filename))
				{
					x.Serialize(w, wixVariables);
				}
			}
			catch (UnauthorizedAccessException)
			{
				if (TryFixPermissions(filename))
				{
					using (var w = File.Create(filename))
					{
						x.Serialize(w, wixVariables);
					}
				}
				else
				{
					throw;
				}
			}

			// The file's access rule is added again after every write.
			var fileSecurity = File.GetAccessControl(filename);
			fileSecurity.AddAccessRule(GetAccessRule());
			File.SetAccessControl(filename, fileSecurity);
		}

		private FileSystemAccessRule GetAccessRule()
		{
			return new FileSystemAccessRule(
				new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null),
				FileSystemRights.Modify,
				AccessControlType.Allow);
		}

		/// <summary>
		/// With the attach flag, shows a wait window on a separate STA thread that WPF requires and
		/// runs a nested dispatcher frame. A long-running task polls once a second and ends the
		/// frame when a debugger attaches or the window closes; Join keeps Run blocked until then.
		/// </summary>
		private void TryAttach()
		{
			var shouldAttach = Environment.GetCommandLineArgs().Any(it =>
				"saint.attachDebugger".Equals(it.TrimStart('/', '-'), StringComparison.OrdinalIgnoreCase));
			if (shouldAttach)
			{
				var bootstrapperThread = new Thread(() =>
				{
					var waitForAttachWindow = new MainWindow
					{
						Height = 200,
						Width = 400
					};
					var textBlock = new TextBlock
					{
						Text = "Waiting for debugger…",
						FontSize = 26,
						HorizontalAlignment = HorizontalAlignment.Center,
						VerticalAlignment = VerticalAlignment.Center
					};
					waitForAttachWindow.Content = textBlock;
					var frame = new DispatcherFrame { Continue = true };
					waitForAttachWindow.Closed += (sender, args) => frame.Continue = false;
					waitForAttachWindow.Show();
					Task.Factory.StartNew(() =>
						{
							while (frame.Continue)
							{
								if (Debugger.IsAttached)
								{
									frame.Continue = false;
									break;
								}
								Thread.Sleep(1000);
							}
						},
						TaskCreationOptions.LongRunning);
					Dispatcher.PushFrame(frame);
				}) { IsBackground = false, Name = "DebuggerAttach" };
				bootstrapperThread.SetApartmentState(ApartmentState.STA);
				bootstrapperThread.Start();
				bootstrapperThread.Join();
			}
		}

		Command IBootstrapperInternal.Command => Command;

		/// <summary>
		/// These explicit events forward subscriptions to the matching Burn base-class events.
		/// </summary>
		event EventHandler<ApplyCompleteEventArgs> IBootstrapper.ApplyComplete
		{
			add { ApplyComplete += value; }
			remove { ApplyComplete -= value; }
		}

		event EventHandler<PlanCompleteEventArgs> IBootstrapper.PlanComplete
		{
			add { PlanComplete += value; }
			remove { PlanComplete -= value; }
		}

		event EventHandler<Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ProgressEventArgs> IBootstrapper.Progress
		{
			add { Progress += value; }
			remove { Progress -= value; }
		}

		event EventHandler<ExecuteProgressEventArgs> IBootstrapper.ExecuteProgress
		{
			add { ExecuteProgress += value; }
			remove { ExecuteProgress -= value; }
		}

		event EventHandler<ExecutePackageBeginEventArgs> IBootstrapper.ExecutePackageBegin
		{
			add { ExecutePackageBegin += value; }
			remove { ExecutePackageBegin -= value; }
		}

		event EventHandler<CacheAcquireProgressEventArgs> IBootstrapper.CacheAcquireProgress
		{
			add { CacheAcquireProgress += value; }
			remove { CacheAcquireProgress -= value; }
		}

		event EventHandler<ApplyPhaseCountArgs> IBootstrapper.ApplyPhaseCount
		{
			add { ApplyPhaseCount += value; }
			remove { ApplyPhaseCount -= value; }
		}

		event EventHandler<DetectCompleteEventArgs> IBootstrapper.DetectComplete
		{
			add { DetectComplete += value; }
			remove { DetectComplete -= value; }
		}
	}
}
