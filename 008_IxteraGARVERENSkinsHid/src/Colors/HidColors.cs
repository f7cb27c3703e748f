using System.ComponentModel.Composition;

namespace Ixtera.GARVEREN.Skins.Hid.Colors
{
	[Export(typeof(ISkinColor))]
	public class HidColors : ISkinColor, ISkin
	{
		public string Id
		{
			get { return this.GetType().FullName; }
		}

		// Resource location needs to be changed in here and Xaml resource
		public System.Uri EntryPoint { get; } = new System.Uri( @"/Ixtera.GARVEREN.Skins.Hid;component/Colors\HidColors.xaml", System.UriKind.Relative );
	}
}
