/*
 * Persists the tree view's selection by storing the selected item's Id under a fixed key and, on
 * restore, selecting the item with that Id again; attaching also flags the tree view as having UI
 * settings.
 */
using System;
using System.Collections.Generic;

using Ixtera.GARVEREN.Behaviors;
using Ixtera.GARVEREN.Settings;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
    public class ComposableTreeViewSettingBehavior : SettingBehavior<ComposableTreeView>
    {
        private const string SelectedItemIdSettingKey = "SelectedItemIdSettingKey";

        public override void Restore(object settings)
        {
            var settingDictionary = settings as Dictionary<string, object>;
            if (settingDictionary != null && settingDictionary.ContainsKey(SelectedItemIdSettingKey))
            {
                // A stored value that is not a Guid yields null here, so restore then leaves the
                // current selection as it is.
                var treeViewItemId = settingDictionary[SelectedItemIdSettingKey] as Guid?;
                if (treeViewItemId.HasValue)
                {
                    this.AssociatedObject.SelectItem(treeViewItemId.Value);
                }
            }
        }

        public override object Store()
        {
            var settingDictionary = new Dictionary<string, object>();

            var selectedItem = this.AssociatedObject.SelectedItem as HierarchicalComposableTreeViewItem;
            // Only a selected HierarchicalComposableTreeViewItem is stored; with any other
            // selection or none, the returned dictionary stays empty and a later restore selects
            // nothing.
            if (selectedItem != null)
            {
                settingDictionary.Add(SelectedItemIdSettingKey, selectedItem.Id);    
            }
            
            return settingDictionary;
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            
            UISettings.SetHasUISettings(this.AssociatedObject, true);
        }
    }
}
