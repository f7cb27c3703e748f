namespace Ixtera.GARVEREN.WCF
{
	/// <summary>
	/// Interface for a notification that can be subscribed
	/// </summary>
	public interface INotify
	{
		/// <summary>
		/// Event about a service change
		/// </summary>
		void Notify(ServiceChangedEventArgs args);

		/// <summary>
		/// Event about detected configuration errors
		/// </summary>
		void Notify(ConfigurationErrorsEventArgs args);
	}
}
