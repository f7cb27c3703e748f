/*
 * The formats a report can be saved in; each value names its description and file extension.
 */
using System.ComponentModel;

namespace Ixtera.GARVEREN.Printing
{
    public enum DocumentFormat
    {
        [Description("PDF document")]
        [FileExtension(".pdf")]
        Pdf,

        [Description("XPS document")]
        [FileExtension(".xps")]
        Xps
    }
}
