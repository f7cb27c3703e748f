using Ixtera.GARVEREN.Infrastructure;
using System;
using System.ComponentModel.Composition;

namespace Ixtera.Powertools
{
    /// <summary>
    /// Stores information about the application.
    /// </summary>
    [Export(typeof(IAppInfo))]
    public class AppInfo : IAppInfo
    {
        #region private fields

        /// <summary>
        /// The smalll application icon uri.
        /// </summary>
        private Uri imageSmall = new Uri("pack://application:,,,/Powertools;component/Resources/app.ico", UriKind.RelativeOrAbsolute);

        #endregion private fields

        #region public properties

        /// <summary>
        /// Gets the id of the application.
        /// </summary>
        public string Id
        {
            get
            {
                // Identifies the application; keep it stable, as other parts may use it as a key.
                return "Ixtera.Powertools";
            }
        }

        /// <summary>
        /// Gets the title of the application used in the user interface.
        /// </summary>
        public string Title
        {
            get
            {
                return "Ixtera Powertools";
            }
        }

        /// <summary>
        /// Gets the description about the application used in the user interface.
        /// </summary>
        public string Description
        {
            get
            {
                // No description is given; the UI gets an empty string, not null.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the small application icon.
        /// </summary>
        public Uri IconUri
        {
            get
            {
                // Pack URI into this assembly's Resources folder; the file must be built as a
                // Resource, or loading the shell icon fails.
                return this.imageSmall;
            }
        }

        /// <summary>
        /// Gets the large application icon.
        /// </summary>
        public Uri ImageLarge
        {
            get
            {
                // No large image is given; callers get null.
                return null;
            }
        }

        #endregion public properties
    }
}
