namespace Ixtera.GARVEREN.Logging
{
    /// <summary>
    /// The kind of a log entry; Debug entries go to the console only.
    /// </summary>
    public enum Category
    {
        Debug,
        Info,
        Warn,
        Error,
        Exception
    }
}
