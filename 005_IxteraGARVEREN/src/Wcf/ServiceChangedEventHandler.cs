namespace Ixtera.GARVEREN.Wcf
{
    /// <summary>
    /// Denotes a Delegate for holding a method that receives information about that service that has been changed.
    /// </summary>
    /// <param name="sender">Object that raised the event</param>
    /// <param name="e">Information about the service that has been changed</param>
    public delegate void ServiceChangedEventHandler(object sender, ServiceChangedEventArgs e);
}
