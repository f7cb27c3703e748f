/*
 * Exports an IProcessStarter through MEF that launches a program with a maximized window style.
 * The Process object is disposed right after Start, which releases the handle without ending the
 * started program.
 */
using System.ComponentModel.Composition;
using System.Diagnostics;

namespace Ixtera.GARVEREN.Externals
{
    [Export(typeof(IProcessStarter))]
    public class ProcessStarter : IProcessStarter
    {
        public void StartProcess(string progName)
        {
            using (Process prog = new Process())
            {
                ProcessStartInfo procInfo = new ProcessStartInfo(progName);
                procInfo.WindowStyle = ProcessWindowStyle.Maximized;
                prog.StartInfo = procInfo;
                prog.Start();
            }
        }

        public void StartProcess(string progName, string param)
        {
            using (Process prog = new Process())
            {
                ProcessStartInfo procInfo;
                // Only an exactly empty program name takes this branch. Then param is started as
                // the file itself, with no arguments. A null name goes to the two-argument
                // constructor.
                if (progName == "")
                {
                    procInfo = new ProcessStartInfo(param);
                }
                else
                {
                    procInfo = new ProcessStartInfo(progName, param);
                }

                procInfo.WindowStyle = ProcessWindowStyle.Maximized;
                prog.StartInfo = procInfo;
                prog.Start();
            }
        }
    }
}
