namespace Ixtera.GARVEREN.Printing
{
    /// <summary>
    /// Denotes a delegate for a method that is called when the processing of a report has completed.
    /// </summary>
    /// <param name="sender">Object that raised the event</param>
    /// <param name="e">Information about the completed processing</param>
    public delegate void ProcessingCompletedEventHandler(object sender, ProcessingCompletedEventArgs e);
}
