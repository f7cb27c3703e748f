/*
 * Declares a contract with two parameterless void methods, Process and Terminate.
 */
namespace Ixtera.GARVEREN.Notification
{
    public interface INotificationBehavior
    {
        void Process();
        void Terminate();
    }   
}
