/*
 * Contract that exposes a collection of regions and creates further region managers.
 */
using System.ComponentModel.Composition;

namespace Ixtera.GARVEREN.Regions
{
    public interface IRegionManager
    {
        IRegionManager CreateRegionManager();
        IRegionCollection Regions { get; }
    }
}
