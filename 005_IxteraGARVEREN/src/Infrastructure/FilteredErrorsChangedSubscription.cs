/*
 * Forwards error-change notifications from one INotifyErrorsChanged instance to a single handler,
 * optionally keeping only the errors a predicate accepts. The constructor subscribes at once, and
 * the subscription lasts until Dispose unhooks it; while subscribed, the source instance holds a
 * reference to this object. A null predicate is allowed and means no filtering.
 */
using System;
using System.Linq;
using Ixtera.GARVEREN.Notification;
using Ixtera.GARVEREN.Validation;

namespace Ixtera.GARVEREN.Infrastructure
{
	internal class FilteredErrorsChangedSubscription : IDisposable
	{
		internal FilteredErrorsChangedSubscription(INotifyErrorsChanged instance,
		                                           EventHandler<ErrorsChangedEventArgs> errorsChangedEventHandler,
		                                           Predicate<IError> predicate)
		{
			if (instance == null) throw new ArgumentNullException("instance");
			if (errorsChangedEventHandler == null) throw new ArgumentNullException("errorsChangedEventHandler");

			Instance = instance;
			this.errorsChangedEventHandler = errorsChangedEventHandler;
			this.predicate = predicate;
			instance.ErrorsChanged += OnErrorsChanged;
		}

		public void Dispose()
		{
			Instance.ErrorsChanged -= OnErrorsChanged;
		}

		internal void OnErrorsChanged(object sender, ErrorsChangedEventArgs args)
		{
			ErrorsChangedEventArgs eventArgs;

			// Args pass through unchanged when there is no predicate or when both lists are null
			// or empty; otherwise both lists are filtered. Where is deferred, so the predicate
			// runs only when the handler enumerates the lists.
			if (predicate == null || !(args.NewErrors?.Any() == true || args.OldErrors?.Any() == true))
			{
				eventArgs = args;
			}
			else
			{
				var oldErrors = args.OldErrors?.Where(error => predicate(error));
				var newErrors = args.NewErrors?.Where(error => predicate(error));
				eventArgs = new ErrorsChangedEventArgs(oldErrors, newErrors);
			}

			errorsChangedEventHandler(sender, eventArgs);
		}

		internal INotifyErrorsChanged Instance { get; }

		private readonly EventHandler<ErrorsChangedEventArgs> errorsChangedEventHandler;
		private readonly Predicate<IError> predicate;
	}
}
