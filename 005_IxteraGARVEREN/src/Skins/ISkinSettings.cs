namespace Ixtera.GARVEREN.Skins
{
    /// <summary>
    /// Defines a storable skin setting.
    /// </summary>
    public interface ISkinSettings
    {
        /// <summary>
        /// Restores the skin setting.
        /// </summary>
        void Restore();

        /// <summary>
        /// Stores the skin setting.
        /// </summary>
        void Store();
    }
}
