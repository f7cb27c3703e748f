/*
 * Delegate type for handlers that receive a sender and ConfigurationErrorsEventArgs.
 */
namespace Ixtera.GARVEREN.Wcf
{
    public delegate void ConfigurationErrorsEventHandler(object sender, ConfigurationErrorsEventArgs e);
}
