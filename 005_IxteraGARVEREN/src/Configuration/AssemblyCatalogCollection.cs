namespace Ixtera.GARVEREN.Configuration
{
    using System.Configuration;

    public class AssemblyCatalogCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </summary>
        /// <returns>
        /// A new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new AssemblyCatalogElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((AssemblyCatalogElement)element).Assembly;
        }
    }
}
