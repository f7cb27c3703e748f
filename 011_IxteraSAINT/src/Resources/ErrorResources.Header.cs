namespace Ixtera.SAINT.Resources {
    using System.Globalization;
    using System.Resources;

    /// <summary>
    ///   The header of the error texts: the one resource manager and culture that all slices of this class read.
    /// </summary>
    internal partial class ErrorResources {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal ErrorResources() {
        }

        internal static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("Ixtera.SAINT.Resources.ErrorResources", typeof(ErrorResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
    }
}
