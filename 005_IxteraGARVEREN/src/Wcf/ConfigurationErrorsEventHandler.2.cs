namespace Ixtera.GARVEREN.WCF
{
	/// <summary>
	/// Delegate for the <see cref="ConfigurationErrorsEventArgs"/>
	/// </summary>
	public delegate void ConfigurationErrorsEventHandler(object sender, ConfigurationErrorsEventArgs e);
}
