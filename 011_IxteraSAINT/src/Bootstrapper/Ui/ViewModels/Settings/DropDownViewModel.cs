/*
 * Backs a generic drop-down setting. Each DropDownItem shows its caption and stores its value. The
 * selection starts at the item whose value matches the WiX variable's default, and Save writes the
 * selected value back to that variable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings
{
    /// <summary>
    /// Pairs a display caption with the value written to the WiX variable; ToString returns the
    /// caption for display.
    /// </summary>
    public class DropDownItem
    {
        public DropDownItem(string caption, string value)
        {
            Caption = caption;
            Value = value;
        }

        public string Caption { get; }

        public string Value { get; }

        public override string ToString()
        {
            return Caption;
        }
    }

    internal class DropDownViewModel : BaseSaintPageViewModel, ISaintSettingComponent
    {
        private readonly string wixContentVariable;
        private DropDownItem selectedDropDownItem;

        public DropDownViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper, string caption, IList<DropDownItem> dropDownItems, string wixContentVariable) :
            base(wizard, bootstrapper)
        {
            Caption = caption;
            DropDownItems = dropDownItems;
            this.wixContentVariable = wixContentVariable;
            RestoreDefaults();
        }

        public string Caption { get; }
        public IList<DropDownItem> DropDownItems { get; }
        /// <summary>
        /// Always valid, even with nothing selected.
        /// </summary>
        public bool IsValid => true;

        bool ISaintSettingComponent.IsVisible
        {
            get { return IsVisible; }
        }

        public int SelectedIndex { get; set; }

        public DropDownItem SelectedItem
        {
            get { return selectedDropDownItem; }
            set
            {
                selectedDropDownItem = value;
                // IndexOf gives -1 when the item is null or not in the list.
                SelectedIndex = DropDownItems.IndexOf(selectedDropDownItem);
                RaisePropertyChanged(nameof(SelectedItem));
            }
        }

        public bool Save()
        {
            // With nothing selected, the variable is left untouched and Save still succeeds.
            if (selectedDropDownItem != null)
            {
                SetWixVariableValue(wixContentVariable, selectedDropDownItem.Value);
            }
            return true;
        }

        public void RestoreDefaults()
        {
            // Uses an exact, case-sensitive string match on Value. Without a match the selection
            // is null and SelectedIndex becomes -1.
            SelectedItem = DropDownItems.FirstOrDefault(x => x.Value == GetWixVariableDefaultValue(wixContentVariable));
        }
    }
}
