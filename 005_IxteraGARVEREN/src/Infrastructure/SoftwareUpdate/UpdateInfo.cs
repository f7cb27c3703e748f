namespace Ixtera.GARVEREN.Infrastructure.SoftwareUpdate
{
    using System;

    /// <summary>
    /// The info object representing a software update
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public UpdateInfo(string fileName, Version version, UpdateLocation fileLocation)
        {
            this.FileName = fileName;
            this.Version = version;
            this.UpdateLocation = fileLocation;
        }

        #region Properties

        /// <summary>
        /// Gets the update file name
        /// </summary>
        public string FileName { get; }

        /// <summary>
        /// Gets the update file location
        /// </summary>
        public UpdateLocation UpdateLocation { get; }

        /// <summary>
        /// Gets the version info
        /// </summary>
        public Version Version { get; }

        #endregion
    }
}
