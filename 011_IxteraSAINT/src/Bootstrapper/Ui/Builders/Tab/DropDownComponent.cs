/*
 * Captures a caption, a list of drop-down items and a WiX variable name, and passes them to a new
 * DropDownViewModel on each Build call.
 */
using System.Collections.Generic;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings;
using Ixtera.SAINT.Resources;
using Ixtera.SAINT.Wizard;

namespace Ixtera.SAINT.Bootstrapper.Ui.Builders.Tab
{
    internal class DropDownComponent : IBuilderComponent
    {
        private readonly string caption;

        private readonly IList<DropDownItem> dropDownItems;

        private readonly string wixVariable;

        public DropDownComponent(string caption, IList<DropDownItem> dropDownItems, string wixVariable)
        {
            this.caption = caption;
            // Only the reference to the caller's list is stored. Items added to or removed from
            // that list before Build runs are what the view model receives.
            this.dropDownItems = dropDownItems;
            this.wixVariable = wixVariable;
        }

        public ISaintSettingComponent Build(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)
        {
            return new DropDownViewModel(wizard, bootstrapper, caption, dropDownItems, wixVariable);
        }
    }
}
