/*
 * Contract for a pluggable subsystem: it exposes read-only display text, a stable identifier and
 * an enabled flag, and is set up through one Initialize call.
 */
namespace Ixtera.GARVEREN.Modularity
{
    /// <summary>
    /// Represents one logical subsystem of an application.
    /// </summary>
    public interface IModule
    {
        /// <summary>
        /// Short display name, distinct from Id.
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// Longer free text describing the module.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// A stable global identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Return true when the module is enabled and should be loaded otherwise false.
        /// </summary>
        bool IsEnabled { get; }

        /// <summary>
        /// Initialize the <seealso cref="IModule"/>. <seealso cref="IModule"/>s are required to describe
        /// their initial view injection strategy.
        /// </summary>
        void Initialize();
    }
}
