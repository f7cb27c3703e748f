/*
 * Collects the modules from the locator that implement IStageScrollerItem, in locator order. For
 * each one it creates a non-focusable ContentControl, attaches a new region named after the item's
 * Id, and stores the control in Controls. Controls covers all items, while Items holds only the
 * enabled ones. Items is rebuilt as a new list whenever an item raises PropertyChanged for
 * "IsEnabled", and ModuleIsEnabledChanged fires after the rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Modularity;
using Ixtera.GARVEREN.Regions;

namespace Ixtera.GARVEREN.Controls
{
    internal class StageService : IStageService
    {
        private readonly IRegionManager regionManager;
        private readonly List<IStageScrollerItem> stageScrollerItems;

        internal StageService ( IRegionManager regionManager, IModuleLocator moduleLocator)
        {
            this.regionManager = regionManager;
            stageScrollerItems = moduleLocator.GetModules().Where(module => module is IStageScrollerItem).Cast<IStageScrollerItem>().ToList();
            Initialize();
        }

        private void CreateControlsAndSetRegionNames ( IStageScrollerItem item )
        {
            ContentControl contentControl = new ContentControl();
            contentControl.Focusable = false;
            contentControl.IsTabStop = false;            
            SetRegion(contentControl, item.Id);
            // Dictionary.Add throws if the same item reaches here twice, so the locator must not
            // return a module more than once.
            Controls.Add(item, contentControl);
        }


        private void Initialize()
        {
            // Controls must exist before the loop because CreateControlsAndSetRegionNames adds to
            // it.
            Controls = new Dictionary<IStageScrollerItem, ContentControl>();
            foreach (var item in stageScrollerItems)
            {
                var notify = item as INotifyPropertyChanged;
                if (notify != null)
                    notify.PropertyChanged += OnModulePropertyChanged;
                CreateControlsAndSetRegionNames(item);
            }            
            Items = stageScrollerItems.Where(item => item.IsEnabled).ToList();
        }

        private void OnModulePropertyChanged ( object sender, PropertyChangedEventArgs args )
        {
            if(args.PropertyName == "IsEnabled")
            {
                // Copying the delegate first means a subscriber removed between the null check and
                // the call cannot cause a null invocation.
                Action handler = ModuleIsEnabledChanged;

                // Items is replaced by a new list rather than changed in place, so code holding
                // the old list reference keeps the stale contents.
                Items = stageScrollerItems.Where(module => module.IsEnabled).ToList();
                
                if(handler != null)
                    handler();
            }
        }

        private void SetRegion(DependencyObject regionTarget, string regionName)
        {
            regionManager.AttachNewRegion(regionTarget, regionName);
        }
        
        public event Action ModuleIsEnabledChanged;

        public Dictionary<IStageScrollerItem, ContentControl> Controls{ get; set;}

        public List<IStageScrollerItem> Items { get; set; }
    }
}
