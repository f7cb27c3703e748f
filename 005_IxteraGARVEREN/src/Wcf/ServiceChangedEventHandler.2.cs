namespace Ixtera.GARVEREN.WCF
{
	/// <summary>
	/// Delegate for the <see cref="ServiceChangedEventArgs"/>
	/// </summary>
	public delegate void ServiceChangedEventHandler(object sender, ServiceChangedEventArgs e);
}
