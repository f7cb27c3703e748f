/*
 * Wraps an action or another disposable so that the first Dispose call runs it once and every
 * later call does nothing.
 */
using System;

namespace Ixtera.GARVEREN.Infrastructure
{
	public class Disposable : IDisposable
	{
		public Disposable(Action onDisposing)
		{
			this.onDisposing = onDisposing;
		}

		public Disposable(IDisposable disposable)
			: this(disposable.Dispose)
		{
		}

		protected Disposable()
		{
		}

		public void Dispose()
		{
			if (!disposed)
			{
				disposed = true;
				if (onDisposing != null)
				{
					onDisposing();
					// Dropping the delegate releases whatever it captured.
					onDisposing = null;
				}
			}
		}

		private bool disposed;
		private Action onDisposing;
	}
}
