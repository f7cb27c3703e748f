namespace Ixtera.GARVEREN.Uuid.v5
{
   /// <summary>
    /// Known Namespace IDs
    /// </summary>
    public enum KnownNamespaceId
    {
        /// <summary>
        /// Dns
        /// </summary>
        Dns,

        /// <summary>
        /// Url
        /// </summary>
        Url,

        /// <summary>
        /// Iso Oid
        /// </summary>
        IsoOid,

        /// <summary>
        /// X500
        /// </summary>
        X500
    }
}
