/*
 * Stand-in for the WiX Burn engine (burn.exe with its managed host mbahost.dll), which loads a managed
 * bootstrapper application such as SAINT and runs the bundle. Burn is not on these machines.
 *
 * Like Burn, it creates the application through BootstrapperCore's BootstrapperApplicationFactory, which
 * reads the wix.bootstrapper/host section of the configuration (Burn's BootstrapperCore.config) and the
 * assembly's BootstrapperApplication attribute; it holds the bundle's string, numeric and version
 * variables; and it answers Detect, Plan, Apply and Quit on its own engine thread by raising the
 * application's callbacks from the BundleDescription it is given. Nothing is installed: applying a
 * package gives the exit code and restart the description names for it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace BurnEngine
{
    public class Engine : MarshalByRefObject, IBootstrapperEngine
    {
        private const int S_OK = 0;
        private const int E_NOTFOUND = unchecked((int)0x80070490);
        private const int E_MOREDATA = unchecked((int)0x800700EA);
        private const int ERROR_INSTALL_USEREXIT = 1602;

        private readonly BundleDescription bundle;
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly BlockingCollection<Action> requests = new BlockingCollection<Action>();
        private readonly ManualResetEvent quitHandle = new ManualResetEvent(false);
        private readonly List<KeyValuePair<BundlePackage, RequestState>> plan = new List<KeyValuePair<BundlePackage, RequestState>>();

        public Engine(BundleDescription bundle)
        {
            this.bundle = bundle;
            new Thread(ProcessRequests) { IsBackground = true, Name = "Burn engine" }.Start();
        }

        /// <summary>The application that the factory created.</summary>
        private IBootstrapperApplication Application { get; set; }

        /// <summary>The exit code the application quit with, or null while it runs.</summary>
        public int? ExitCode { get; private set; }

        /// <summary>Gets or sets a variable: a string, a long or a <see cref="Version"/>; null removes it.</summary>
        public object this[string name]
        {
            get { lock (variables) { return variables.TryGetValue(name, out var value) ? value : null; } }
            set
            {
                lock (variables)
                {
                    if (value == null) variables.Remove(name);
                    else variables[name] = value is int i ? (long)i : value;
                }
            }
        }

        /// <summary>
        /// Creates the bootstrapper application as Burn's host does, for a command line of the given kind.
        /// </summary>
        public IBootstrapperApplication CreateApplication(LaunchAction action, Display display = Display.Full, Restart restart = Restart.Prompt,
            ResumeType resume = ResumeType.None, RelationType relation = RelationType.None, string commandLine = "")
        {
            var native = new NativeCommand
            {
                action = action, display = display, restart = restart, wzCommandLine = commandLine, nCmdShow = 1,
                resume = resume, relation = relation, wzLayoutDirectory = null
            };
            var pointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeCommand)));
            try
            {
                Marshal.StructureToPtr(native, pointer, false);
                var command = (Command)Marshal.PtrToStructure(pointer, typeof(Command));
                Marshal.DestroyStructure(pointer, typeof(NativeCommand));
                Application = new BootstrapperApplicationFactory().Create(this, ref command);
                return Application;
            }
            finally
            {
                Marshal.FreeHGlobal(pointer);
            }
        }

        /// <summary>Starts the application (its Run) as Burn does after creating it.</summary>
        public void Start()
        {
            Application.OnStartup();
        }

        /// <summary>Waits until the application quits; returns its exit code, or null on timeout.</summary>
        public int? WaitForQuit(TimeSpan timeout)
        {
            return quitHandle.WaitOne(timeout) ? ExitCode : null;
        }

        #region IBootstrapperEngine

        public void GetPackageCount(out int count)
        {
            count = bundle.Packages.Count;
        }

        public int GetVariableNumeric(string name, out long value)
        {
            var variable = this[name];
            value = variable is long l ? l : variable is Version v ? Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine.VersionToLong(v) : 0;
            return variable == null ? E_NOTFOUND : S_OK;
        }

        public int GetVariableString(string name, IntPtr value, ref int capacity)
        {
            var variable = this[name];
            if (variable == null)
            {
                return E_NOTFOUND;
            }

            var text = Convert.ToString(variable, CultureInfo.InvariantCulture);
            if (value == IntPtr.Zero || capacity <= text.Length)
            {
                capacity = text.Length + 1;
                return E_MOREDATA;
            }

            var chars = (text + "\0").ToCharArray();
            Marshal.Copy(chars, 0, value, chars.Length);
            capacity = text.Length;
            return S_OK;
        }

        public int GetVariableVersion(string name, out long value)
        {
            var variable = this[name];
            value = variable is Version v ? Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine.VersionToLong(v) : variable is long l ? l : 0;
            return variable == null ? E_NOTFOUND : S_OK;
        }

        public int FormatString(string format, StringBuilder result, ref int capacity)
        {
            return Answer(Format(format), result, ref capacity);
        }

        public int EscapeString(string text, StringBuilder result, ref int capacity)
        {
            return Answer(Regex.Replace(text ?? string.Empty, @"[\[\]{}]", m => "[\\" + m.Value + "]"), result, ref capacity);
        }

        /// <summary>
        /// A condition here is looked up as a single variable name after trimming. It is true when
        /// that variable exists and is neither "0" nor empty. Burn instead parses full condition
        /// expressions with comparisons and AND, OR and NOT.
        /// </summary>
        public void EvaluateCondition(string condition, out bool value)
        {
            var variable = this[condition.Trim()];
            value = variable != null && !"0".Equals(Convert.ToString(variable, CultureInfo.InvariantCulture)) && !string.Empty.Equals(variable);
        }

        /// <summary>
        /// Messages go to the console, unlike Burn, which writes them to the bundle's log file.
        /// </summary>
        void IBootstrapperEngine.Log(LogLevel level, string message)
        {
            Console.WriteLine(level + ": " + message);
        }

        public void SendEmbeddedError(int errorCode, string message, int uiHint, out int result)
        {
            result = (int)Result.Ok;
        }

        public void SendEmbeddedProgress(int progressPercentage, int overallPercentage, out int result)
        {
            result = (int)Result.Ok;
        }

        /// <summary>
        /// The bodies of SetUpdate, SetLocalSource and SetDownloadSource are empty, so the update
        /// and source locations are dropped. Burn records them and uses them later when it detects
        /// updates and acquires payloads.
        /// </summary>
        public void SetUpdate(string localSource, string downloadSource, long size, UpdateHashType hashType, byte[] hash, int hashSize)
        {
        }

        public void SetLocalSource(string packageOrContainerId, string payloadId, string path)
        {
        }

        public void SetDownloadSource(string packageOrContainerId, string payloadId, string url, string user, string password)
        {
        }

        public void SetVariableNumeric(string name, long value)
        {
            this[name] = value;
        }

        public void SetVariableString(string name, IntPtr value)
        {
            this[name] = value == IntPtr.Zero ? null : Marshal.PtrToStringUni(value);
        }

        public void SetVariableVersion(string name, long value)
        {
            this[name] = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine.LongToVersion(value);
        }

        /// <summary>
        /// This does nothing, unlike Burn, which closes the bundle's splash screen.
        /// </summary>
        public void CloseSplashScreen()
        {
        }

        public void Detect(IntPtr hwndParent)
        {
            requests.Add(RunDetect);
        }

        public void Plan(LaunchAction action)
        {
            requests.Add(() => RunPlan(action));
        }

        /// <summary>
        /// This returns success without starting anything. Burn instead launches its separate
        /// elevated engine process, which prompts for consent.
        /// </summary>
        public int Elevate(IntPtr hwndParent)
        {
            return S_OK;
        }

        public void Apply(IntPtr hwndParent)
        {
            requests.Add(RunApply);
        }

        public void Quit(int exitCode)
        {
            requests.Add(() =>
            {
                Application?.OnShutdown();
                ExitCode = exitCode;
                quitHandle.Set();
                requests.CompleteAdding();
            });
        }

        /// <summary>
        /// This does nothing, unlike Burn, which starts the approved executable named by the
        /// bundle.
        /// </summary>
        public void LaunchApprovedExe(IntPtr hwndParent, string approvedExeForElevationId, string arguments, int waitForInputIdleTimeout)
        {
        }

        #endregion

        private static int Answer(string text, StringBuilder result, ref int capacity)
        {
            if (capacity <= text.Length)
            {
                capacity = text.Length + 1;
                return E_MOREDATA;
            }

            result.Clear().Append(text);
            capacity = text.Length;
            return S_OK;
        }

        /// <summary>Replaces each [Variable] by its value, as Burn formats strings.</summary>
        private string Format(string format)
        {
            // Only bracketed names made of word characters are replaced. Escapes such as [\[] stay
            // as written, unlike Burn, which turns them into the literal character.
            return Regex.Replace(format ?? string.Empty, @"\[(\w+)\]", m => Convert.ToString(this[m.Groups[1].Value], CultureInfo.InvariantCulture) ?? string.Empty);
        }

        private void ProcessRequests()
        {
            foreach (var request in requests.GetConsumingEnumerable())
            {
                request();
            }
        }

        private void RunDetect()
        {
            var app = Application;
            app.OnDetectBegin(bundle.Installed, bundle.Packages.Count);
            foreach (var related in bundle.RelatedBundles)
            {
                app.OnDetectRelatedBundle(related.ProductCode, related.Relation, string.Empty, related.PerMachine,
                    Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine.VersionToLong(related.Version), related.Operation);
            }

            foreach (var package in bundle.Packages)
            {
                app.OnDetectPackageBegin(package.Id);
                app.OnDetectPackageComplete(package.Id, S_OK, package.State);
            }

            app.OnDetectComplete(S_OK);
        }

        private void RunPlan(LaunchAction action)
        {
            var app = Application;
            plan.Clear();
            var status = app.OnPlanBegin(bundle.Packages.Count) == Result.Cancel ? ERROR_INSTALL_USEREXIT : S_OK;
            foreach (var related in bundle.RelatedBundles.Where(it => it.Operation == RelatedOperation.MajorUpgrade || it.Operation == RelatedOperation.MinorUpdate))
            {
                var relatedState = RequestState.Absent;
                app.OnPlanRelatedBundle(related.ProductCode, ref relatedState);
            }

            foreach (var package in status == S_OK ? bundle.Packages : new List<BundlePackage>())
            {
                var requested = DefaultRequest(action);
                if (app.OnPlanPackageBegin(package.Id, ref requested) == Result.Cancel)
                {
                    status = ERROR_INSTALL_USEREXIT;
                    break;
                }

                var execute = ExecuteAction(package.State, requested);
                plan.Add(new KeyValuePair<BundlePackage, RequestState>(package, requested));
                app.OnPlanPackageComplete(package.Id, S_OK, package.State, requested, execute, ActionState.None);
            }

            app.OnPlanComplete(status);
        }

        private void RunApply()
        {
            var app = Application;
            var status = S_OK;
            var restart = ApplyRestart.None;
            var executed = plan.Where(it => ExecuteAction(it.Key.State, it.Value) != ActionState.None).ToList();

            if (app.OnApplyBegin() == Result.Cancel)
            {
                status = ERROR_INSTALL_USEREXIT;
            }
            else
            {
                app.OnApplyPhaseCount(2);
                app.OnCacheBegin();
                for (var i = 0; i < executed.Count && status == S_OK; i++)
                {
                    var id = executed[i].Key.Id;
                    app.OnCachePackageBegin(id, 1, 100);
                    if (app.OnCacheAcquireProgress(id, id, 100, 100, (i + 1) * 100 / executed.Count) == Result.Cancel)
                    {
                        status = ERROR_INSTALL_USEREXIT;
                    }

                    app.OnCachePackageComplete(id, status, 0);
                }

                app.OnCacheComplete(status);
                app.OnExecuteBegin(executed.Count);
                for (var i = 0; i < executed.Count && status == S_OK; i++)
                {
                    var package = executed[i].Key;
                    if (app.OnExecutePackageBegin(package.Id, true) == Result.Cancel
                        || app.OnExecuteProgress(package.Id, 100, (i + 1) * 100 / executed.Count) == Result.Cancel)
                    {
                        status = ERROR_INSTALL_USEREXIT;
                    }
                    else if (package.ExitCode != S_OK)
                    {
                        status = package.ExitCode;
                        app.OnError(ErrorType.WindowsInstaller, package.Id, package.ExitCode, "Package " + package.Id + " failed.", 0, 0, new string[0], 0);
                    }
                    else
                    {
                        package.State = executed[i].Value == RequestState.Absent ? PackageState.Absent : PackageState.Present;
                        restart = (ApplyRestart)Math.Max((int)restart, (int)package.Restart);
                    }

                    app.OnExecutePackageComplete(package.Id, status, status == S_OK ? package.Restart : ApplyRestart.None, 0);
                }

                app.OnExecuteComplete(status);
            }

            app.OnApplyComplete(status, restart);
        }

        private static RequestState DefaultRequest(LaunchAction action)
        {
            switch (action)
            {
                case LaunchAction.Uninstall:
                    return RequestState.Absent;
                case LaunchAction.Repair:
                    return RequestState.Repair;
                case LaunchAction.Layout:
                    return RequestState.Cache;
                case LaunchAction.Install:
                case LaunchAction.Modify:
                case LaunchAction.UpdateReplace:
                case LaunchAction.UpdateReplaceEmbedded:
                    return RequestState.Present;
                default:
                    return RequestState.None;
            }
        }

        private static ActionState ExecuteAction(PackageState state, RequestState requested)
        {
            switch (requested)
            {
                case RequestState.Present:
                    return state == PackageState.Present ? ActionState.None : ActionState.Install;
                case RequestState.Repair:
                    return ActionState.Repair;
                case RequestState.Absent:
                    return state == PackageState.Present ? ActionState.Uninstall : ActionState.None;
                default:
                    return ActionState.None;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct NativeCommand
        {
            public LaunchAction action;
            public Display display;
            public Restart restart;
            [MarshalAs(UnmanagedType.LPWStr)] public string wzCommandLine;
            public int nCmdShow;
            public ResumeType resume;
            public IntPtr hwndSplashScreen;
            public RelationType relation;
            [MarshalAs(UnmanagedType.Bool)] public bool passthrough;
            [MarshalAs(UnmanagedType.LPWStr)] public string wzLayoutDirectory;
        }
    }
}
