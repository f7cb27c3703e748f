/*
 * Sends each exception through the handlers registered for its type and base types, nearest type
 * first, and falls back to the abstract OnUnhandledException when none returns true. Handlers are
 * stored per exact exception type in one dictionary, and candidates are found by walking the
 * exception's BaseType chain. Two built-in handlers turn composition and type load failures into
 * readable reports and throw them as CustomHandledException. Derived classes supply logging,
 * default handling and the unhandled-exception hookup, and use the protected raise methods to
 * notify ExceptionHandled and SendException subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Text;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Logging;

namespace Ixtera.GARVEREN.ExceptionHandling
{
	public abstract class ExceptionHandlingFacade : IExceptionHandlingFacade
	{
		#region private members

		/// <summary>
		/// Keyed by exact exception type, so each type has at most one handler. Values are
		/// Func&lt;T, bool&gt; stored as Delegate so that handlers for different T fit in one map,
		/// which is why HandleException calls them through DynamicInvoke.
		/// </summary>
		private readonly Dictionary<Type, Delegate> customExceptionHandlers = new Dictionary<Type, Delegate>();

		#endregion

		#region protected members

		/// <summary>
		/// Backing delegate for the SendException event, kept protected so derived classes can
		/// reach it; RaiseSendException passes it to Raise.
		/// </summary>
		protected EventHandler<SendExceptionEventArgs> SendExceptionHandler;

		protected ILoggerFacade Logger { get; private set; }

		#endregion

		protected ExceptionHandlingFacade()
		{
			// These registrations run for every instance, so registering another handler for
			// either type throws ArgumentException until UnRegisterCustomExceptionHandler removes
			// the built-in one.
			RegisterCustomExceptionHandler<ReflectionTypeLoadException>(HandleReflectionTypeLoadException);
			RegisterCustomExceptionHandler<CompositionException>(HandleCompositionException);
		}

		#region events

		/// <summary>
		/// Raised when an exception has been handled.
		/// </summary>
		public event Action ExceptionHandled;

		public event EventHandler<SendExceptionEventArgs> SendException
		{
			add { SendExceptionHandler += value; }
			remove { SendExceptionHandler -= value; }
		}

		#endregion

		#region public abstract members

		/// <summary>
		/// Logs an exception to the framework
		/// </summary>
		/// <param name="ex">The exception to log</param>
		public abstract void LogException(Exception ex);

		/// <summary>
		/// Registers an event handler to the current appdomains UnhandledException event
		/// </summary>
		public abstract void RegisterUnHandledExceptionEventHandler();

		/// <summary>
		/// Removes the event handler from the current appdomains UnhandledException event
		/// </summary>
		public abstract void UnRegisterUnhandledExceptionEventHandler();

		/// <summary>
		/// Handles the exceptions that no custom exception handler has handled
		/// </summary>
		protected abstract void OnUnhandledException(Exception ex);

		#endregion

		#region public methods

		/// <summary>
		/// Handlers run nearest type first, and the first that returns true ends handling. An
		/// exception thrown by a handler, such as the built-in CustomHandledException, reaches the
		/// caller wrapped in TargetInvocationException by DynamicInvoke, and OnUnhandledException
		/// is then skipped.
		/// </summary>
		public void HandleException(Exception ex)
		{
			IEnumerable<Delegate> customHandlers = GetCustomHandlersForException(customExceptionHandlers, ex);
			foreach (var handler in customHandlers)
			{
				// The cast holds because only Func<T, bool> values are ever added to the map.
				var result = (bool)handler.DynamicInvoke(ex);
				if (result)
				{
					return;
				}
			}

			OnUnhandledException(ex);
		}

		/// <summary>
		/// Registers a custom exception handler for an exception type.
		/// Returning false from the handler method will cause the next matching handler, or finally the default exception handler, to run.
		/// </summary>
		/// <typeparam name="T">The typeof exception</typeparam>
		/// <param name="handler">The method to handle the exception of type T</param>
		public void RegisterCustomExceptionHandler<T>(Func<T, bool> handler) where T : Exception
		{
			// Only the exact type is checked: handlers for ArgumentException and for Exception can
			// coexist, and both would be tried for an ArgumentException.
			if (customExceptionHandlers.ContainsKey(typeof(T)))
			{
				throw new ArgumentException(string.Format("There is already a custom exception handler registered for type {0}.", typeof(T).FullName));
			}
			customExceptionHandlers.Add(typeof(T), handler);
		}

		/// <summary>
		/// Registers a logger that can be used by the Exception Handling Framework to log messages
		/// </summary>
		/// <param name="logger">The logger to use</param>
		public void RegisterLogger(ILoggerFacade logger)
		{
			Logger = logger;
		}

		/// <summary>
		/// UnRegisters a custom exception handler for an exception type.
		/// </summary>
		/// <typeparam name="T">The typeof exception</typeparam>
		public void UnRegisterCustomExceptionHandler<T>() where T : Exception
		{
			if (!customExceptionHandlers.ContainsKey(typeof(T)))
			{
				throw new ArgumentException(string.Format("There is no custom exception handler registered for type {0}.", typeof(T).FullName));
			}
			customExceptionHandlers.Remove(typeof(T));
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Returns false when there are no errors, so the next handler or the default handling
		/// runs; otherwise it never returns and always throws with the original as inner exception.
		/// </summary>
		protected virtual bool HandleCompositionException(CompositionException ex)
		{
			var sb = new StringBuilder();

			if (ex.Errors == null)
			{
				return false;
			}

			sb.AppendLine("Message:" + ex.Message);
			sb.AppendLine("Source:" + ex.Source);
			sb.AppendLine("CompositionException Errors :");
			sb.AppendLine("");

			foreach (var error in ex.Errors)
			{
				// Null errors and errors without an exception are left out of the report.
				if (error != null && error.Exception != null)
				{
					sb.AppendLine(" ");
					sb.AppendLine("  Message: " + error.Exception.Message);
					sb.AppendLine("  Source: " + error.Exception.Source);
					sb.AppendLine(" ");
				}
			}

			sb.AppendLine("StackTrace:" + ex.StackTrace);

			throw new CustomHandledException(sb.ToString(), ex);
		}

		/// <summary>
		/// Handles in a specific way the reflection type load exceptions
		/// </summary>
		/// <param name="ex">ReflectionTypeLoadException exception</param>
		/// <returns>False if there are no loader exceptions; otherwise a CustomHandledException is thrown</returns>
		protected virtual bool HandleReflectionTypeLoadException(ReflectionTypeLoadException ex)
		{
			if (ex.LoaderExceptions == null)
			{
				return false;
			}

			var sb = new StringBuilder();

			sb.AppendLine("Message:" + ex.Message);
			sb.AppendLine("Source:" + ex.Source);
			sb.AppendLine("");
			sb.AppendLine("LoaderExceptions:");

			// Tracks messages already written so repeated loader failures appear once; ten loader
			// exceptions with the same message give a single entry.
			var messages = new List<string>();
			foreach (var exSub in ex.LoaderExceptions)
			{
				if (exSub != null && !messages.Contains(exSub.Message))
				{
					messages.Add(exSub.Message);
					sb.AppendLine(" ");
					sb.AppendLine("  Message: " + exSub.Message);
					sb.AppendLine("  Source: " + exSub.Source);
					sb.AppendLine(" ");
				}
			}

			sb.AppendLine("StackTrace:" + ex.StackTrace);

			throw new CustomHandledException(sb.ToString(), ex);
		}

		/// <summary>
		/// Called when an exception has been handled
		/// </summary>
		protected void RaiseExceptionHandled()
		{
			// Copying to a local keeps a subscriber that unsubscribes between the check and the
			// call from causing a null invocation.
			var handler = ExceptionHandled;
			if (handler != null)
				handler();
		}

		protected void RaiseSendException(Exception exception)
		{
			SendExceptionHandler.Raise(this, new SendExceptionEventArgs(exception));
		}

		#endregion

		#region private methods

		/// <summary>
		/// Get the handlers for the exception and its inherited exceptions classes
		/// </summary>
		/// <param name="customHandlers">The list containing the handlers for exceptions</param>
		/// <param name="exception">The exception that is raised</param>
		/// <returns>A list of the handlers, empty if none is found</returns>
		private static IEnumerable<Delegate> GetCustomHandlersForException(Dictionary<Type, Delegate> customHandlers, Exception exception)
		{
			// Only keys in the exception's class chain are kept, so a handler registered for an
			// unrelated type is never called.
			var exceptionTypes = GetMostConcreteTypes(exception.GetType(), customHandlers.Keys);
			// The result is lazy, so the dictionary lookups happen while HandleException
			// enumerates it.
			return exceptionTypes.Select(t => customHandlers[t]);
		}

		/// <summary>
		/// Get a list of the most concrete types ordered by the distance with the specified concrete type
		/// </summary>
		/// <param name="actualType">The concrete type</param>
		/// <param name="candidates">The list of elegible types</param>
		/// <returns>A list of types ordered by distance</returns>
		private static IEnumerable<Type> GetMostConcreteTypes(Type actualType, IEnumerable<Type> candidates)
		{
			// add the distance to each candidate
			var distanceCandidates = from candidateType in candidates
									 select new { RegisteredType = candidateType, Distance = GetTypesDistance(actualType, candidateType) };

			// return only those that where in the inheritance tree and ordered by distance
			return (from distanceCandidate in distanceCandidates
					where distanceCandidate.Distance != null
					orderby distanceCandidate.Distance
					select distanceCandidate.RegisteredType);
		}

		/// <summary>
		/// Counts BaseType steps from actualType up to candidateType, or returns null when the
		/// chain reaches object without meeting it. For ArgumentNullException and Exception, the
		/// chain ArgumentNullException, ArgumentException, SystemException, Exception gives 3.
		/// </summary>
		private static int? GetTypesDistance(Type actualType, Type candidateType)
		{
			if (actualType == candidateType)
			{
				return 0;
			}

			var baseType = actualType.BaseType;
			if (baseType == null)
			{
				return null;
			}

			var innerDistance = GetTypesDistance(baseType, candidateType);

			if (innerDistance == null)
			{
				return null;
			}

			// Each level of recursion adds one step to the distance found above it.
			return innerDistance.Value + 1;
		}

		#endregion
	}
}
