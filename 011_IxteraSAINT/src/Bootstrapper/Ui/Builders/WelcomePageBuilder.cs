/*
 * Collects the setup for the installer's first page and builds the WPF view for an install,
 * uninstall or upgrade run. The setup covers named installation types with their package ids,
 * prerequisite checks keyed by launch type and install type, texts, and an optional EULA. Fluent
 * setters fill the private fields before one of the Build methods reads them. Each Build method
 * gets its checks from CreatePrerequisites for its launch type, falling back to an
 * always-successful check. Build, BuildUpgrade and PrepareResume also write each install type's
 * package ids into the bootstrapper. CheckConfiguration runs separately against a build
 * directory's Bundle.wxs and reports whether the EULA can be found in the payload.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Welcome;
using Ixtera.SAINT.Bootstrapper.Ui.Views;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders
{
    public class WelcomePageBuilder
    {
        /// <summary>
        /// A sentinel key made by casting -1. It stores prerequisites registered without a specific
        /// install type. Build reads this key on its own to collect page-wide checks.
        /// </summary>
        private static readonly InstallType AnyInstallType = (InstallType)(-1);

        private string eula;
        /// <summary>
        /// Set by AddInstallationType. While it is false, Build adds a default "Install" entry for
        /// InstallType.Client.
        /// </summary>
        private bool hasInstallationtypes;
        private readonly IList<InstallationType> installationTypes;
        /// <summary>
        /// Maps launch type, then install type, to that type's list of checks. Inner dictionaries
        /// and lists are created lazily by AddPrerequisites.
        /// </summary>
        private readonly IDictionary<LaunchType, IDictionary<InstallType, IList<Func<IBootstrapper, ValidationResult>>>> prerequisites;
        private string uninstallText;
        private string upgradeWelcomeText;
        private string welcomeText;

        internal WelcomePageBuilder()
        {
            installationTypes = new List<InstallationType>();
            prerequisites = new Dictionary<LaunchType, IDictionary<InstallType, IList<Func<IBootstrapper, ValidationResult>>>>();

            this.hasInstallationtypes = false;
            // The EULA starts as null, which makes CheckConfiguration search the payload for a
            // file named eula.* instead of a configured name.
            this.welcomeText = Resources.Resources.InstallationWelcomeText;
            this.eula = null;
        }

        public WelcomePageBuilder AddInstallationType(string caption, InstallType installType, params string[] packageIds)
        {
            // Each InstallType may be added only once. Adding Server twice throws
            // ArgumentException naming the installType parameter, even if the captions differ.
            if (installationTypes.All(x => x.InstallType != installType))
            {
                hasInstallationtypes = true;
                this.installationTypes.Add(new InstallationType(caption, installType, packageIds));
            }
            else
                throw new ArgumentException($"The installType {installType} was already added!", nameof(installType));
            return this;
        }

        public WelcomePageBuilder AddPrerequisites(Func<IBootstrapper, ValidationResult> prerequisitesFunc, params LaunchType[] launchTypes)
        {
            // Registers the check under the sentinel key. The overload below then also copies it
            // to each concrete install type.
            return AddPrerequisites(prerequisitesFunc, AnyInstallType, launchTypes);
        }

        public WelcomePageBuilder AddPrerequisites(Func<IBootstrapper, ValidationResult> prerequisitesFunc, InstallType installType, params LaunchType[] launchTypes)
        {
            // A null or empty launch-type list means the check applies to install, uninstall and
            // upgrade.
            if (launchTypes == null || !launchTypes.Any())
            {
                launchTypes = new[] { LaunchType.Install, LaunchType.Uninstall, LaunchType.Upgrade };
            }

            foreach (var launchType in launchTypes)
            {
                if (!prerequisites.ContainsKey(launchType))
                {
                    prerequisites.Add(launchType, new Dictionary<InstallType, IList<Func<IBootstrapper, ValidationResult>>>());
                }

                var installTypes = prerequisites[launchType];

                if (!installTypes.ContainsKey(installType))
                {
                    installTypes.Add(installType, new List<Func<IBootstrapper, ValidationResult>>());
                }

                // Duplicates are not filtered. Registering the same delegate twice for a key makes
                // it appear twice in that list.
                installTypes[installType].Add(prerequisitesFunc);
            }

            // The recursive calls pass concrete install types, so they stop after one level.
            // Example: AddPrerequisites(f) with no launch types adds f under 3 launch types × 4
            // keys (the sentinel plus Client, ClientServer and Server), which is 12 list entries
            // in all.
            if (installType == AnyInstallType)
            {
                AddPrerequisites(prerequisitesFunc, InstallType.Client, launchTypes);
                AddPrerequisites(prerequisitesFunc, InstallType.ClientServer, launchTypes);
                AddPrerequisites(prerequisitesFunc, InstallType.Server, launchTypes);
            }
            return this;
        }

        public WelcomePageBuilder SetEula(string eula)
        {
            this.eula = eula;
            return this;
        }

        public WelcomePageBuilder SetUninstallText(string uninstallText)
        {
            this.uninstallText = uninstallText;
            return this;
        }

        public WelcomePageBuilder SetUpgradeWelcomeText(string upgradeWelcomeText)
        {
            this.upgradeWelcomeText = upgradeWelcomeText;
            return this;
        }

        public WelcomePageBuilder SetWelcomeText(string welcomeText)
        {
            this.welcomeText = welcomeText;
            return this;
        }

        internal WelcomePage Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, LaunchType launchType, bool isRebootRequired)
        {
            // The default entry goes into the stored list itself. SetPackagesInWixBoostrapper
            // therefore sees it too and maps Client to an empty package set, because its package
            // ids are null.
            if (!hasInstallationtypes)
            {
                installationTypes.Add(new InstallationType("Install", InstallType.Client, null));
            }

            var prerequisites = CreatePrerequisites(launchType);

            var installationTypeViewModels = new ObservableCollection<InstallationTypeViewModel>();

            foreach (var installationType in installationTypes)
            {
                // An install type with no registered checks for this launch type gets a single
                // check that always returns success.
                var prerequisitesCollection = prerequisites.ContainsKey(installationType.InstallType)
                    ? prerequisites[installationType.InstallType]
                    : new List<Func<IBootstrapper, ValidationResult>> { x => ValidationResult.Success };

                installationTypeViewModels.Add(new InstallationTypeViewModel(wizard, bootstrapper, installationType.Caption,
                    installationType.InstallType, isRebootRequired, prerequisitesCollection));
            }

            // Checks stored under the sentinel key apply to the whole page. This list is empty
            // when no launch-type-wide registration exists, because the default map from
            // CreatePrerequisites has no sentinel key.
            var everyInstallTypePrerequisites = prerequisites.Where(it => it.Key == AnyInstallType)
                .SelectMany(it => it.Value).ToList();

            var viewModel = new WelcomePageViewModel(installationTypeViewModels, everyInstallTypePrerequisites,
                eula, welcomeText, isRebootRequired, bootstrapper);

            var view = new WelcomePage()
            {
                DataContext = viewModel
            };

            // Runs after the view is built, so the bootstrapper's package mapping reflects every
            // installation type, including the default added above.
            SetPackagesInWixBoostrapper(bootstrapper);

            return view;
        }

        internal UninstallUpgradeWelcomePage BuildUninstall(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, bool isRebootRequired)
        {
            // The default text is written back into the field, so later calls reuse it without
            // checking the resource again.
            if (uninstallText == null)
            {
                uninstallText = Resources.Resources.UninstallationWelcomeText;
            }

            var prerequisites = CreatePrerequisites(LaunchType.Uninstall);

            // Only the checks for the install type the bootstrapper reports as current are used.
            // If none are registered, or the list is null, the always-success check is used
            // instead.
            var installType = bootstrapper.CurrentInstallType;

            var preRequisitItem = prerequisites.ContainsKey(installType) &&
                                  prerequisites[installType] != null
                ? prerequisites[installType]
                : new List<Func<IBootstrapper, ValidationResult>> { x => ValidationResult.Success };

            // Unlike Build and BuildUpgrade, this method leaves the bootstrapper's install-type
            // package mapping as it is.
            var viewModel = new ViewModels.UninstallUpgradeWelcomePageViewModel(wizard, bootstrapper, uninstallText,
                "Uninstall", preRequisitItem, isRebootRequired, false);

            var welcomePage = new UninstallUpgradeWelcomePage()
            {
                DataContext = viewModel
            };

            return welcomePage;
        }

        /// <summary>
        /// Updates only the install-type package mapping and creates no page.
        /// </summary>
        internal void PrepareResume(IBootstrapperInternal bootstrapper)
        {
            SetPackagesInWixBoostrapper(bootstrapper);
        }

        internal UninstallUpgradeWelcomePage BuildUpgrade(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, bool isRebootRequired)
        {
            var prerequisites = CreatePrerequisites(LaunchType.Upgrade);

            var installType = bootstrapper.CurrentInstallType;

            var preRequisitItem = prerequisites.ContainsKey(installType) &&
                                  prerequisites[installType] != null
                ? prerequisites[installType]
                : new List<Func<IBootstrapper, ValidationResult>> { x => ValidationResult.Success };

            // Falls back to welcomeText, which starts as the installation resource text unless
            // SetWelcomeText replaced it.
            var viewModel = new ViewModels.UninstallUpgradeWelcomePageViewModel(wizard, bootstrapper, upgradeWelcomeText ?? welcomeText, "Upgrade",
                preRequisitItem, isRebootRequired, true);

            var welcomePage = new UninstallUpgradeWelcomePage()
            {
                DataContext = viewModel
            };

            SetPackagesInWixBoostrapper(bootstrapper);

            return welcomePage;
        }

        /// <summary>
        /// Bundle.wxs must exist in buildDirectory. It is loaded by GetPayloadElements, and any
        /// load error propagates to the caller.
        /// </summary>
        internal ConfigValidationResult CheckConfiguration(string buildDirectory)
        {
            //check if the bundel contains an eula:
            //1. if an eula is declared in code we will test if it is present in the setup package
            //2. if no eula is declared we will try if we can find an eula by file name
            var payloadElements = GetPayloadElements(buildDirectory);

            if (this.eula == null)
            {
                // Matches a name that is exactly eula.<ext>, or ends with a slash or backslash
                // followed by eula.<ext>, where <ext> has no dot. "Docs\EULA.rtf" matches, while
                // "myeula.rtf" and "eula.en.rtf" do not.
                var regex = new Regex(@"(?:^|\\|\/)eula\.[^\.]+$", RegexOptions.IgnoreCase);

                foreach (var element in payloadElements)
                {
                    // Uses the Payload's Name attribute first. Otherwise it takes the file-name
                    // part of SourceFile, and uses an empty string when both are absent.
                    var fileName = element.Attribute("Name")?.Value ??
                                   Path.GetFileName(element.Attribute("SourceFile")?.Value) ?? string.Empty;

                    var isEulaFile = regex.Match(fileName).Success;
                    if (isEulaFile)
                    {
                        return new ConfigValidationResult(ConfigValidationResultType.Success, "Ok", string.Empty,
                            ErrorType.None);
                    }
                }

                // A missing EULA is only a warning in this branch. The range points at the
                // BootstrapperApplicationRef element in Bundle.wxs.
                return new ConfigValidationResult(ConfigValidationResultType.Warning, "You have configured no Eula. You can either configure the Eula specifically in Configuration.cs or add an Eula to the payload using the file name convention 'eula.*'.", Path.Combine(buildDirectory, "Bundle.wxs"), ErrorType.NoEulaFound)
                {
                    Range = GetPayloadRange(buildDirectory)
                };
            }
            else
            {
                var fileFound = false;
                foreach (var element in payloadElements)
                {
                    // The Name attribute can keep a relative folder, so Name "Docs\License.rtf"
                    // matches a configured eula of "docs\license.rtf". A SourceFile value is
                    // reduced to its bare file name first.
                    var fileName = element.Attribute("Name")?.Value ??
                                   Path.GetFileName(element.Attribute("SourceFile")?.Value) ?? string.Empty;

                    //Path.GetFullPath(fileName) is combining the current working directory with relative file path or keeps absolute path
                    if (Path.GetFullPath(fileName).Equals(Path.GetFullPath(eula), StringComparison.OrdinalIgnoreCase))
                    {
                        fileFound = true;

                        break;
                    }
                }

                if (fileFound)
                    return new ConfigValidationResult(ConfigValidationResultType.Success, Resources.Resources.OkCaption,
                        string.Empty, ErrorType.None);

                // Once a EULA has been configured explicitly, failing to find it is an error
                // rather than a warning.
                return new ConfigValidationResult(ConfigValidationResultType.Error, "No matching file for the configured eula '" + eula + "' found in the payload!", Path.Combine(buildDirectory, "Bundle.wxs"), ErrorType.EulaMissing)
                {
                    Range = GetPayloadRange(buildDirectory)
                };
            }
        }

        private IDictionary<InstallType, IList<Func<IBootstrapper, ValidationResult>>> CreatePrerequisites(LaunchType launchType)
        {
            IDictionary<InstallType, IList<Func<IBootstrapper, ValidationResult>>> prerequisites;

            // A launch type that was registered wins even if it only holds some install types.
            // Callers therefore still check ContainsKey for the install type they need.
            if (this.prerequisites.ContainsKey(launchType) &&
                this.prerequisites[launchType] != null)
            {
                prerequisites = this.prerequisites[launchType];
            }
            else
            {
                // All three install types share this single list instance.
                var validationResultSuccessFunc = new List<Func<IBootstrapper, ValidationResult>> { x => ValidationResult.Success };

                prerequisites = new Dictionary<InstallType, IList<Func<IBootstrapper, ValidationResult>>>
                {
                    {InstallType.Client, validationResultSuccessFunc},
                    {InstallType.Server, validationResultSuccessFunc},
                    {InstallType.ClientServer, validationResultSuccessFunc}
                };
            }

            return prerequisites;
        }

        private IEnumerable<XElement> GetPayloadElements(string buildDirectory)
        {
            var bundleXml = XElement.Load(Path.Combine(buildDirectory, "Bundle.wxs"));

            // Only elements in the WiX 3 namespace are found. Payloads are taken only from
            // Bundle/BootstrapperApplicationRef directly under the root element.
            XNamespace wix = "http://schemas.microsoft.com/wix/2006/wi";

            var payloads = bundleXml.Elements(wix + "Bundle").Elements(wix + "BootstrapperApplicationRef").Elements(wix + "Payload");

            return payloads;
        }

        /// <summary>
        /// Locates the BootstrapperApplicationRef element in Bundle.wxs for error reporting. The
        /// start is where the reader first meets a node with that name. The end is the next node
        /// with the same name, normally its end tag. A missing file or any exception gives the
        /// range 0,0,0,0.
        /// </summary>
        private Range GetPayloadRange(string buildDirectory)
        {
            var startLine = 0;
            var startColumn = 0;
            var endLine = 0;
            var endColumn = 0;

            try
            {
                var filePath = Path.Combine(buildDirectory, "Bundle.wxs");

                if (File.Exists(filePath))
                {
                    using (var reader = new XmlTextReader(filePath))
                    {
                        // Turns off resolution of external DTDs and entities referenced by the
                        // file.
                        reader.XmlResolver = null;

                        // If no such element exists, this loop reads to the end of the document,
                        // and the position recorded is wherever the reader stopped.
                        while (reader.Read() && reader.Name != "BootstrapperApplicationRef"){}

                        startLine = reader.LineNumber;
                        startColumn = reader.LinePosition;

                        // A self-closing element produces no end-tag node. This loop then runs on
                        // to the next element with that name, or to the end of the file.
                        while (reader.Read() && reader.Name != "BootstrapperApplicationRef")
                        {
                        }

                        endLine = reader.LineNumber;
                        endColumn = reader.LinePosition;
                    }
                }
            }
            catch
            {
                // All four values are reset, so a failure in the middle of scanning never yields a
                // half-filled range.
                startLine = 0;
                startColumn = 0;
                endLine = 0;
                endColumn = 0;
            }

            return new Range(startLine, startColumn, endLine, endColumn);
        }

        private void SetPackagesInWixBoostrapper(IBootstrapperInternal bootstrapper)
        {
            foreach (var installationType in this.installationTypes)
            {
                // Overwrites the bootstrapper's entry for each configured install type. Null
                // package ids become an empty set, and repeated ids collapse into one. Entries for
                // install types not in this list are left unchanged.
                bootstrapper.InstallTypePackages[installationType.InstallType] =
                    new HashSet<string>(installationType.PackageIds ?? Enumerable.Empty<string>());
            }
        }

        /// <summary>
        /// An immutable record of one selectable installation type. PackageIds may be null, as for
        /// the default entry that Build adds.
        /// </summary>
        private struct InstallationType
        {
            public InstallationType(string caption, InstallType installType, IEnumerable<string> packageIds)
            {
                Caption = caption;
                InstallType = installType;
                PackageIds = packageIds;
            }

            public string Caption { get; }
            public InstallType InstallType { get; }
            public IEnumerable<string> PackageIds { get; }
        }
    }
}
