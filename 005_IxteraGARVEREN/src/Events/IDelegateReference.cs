using System;

namespace Ixtera.GARVEREN.Events
{
	/// <summary>
	/// represents a Delegate that can be invoked via an underlying property.
	/// </summary>
	public interface IDelegateReference
	{
		/// <summary>
		/// Gets the property to the delegate target
		/// </summary>
		Delegate Target { get; }
	}
}
