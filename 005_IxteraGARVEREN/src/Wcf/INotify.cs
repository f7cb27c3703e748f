/*
 * Contract for pushing notifications to subscribed clients, with one overload for each kind of
 * argument.
 */
namespace Ixtera.GARVEREN.Wcf
{
    /// <summary>
    /// Denotes a class that is able to notify one or more clients that subscribed to a callback
    /// </summary>
    public interface INotify
    {
        /// <summary>
        /// Notify the listeners with details about a specific change
        /// </summary>
        /// <param name="args">The arguments about the change</param>
        void Notify(ServiceChangedEventArgs args);

        /// <summary>
        /// The compiler chooses this overload when it is given ConfigurationErrorsEventArgs rather
        /// than service change details.
        /// </summary>
        void Notify(ConfigurationErrorsEventArgs args);
    }
}
