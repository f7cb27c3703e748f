namespace Ixtera.GARVEREN.Modularity
{
    /// <summary>
    /// Shows the modules of an application on a stage: the stage is put into a region once, and a module chosen
    /// (e.g. from the menu) is brought onto it after the module has placed its view.
    /// </summary>
    public interface IStageScrollerService
    {
        /// <summary>
        /// Puts the stage into the given region of the shell (once).
        /// </summary>
        /// <param name="regionName">The name of the region.</param>
        void Initialize(string regionName);

        /// <summary>
        /// Brings the stage of the module with the given id into view.
        /// </summary>
        /// <param name="id">The module's <see cref="IModule.Id"/>.</param>
        void MoveToStage(string id);
    }
}
