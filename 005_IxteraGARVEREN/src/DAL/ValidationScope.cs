namespace Ixtera.GARVEREN.DAL
{
    /// <summary>
    /// Used by the "validation rules widget", such that the configuration is directly applied only in a given context:
    /// whether at client or on server level, or both at the same time.
    /// </summary>
    public enum ValidationScope { Client, Server, ClientAndServer };
}
