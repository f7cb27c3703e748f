/*
 * View model for the licence mask. On construction it reads the RTF file named by the Burn engine
 * variable LicenceFile into plain text and builds two commands, Next and Cancel. Next can only run
 * once IsAccepted is true. Changing IsAccepted triggers a re-evaluation of Next, marshalled onto
 * the bootstrapper dispatcher.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Resources;

namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    [Export(typeof(IDialogMaskViewModel))]
    public class AcceptLicenceViewModel : DialogMaskBase
    {
        private BootstrapperApplication bootstrapperApplication;
        private bool isAccepted;
        private string licence;
        private ICollection<GARVERENCommand> maskCommands;

        /// <summary>
        /// MEF uses this constructor and supplies the fixed mask id "Default.AcceptLicence".
        /// </summary>
        [ImportingConstructor]
        public AcceptLicenceViewModel(BootstrapperApplication bootstrapperApplication)
            : this("Default.AcceptLicence", bootstrapperApplication)
        {           
        }

        /// <summary>
        /// Subclasses can pass their own mask id and still reuse the licence loading and the
        /// commands.
        /// </summary>
        protected AcceptLicenceViewModel(
            string maskId, BootstrapperApplication bootstrapperApplication)
            : base(maskId)
        {
            this.bootstrapperApplication = bootstrapperApplication;

            this.TryReadLicenceFile();
            
            // Copying into a List runs the iterator once, so the same command instances are kept.
            // Next is yielded first, and the override below relies on that when it calls First().
            this.maskCommands = new List<GARVERENCommand>(InitializeCommands());
        }

        public override ICollection<GARVERENCommand> MaskCommands
        {
            get { return this.maskCommands; }
        }

        protected override void RaiseCanExecuteChanged(string propertyName)
        {
            base.RaiseCanExecuteChanged(propertyName);

            // Invoke runs synchronously on the bootstrapper dispatcher, so the Next command
            // re-queries its CanExecute, which reads IsAccepted, on that thread.
            WixBootstrapper.BootstrapperDispatcher.Invoke(
                new System.Action(() => this.maskCommands.First().RaiseCanExecuteChanged()),
                System.Windows.Threading.DispatcherPriority.Normal);
        }

        public bool IsAccepted
        {
            get
            {
                return this.isAccepted;
            }

            set
            {
                this.isAccepted = value;
                this.RaisePropertyChanged("IsAccepted");
                // The setter has no equality check, so both notifications fire even when the value
                // does not change.
                this.RaiseCanExecuteChanged("IsAccepted");
            }
        }

        public string Licence
        {
            get
            {
                return this.licence;
            }

            set
            {
                this.licence = value;
                this.RaisePropertyChanged("Licence");
            }
        }

        private IEnumerable<GARVERENCommand> InitializeCommands()
        {
            yield return new GARVERENCommand(
                a => base.RequestMaskTransition("Next"),
                a => this.IsAccepted)
            {
                ControlCaption = Resources.Resources.Next                
            };

            yield return new GARVERENCommand(a => base.RequestMaskTransition("Cancel"))
            {
                ControlCaption = Resources.Resources.Cancel
            };
        }

        private void TryReadLicenceFile()
        {
            // Without the LicenceFile variable, or without an application, Licence stays null.
            if (this.bootstrapperApplication != null && this.bootstrapperApplication.Engine.StringVariables.Contains("LicenceFile"))
            {
                string licenceFile = this.bootstrapperApplication.Engine.StringVariables["LicenceFile"];
                
                // A relative name is resolved against the directory of the executing assembly, so
                // Licence.rtf becomes that directory plus Licence.rtf. An absolute name passes
                // through Path.Combine unchanged.
                var path = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory;
                if (path != null)
                {
                    string fullFileName = Path.Combine(path.FullName, licenceFile);
                    if (File.Exists(fullFileName))
                    {
                        var flowDocument = new FlowDocument();
                        var textRange = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);
                        // The stream is loaded as RTF into a detached FlowDocument. Reading Text
                        // afterwards drops all formatting.
                        using (var reader = new StreamReader(fullFileName))
                        {
                            textRange.Load(reader.BaseStream, DataFormats.Rtf);
                        }

                        this.Licence = textRange.Text;
                    }
                }
            }
        }
    }
}
