namespace Ixtera.GARVEREN.Skins.Hid.ViewModels
{
    /// <summary>
    /// Marks the view model of the module list (the main menu) that the moment view shows.
    /// </summary>
    public interface IModuleListViewModel
    {
    }
}
