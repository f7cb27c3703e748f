/*
 * Contract for showing a report from print request details, with an event typed for completed
 * processing.
 */
namespace Ixtera.GARVEREN.Printing
{
    public interface IReportViewer
    {
        void ShowReport(PrintRequestArgs printRequestArgs);
        event ProcessingCompletedEventHandler ReportRendered;
    }
}
