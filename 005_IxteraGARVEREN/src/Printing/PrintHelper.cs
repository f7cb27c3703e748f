/*
 * Queries Windows printers through the WMI Win32_Printer class and returns them as
 * ManagementObjects, exported through MEF as IPrintHelper. Name checks, the default-printer
 * getters and SetDefaultPrinter all call GetPrinters, which runs a fresh query each time, so
 * nothing is cached between calls. Setting the default printer invokes the WMI SetDefaultPrinter
 * method on the matching printer object and reads its return code. ShowPrintDialog is independent
 * of WMI and returns the settings from a Windows Forms print dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using Ixtera.GARVEREN.Settings;

namespace Ixtera.GARVEREN.Printing
{
    #region Using Directives

    #endregion

    /// <summary>
    ///     Helper to interact with <see cref="PrintDocument" />
    /// </summary>
    [Export(typeof(IPrintHelper))]
    public class PrintHelper : IPrintHelper
    {
        #region Constants

        /// <summary>
        ///     The key
        /// </summary>
        public const string Key = "default Printer";

        #endregion

        #region Fields

        /// <summary>
        /// Null when the instance was built with the parameterless constructor.
        /// </summary>
        private ISettingsManager settingsManager;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PrintHelper" /> class.
        /// </summary>
        public PrintHelper()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="PrintHelper" /> class.
        /// </summary>
        /// <param name="settingsManager">Instance of <see cref="ISettingsManager" /></param>
        [ImportingConstructor]
        public PrintHelper(ISettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Determines whether the printer exists
        /// </summary>
        /// <param name="printerName">Name of the printer</param>
        /// <returns>
        ///     <c>true</c> if it exists; otherwise, <c>false</c>.
        /// </returns>
        public bool DoesPrinterExist(string printerName)
        {
            // Empty names throw ArgumentNullException just as null ones do.
            if (string.IsNullOrEmpty(printerName))
            {
                throw new ArgumentNullException("printerName");
            }

            // The match ignores case under the current culture, so "hp laser" finds "HP Laser";
            // SetDefaultPrinter instead needs an exact, case-sensitive name.
            return this.GetPrinterNames().Any(s => string.Equals(s, printerName, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        ///     Gets the default printer
        /// </summary>
        /// <returns></returns>
        public ManagementObject GetDefaultPrinter()
        {
            // The nullable cast turns a missing Default value into a non-match instead of an
            // exception; with no default printer the result is null.
            return this.GetPrinters()
                .FirstOrDefault(mo => (bool?)mo.GetPropertyValue("Default") == true);
        }

        /// <summary>
        ///     Gets the name of the default printer
        /// </summary>
        /// <returns></returns>
        public string GetDefaultPrinterName()
        {
            // The null-conditional chain gives null when there is no default printer or when its
            // Name is null.
            return this.GetDefaultPrinter()?["Name"]?.ToString();
        }

        /// <summary>
        ///     Gets the name of the printers
        /// </summary>
        /// <returns>The name of the printers</returns>
        public IEnumerable<string> GetPrinterNames()
        {
            // The names are materialised, so enumerating the result again does not repeat the WMI
            // query; a printer with a null Name would throw NullReferenceException here.
            return this.GetPrinters().Select(c => c["Name"].ToString()).ToList();
        }

        /// <summary>
        ///     Gets a collection of system printers
        /// </summary>
        /// <returns>Collection of <see cref="ManagementObject" /></returns>
        public IEnumerable<ManagementObject> GetPrinters()
        {
            // WQL query over every installed printer, run anew on each call.
            using (ManagementObjectSearcher mos = new ManagementObjectSearcher("select * from Win32_Printer"))
            using (ManagementObjectCollection results = mos.Get())
            {
                // ToList runs the query now and returns a snapshot, not a live view.
                return results.Cast<ManagementObject>().ToList();
            }
        }

        /// <summary>
        ///     Sets the default printer.
        /// </summary>
        /// <param name="printerName">Name of the printer</param>
        /// <returns>
        ///     <c>true</c> if the printer was defined; otherwise, <c>false</c>.
        /// </returns>
        public bool SetDefaultPrinter(string printerName)
        {
            if (string.IsNullOrEmpty(printerName))
            {
                throw new ArgumentNullException("printerName");
            }

            // Ordinal, case-sensitive comparison, unlike DoesPrinterExist; an unknown name returns
            // false rather than throwing.
            var printer = this.GetPrinters()
                .FirstOrDefault(mo => mo["Name"].ToString() == printerName);

            if (printer == null)
            {
                return false;
            }

            // Calls the WMI instance method with no input parameters; its ReturnValue comes back
            // in the output parameter object.
            var outParams = printer.InvokeMethod("SetDefaultPrinter", null, null);
            if (outParams != null)
            {
                // ReturnValue is an unsigned code where zero means success; any other code, such
                // as 1, makes the method return false.
                uint resposta = (uint)outParams.Properties["ReturnValue"].Value;

                return resposta == 0;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///     Shows the a dialog with printing options
        /// </summary>
        /// <returns><see cref="PrinterSettings" /></returns>
        public PrinterSettings ShowPrintDialog()
        {
            // The dialog is shown modally, and its PrinterSettings are returned only when the user
            // confirms.
            using (PrintDialog dialog = new PrintDialog())
            {
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK || result == DialogResult.Yes)
                {
                    return dialog.PrinterSettings;
                }

                // Cancel or any other result gives null, so callers must check before printing.
                return null;
            }
        }

        #endregion
    }
}
