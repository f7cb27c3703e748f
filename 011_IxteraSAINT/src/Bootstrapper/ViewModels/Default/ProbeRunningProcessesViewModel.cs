/*
 * Holds the installer back while any configured program is running. ReadConfiguration turns each
 * configured pair into a process name and a display name. On activation, and again whenever the
 * user picks the check command, every name is looked up among the running processes. If none is
 * found, the mask requests "Next" at once. Otherwise the matches are shown in
 * ConflictingProcesses, and the mask stays until a later check finds none or the user chooses
 * "Cancel".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Notification;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Resources;

namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    /// <summary>
    /// Handles the <see cref="Process"/> probing mask.
    /// </summary>
    [Export(typeof(IDialogMaskViewModel))]
    public class ProbeRunningProcessesViewModel : DialogMaskBase
    {
        #region Fields
        
        private ICollection<GARVERENCommand> maskCommands;
        
        /// <summary>
        /// Set only by ReadConfiguration, which must run before activation; while it is null, the
        /// check throws a NullReferenceException.
        /// </summary>
        private IList<ProbingProcessInfo> probingInfo;

        #endregion
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ProbeRunningProcessesViewModel"/> class.
        /// The constructor initializes the informtaion about the processes to probe and inintializes the commands of the view-model.
        /// </summary>
        [ImportingConstructor]
        public ProbeRunningProcessesViewModel()
            : this("Default.ProbeRunningProcesses")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProbeRunningProcessesViewModel" /> class.
        /// </summary>
        /// <param name="maskId">The mask id.</param>
        protected ProbeRunningProcessesViewModel(string maskId)
            : base(maskId)
        {
            // Created once here and never replaced, so only its contents change; as an
            // ObservableCollection it raises a change notification for each Clear and Add.
            this.ConflictingProcesses = new ObservableCollection<ProbingProcessInfo>();

            // The List constructor runs the iterator right away, giving the check command first
            // and the cancel command second.
            this.maskCommands = new List<GARVERENCommand>(this.InitializeCommands());
        }

        #endregion

        #region Properties

        /// <summary>
        /// Commands available on the main application mask.
        /// </summary>
        /// <value>
        /// The commands.
        /// </value>
        public override ICollection<GARVERENCommand> MaskCommands
        {
            get
            {
                return this.maskCommands;
            }
        }

        /// <summary>
        /// Gets the conflicting processes.
        /// </summary>
        /// <value>
        /// The conflicting processes.
        /// </value>
        public ObservableCollection<ProbingProcessInfo> ConflictingProcesses { get; private set; }

        #endregion
        #region Methods

        /// <summary>
        /// Performs the <see cref="IDialogMaskViewModel" />'s activation after it has been set to the current <see cref="IDialogMaskViewModel" /> by the <see cref="IDialogMaskRouter" />.
        /// <para/>
        /// Derived classes can override this method, however the base class should be called to keep consistency of the mask transition behavior.
        /// </summary>
        public override void OnDialogMaskActivated()
        {
            this.CheckConflictingProcessesAndProceed();
        }

        /// <summary>
        /// Reads the configuration of the <see cref="IDialogMaskViewModel" />.
        /// The expected values are:
        /// ...+ProcessNameItem1
        /// ...+ProcessDisplayNameItem1
        /// ...+ProcessNameItem2
        /// ...+ProcessDisplayNameItem2
        /// ...+...
        /// </summary>
        /// <param name="configuration">The raw serialized configuration.</param>
        public override void ReadConfiguration(string configuration)
        {
            var actualConfiguration = this.GetActualConfiguration(configuration).ToList();

            // At least one entry is required, because with none every check would find nothing and
            // the mask would always pass straight to "Next".
            if (!actualConfiguration.Any())
            {
                throw new InvalidOperationException("Please provide the process information for the ProbeRunningProcesses dialog mask.");
            }

            // Each pair yields one entry, with Item1 as process name and Item2 as display name.
            // Duplicate pairs are kept, so a running program can be listed twice.
            this.probingInfo =
                new List<ProbingProcessInfo>(
                    actualConfiguration.Select(pi => new ProbingProcessInfo(pi.Item1, pi.Item2)));
        }

        /// <summary>
        /// Checks for conflicting processes and proceeds.
        /// If there is no conflicting processes the GARVEREN is requested for a mask transition.
        /// Otherwise, the conlflicting processes will be added to the conflicting process collection.
        /// </summary>
        private void CheckConflictingProcessesAndProceed()
        {
            // The busy indicator covers the whole probe and list update, and the using block
            // disposes it even if a lookup throws.
            using (new BusyIndicator())
            {
                // ToList runs the lazy query exactly once, so the list that decides the transition
                // is the same one that gets displayed.
                var conflictingProcesses = this.GetConflictingProcesses().ToList();

                // Old results are cleared first, so after a recheck only programs still running
                // remain, and on success the collection is left empty.
                this.ConflictingProcesses.Clear();

                if (!conflictingProcesses.Any())
                {
                    this.RequestMaskTransition("Next");
                }
                else
                {
                    conflictingProcesses.ForEach(this.ConflictingProcesses.Add);
                }
            }
        }

        /// <summary>
        /// Lazily keeps the configured entries that have at least one running process on the local
        /// machine. GetProcessesByName matches the name without its ".exe" extension, so "notepad"
        /// finds notepad.exe, and it returns an empty array when nothing matches.
        /// </summary>
        private IEnumerable<ProbingProcessInfo> GetConflictingProcesses()
        {
            return this.probingInfo.Where(processInfo => Process.GetProcessesByName(processInfo.ProcessName).Any());
        }

        private IEnumerable<GARVERENCommand> InitializeCommands()
        {
            // Rechecking runs the same check as activation, so once the listed programs are
            // closed, clicking it moves on via "Next".
            yield return
                new GARVERENCommand(_ => this.CheckConflictingProcessesAndProceed())
                {
                    ControlCaption = Resources.Resources.CheckConflictingProcessesText
                };

            yield return
                new GARVERENCommand(_ => this.RequestMaskTransition("Cancel"))
                {
                    ControlCaption = Resources.Resources.Cancel
                };
        }

        #endregion

        /// <summary>
        /// Holds the information required to detect conflicting processes and handle them.
        /// </summary>
        public class ProbingProcessInfo
        {
            #region Construction
            /// <summary>
            /// Initializes a new instance of the <see cref="ProbingProcessInfo"/> class.
            /// </summary>
            /// <param name="processName">Name of the process.</param>
            /// <param name="displayName">Name of the display.</param>
            public ProbingProcessInfo(string processName, string displayName)
            {
                // Both values are stored as given, with no validation, and cannot change
                // afterwards because the setters are private and set only here.
                this.ProcessName = processName;
                this.DisplayName = displayName;
            }
            #endregion

            #region Properties

            /// <summary>
            /// Gets the display name of the conflicting process.
            /// </summary>
            /// <value>
            /// The display name.
            /// </value>
            public string DisplayName { get; private set; }

            /// <summary>
            /// Gets the name of the conflicting process.
            /// </summary>
            /// <value>
            /// The name of the process.
            /// </value>
            public string ProcessName { get; private set; }
            #endregion
        }
    }
}
