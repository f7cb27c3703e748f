/*
 * Finds the modules exported with ModuleExport: all of them in stack-rank order, those whose
 * metadata meets a condition, or those that can be shown on the stage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Ixtera.GARVEREN.Modularity
{
    public interface IModuleLocator
    {
        IEnumerable<IModule> GetModules();

        IEnumerable<IModule> GetModules(Func<IModuleExport, bool> filter);

        IEnumerable<IVisualizableModule> GetVisualizableModules();
    }

    [Export(typeof(IModuleLocator))]
    public class ModuleLocator : IModuleLocator
    {
        [ImportMany(typeof(IModule), AllowRecomposition = true)]
        public IEnumerable<Lazy<IModule, IModuleExport>> Modules { get; set; } = Enumerable.Empty<Lazy<IModule, IModuleExport>>();

        public IEnumerable<IModule> GetModules()
        {
            return this.GetModules(metadata => true);
        }

        public IEnumerable<IModule> GetModules(Func<IModuleExport, bool> filter)
        {
            return this.Modules
                .Where(module => filter(module.Metadata))
                .OrderBy(module => module.Metadata.StackRank)
                .Select(module => module.Value)
                .ToList();
        }

        public IEnumerable<IVisualizableModule> GetVisualizableModules()
        {
            return this.GetModules().OfType<IVisualizableModule>().ToList();
        }
    }
}
