using System;

namespace Ixtera.GARVEREN.Licensing
{
    [Serializable]
    [Obsolete("This API has been deprecated and will be removed in GARVEREN v4.0")]
    public class LicResponse
    {
        public bool ActivationKeyAlreadyUsed { get; set; }

        public bool ActivationKeyInvalid { get; set; }

        /// <summary>
        /// Gets or sets the user-friendly string describing an error with the licensing request,
        /// a non-empty value implying that an error arose.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the request caused an error and the ErrorMessage property
        /// holds an explanation for the error.
        /// </summary>
        public bool HasError { get; set; }

        public bool InvalidLicFile { get; set; }

        public int LastReturnCode { get; set; }

        public bool LicenceDemoExpired { get; set; }

        public bool LicenceDemoMode { get; set; }

        public bool LicenceExpired { get; set; }

        public bool ModuleIsNo { get; set; }

        /// <summary>
        /// Gets a value indicating whether no licence was found for the requested module.
        /// </summary>
        public bool ModuleNotFound { get; set; }

        public bool NoLicFileAccess { get; set; }

        public bool TooManyModuleUser { get; set; }
    }
}
