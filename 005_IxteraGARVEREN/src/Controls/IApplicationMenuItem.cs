/*
 * A module that has an entry in the application menu; choosing the entry calls OnActivate.
 */
using Ixtera.GARVEREN.Modularity;

namespace Ixtera.GARVEREN.Controls
{
    public interface IApplicationMenuItem : IVisualizableModule
    {
        void OnActivate();
    }
}
