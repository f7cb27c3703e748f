/*
 * Contract of PrintHelper: the printers of this machine, the default printer and a print dialog.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Management;

namespace Ixtera.GARVEREN.Printing
{
    public interface IPrintHelper
    {
        bool DoesPrinterExist(string printerName);

        ManagementObject GetDefaultPrinter();

        string GetDefaultPrinterName();

        IEnumerable<string> GetPrinterNames();

        IEnumerable<ManagementObject> GetPrinters();

        bool SetDefaultPrinter(string printerName);

        PrinterSettings ShowPrintDialog();
    }
}
