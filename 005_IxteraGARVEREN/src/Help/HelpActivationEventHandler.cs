/*
 * Event handler signature taking the sender and a HelpActivationArg.
 */
namespace Ixtera.GARVEREN.Help
{	
	public delegate void HelpActivationEventHandler(object sender, HelpActivationArg args); 
}
