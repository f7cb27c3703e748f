using System.Collections.Generic;
using System.ComponentModel.Composition;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Infrastructure;

namespace Ixtera.GARVEREN.Internals
{
	/// <summary>
	///     Class holds a list of <see cref="IClosingAware" />. If the Process() method gets invoked
	///     while dispatching, the onClosing method in the IClosingAware objects get invoked,
	///     so they can do needed actions in the closing method.
	///     DispatchBeginService takes care of that the Process() method get's invoked.
	/// </summary>
	[Export]
	internal class ClosingAwareProcessor
	{
		internal void Process()
		{
			lock (ClosingAwares)
			{
				ClosingAwares.ForEach(closingAware => closingAware.OnClosing());
				ClosingAwares.Clear();
			}
		}

		internal List<IClosingAware> ClosingAwares { get; } = new List<IClosingAware>();
	}
}
