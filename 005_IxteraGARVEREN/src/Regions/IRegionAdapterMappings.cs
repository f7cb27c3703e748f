/*
 * Contract for registering a whole RegionAdapterMappings instance through a single call.
 */
using Microsoft.Practices.Prism.Regions;

namespace Ixtera.GARVEREN.Regions
{
    public interface IRegionAdapterMappings
    {
        /// <summary>
        /// Register a <see cref="RegionAdapterMappings"/>.
        /// </summary>
        void Register(RegionAdapterMappings regionAdapterMappings);
    }
}
