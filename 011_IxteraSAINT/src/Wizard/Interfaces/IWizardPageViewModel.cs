namespace Ixtera.SAINT.Wizard.Interfaces
{
    interface IWizardPageViewModel
    {
        void OnActivate();

        // This method is triggered after OnActivate (next)
        void OnAfterActivate();

        bool IsVisible { get; set; }
    }
}
