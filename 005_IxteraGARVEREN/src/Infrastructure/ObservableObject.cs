using System.ComponentModel;
using System.Windows;

namespace Ixtera.GARVEREN.Infrastructure
{
	/// <summary>
	///     Generic observable object. Every value can be propagated and bound via WPF based events andbindings
	/// </summary>
	/// <typeparam name="T"> Any type </typeparam>
	public class ObservableObject<T> : FrameworkElement, INotifyPropertyChanged
	{
		/// <summary>
		///     Generic dependency property declaration
		/// </summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(T),
			typeof(ObservableObject<T>),
			new PropertyMetadata(ValueChangedCallback)
			);

		/// <summary>
		///     Geterated propertychanged event for listners
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		///     The propagated value
		/// </summary>
		public T Value
		{
			get { return (T) GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		/// <summary>
		///     Dependency event handler
		/// </summary>
		private static void ValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var observable = (ObservableObject<T>) d;
			PropertyChangedEventHandler handler = observable.PropertyChanged;
			if (handler != null)
			{
				handler(observable, new PropertyChangedEventArgs("Value"));
			}
		}
	}
}
