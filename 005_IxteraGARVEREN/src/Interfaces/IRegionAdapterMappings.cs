/*
 * Lets an implementer add its own region adapters to the Prism mappings passed to Register.
 */
using Microsoft.Practices.Prism.Regions;

namespace Ixtera.GARVEREN.Interfaces
{
	/// <summary>
	/// Interface for registration of a custom RegionAdapter
	/// </summary>
	public interface IRegionAdapterMappings
	{
		void Register(RegionAdapterMappings regionAdapterMappings);
	}
}
