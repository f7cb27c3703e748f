namespace Ixtera.GARVEREN.Infrastructure {
    /// <summary>
    /// You can use this interface to report a closing event from your application to the shutdown controller.
    /// The ShutdownController must have been configured to use this functionalty via ClosingAwareProcessor.
    /// </summary>
    public interface IClosingAware 
    {
        /// <summary>
        /// Closing is triggered bby the ShutdownController when you need to do some cleanup or something similar when the application is closing
        /// </summary>
        void OnClosing();
    }

}
