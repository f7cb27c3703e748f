/*
 * Makes single calls to remote services obtained from an IServiceFactory and always hands the
 * service instance back through CloseService, whether the call returns or throws. Six public entry
 * points cover sync and Task-based calls, with or without a result, and with or without a security
 * token. Each forwards to one of three private CallInternal overloads, which get the instance, run
 * the delegate and close the instance in a finally block. Tokens are generated on the calling
 * thread before any work is queued. The async variants run the whole get, call and close sequence
 * on a thread pool thread through Task.Run.
 */
using System;
using System.Threading.Tasks;
using Ixtera.GARVEREN.Security;
using Ixtera.GARVEREN.ServiceLocation;

namespace Ixtera.GARVEREN.Extensions
{
	/// <summary>
	/// Provides extended functionality for <see cref="IServiceFactory"/> for WCF services.
	/// </summary>
	public static class ServiceFactoryExtensions
	{
		/// <summary>
		/// Calls an operation of a WCF service with security token support and safely closes the service after use.
		/// </summary>
		/// <typeparam name="TService">The provided WCF service type. Must be an interface.</typeparam>
		/// <typeparam name="TResult">The type of the return value of the <paramref name="callOnService"/> delegate.</typeparam>
		/// <param name="serviceFactory">The service factory instance.</param>
		/// <param name="callOnService">A delegate that is invokes a WCF service operation which supports a security token.</param>
		/// <returns>
		/// This method returns whatever is returned by the <paramref name="callOnService"/> delegate.
		/// </returns>
		/// <remarks>
		/// <para>This method injects a security token for authorization into the WCF service operation.</para>
		/// <para>The service is safely closed after its use, that means ObjectDisposedExceptions are avoided.</para>
		/// </remarks>
		/// <example>
		/// <code>
		/// var customer = serviceFactory.Call&lt;ICustomerService, Customer&gt;((service, token) => service.GetCustomer(customerId, token));
		/// </code>
		/// </example>
		public static TResult Call<TService, TResult>(this IServiceFactory serviceFactory, Func<TService, SecurityToken, TResult> callOnService) where TService : class
		{
			// The token comes from an ISecurityTokenGenerator resolved from the same factory. If
			// generation fails, it throws before any service instance exists, so nothing needs
			// closing.
			var securityToken = serviceFactory.GetInstance<ISecurityTokenGenerator>().GenerateToken();
			return CallInternal(serviceFactory, securityToken, callOnService);
		}

		/// <summary>
		/// Calls an operation of a WCF service and safely closes the service after use.
		/// </summary>
		/// <typeparam name="TService">The provided WCF service type. Must be an interface.</typeparam>
		/// <typeparam name="TResult">The type of the return value of the <paramref name="callOnService"/> delegate.</typeparam>
		/// <param name="serviceFactory">The service factory instance.</param>
		/// <param name="callOnService">A delegate that is invokes a WCF service operation.</param>
		/// <returns>
		/// This method returns whatever is returned by the <paramref name="callOnService"/> delegate.
		/// </returns>
		/// <remarks>
		/// <para>The service is safely closed after its use, that means ObjectDisposedExceptions are avoided.</para>
		/// </remarks>
		/// <example>
		/// <code>
		/// var customers = serviceFactory.Call&lt;ICustomerService, Customer[]&gt;(service => service.GetCustomerList());
		/// </code>
		/// </example>
		public static TResult Call<TService, TResult>(this IServiceFactory serviceFactory, Func<TService, TResult> callOnService) where TService : class
		{
			return CallInternal(serviceFactory, callOnService);
		}

		/// <summary>
		/// Calls an operation of a WCF service and safely closes the service after use.
		/// </summary>
		/// <typeparam name="TService">The provided WCF service type. Must be an interface.</typeparam>
		/// <param name="serviceFactory">The service factory instance.</param>
		/// <param name="callOnService">A delegate that is invokes a WCF service operation.</param>
		/// <remarks>
		/// The service is safely closed after its use, that means ObjectDisposedExceptions are avoided.
		/// </remarks>
		/// <example>
		/// <code>
		/// serviceFactory.Call&lt;ILogAdaptor&gt;(service => service.Send(logMessage));
		/// </code>
		/// </example>
		public static void Call<TService>(this IServiceFactory serviceFactory, Action<TService> callOnService) where TService : class
		{
			CallInternal(serviceFactory, callOnService);
		}

		/// <summary>
		/// Calls an operation of a WCF service asynchronously and safely closes the service after use.
		/// </summary>
		/// <typeparam name="TService">The provided WCF service type. Must be an interface.</typeparam>
		/// <typeparam name="TResult">The type of the return value of the <paramref name="callOnService"/> delegate.</typeparam>
		/// <param name="serviceFactory">The service factory instance.</param>
		/// <param name="callOnService">A delegate that is invokes a WCF service operation which supports a security token.</param>
		/// <returns>
		/// This method returns a <see cref="Task"/> whose result is whatever is returned by the <paramref name="callOnService"/> delegate.
		/// </returns>
		/// <remarks>
		/// <para>This method injects a security token for authorization into the WCF service operation.</para>
		/// <para>The service is safely closed after its use, that means ObjectDisposedExceptions are avoided.</para>
		/// </remarks>
		/// <example>
		/// <code>
		/// var customer = await serviceFactory.CallAsync&lt;ICustomerService, Customer&gt;((service, token) => service.GetCustomer(customerId, token));
		/// </code>
		/// </example>
		public static Task<TResult> CallAsync<TService, TResult>(this IServiceFactory serviceFactory, Func<TService, SecurityToken, TResult> callOnService) where TService : class
		{
			var securityToken = serviceFactory.GetInstance<ISecurityTokenGenerator>().GenerateToken();
			// Token generation runs synchronously, so its errors throw from CallAsync itself.
			// Errors from the service call or the close are stored in the returned task instead.
			return Task.Run(() => CallInternal(serviceFactory, securityToken, callOnService));
		}

		/// <summary>
		/// Calls an operation of a WCF service asynchronously and safely closes the service after use.
		/// </summary>
		/// <typeparam name="TService">The provided WCF service type. Must be an interface.</typeparam>
		/// <typeparam name="TResult">The type of the return value of the <paramref name="callOnService"/> delegate.</typeparam>
		/// <param name="serviceFactory">The service factory instance.</param>
		/// <param name="callOnService">A delegate that is invokes a WCF service operation.</param>
		/// <returns>
		/// This method returns a <see cref="Task"/> whose result is whatever is returned by the <paramref name="callOnService"/> delegate.
		/// </returns>
		/// <remarks>
		/// <para>The service is safely closed after its use, that means ObjectDisposedExceptions are avoided.</para>
		/// </remarks>
		/// <example>
		/// <code>
		/// var customers = await serviceFactory.CallAsync&lt;ICustomerService, Customer[]&gt;(service => service.GetCustomerList());
		/// </code>
		/// </example>
		public static Task<TResult> CallAsync<TService, TResult>(this IServiceFactory serviceFactory, Func<TService, TResult> callOnService) where TService : class
		{
			// Nothing runs on the caller's thread. The lookup, the call and the close all happen
			// inside the queued task, so every exception faults the task.
			return Task.Run(() => CallInternal(serviceFactory, callOnService));
		}

		/// <summary>
		/// Calls an operation of a WCF service asynchronously and safely closes the service after use.
		/// </summary>
		/// <typeparam name="TService">The provided WCF service type. Must be an interface.</typeparam>
		/// <param name="serviceFactory">The service factory instance.</param>
		/// <param name="callOnService">A delegate that is invokes a WCF service operation.</param>
		/// <returns>
		/// This method returns a <see cref="Task"/> that represents the asynchronous operation.
		/// </returns>
		/// <remarks>
		/// The service is safely closed after its use, that means ObjectDisposedExceptions are avoided.
		/// </remarks>
		/// <example>
		/// <code>
		/// await serviceFactory.CallAsync&lt;ILogAdaptor&gt;(service => service.Send(logMessage));
		/// </code>
		/// </example>
		public static Task CallAsync<TService>(this IServiceFactory serviceFactory, Action<TService> callOnService) where TService : class
		{
			// The task completes only after CloseService has run for the instance.
			return Task.Run(() => CallInternal(serviceFactory, callOnService));
		}

		/// <summary>
		/// Shared body of the token overloads. service starts as null and is assigned inside try,
		/// so if GetInstance throws, CloseService is still called, with null. The delegate's result
		/// is returned only after the finally block has closed the instance.
		/// </summary>
		private static TResult CallInternal<TService, TResult>(IServiceFactory serviceFactory, SecurityToken securityToken, Func<TService, SecurityToken, TResult> callOnService) where TService : class
		{
			TService service = null;
			try
			{
				service = serviceFactory.GetInstance<TService>();
				return callOnService(service, securityToken);
			}
			finally
			{
				serviceFactory.CloseService(service);
			}
		}

		/// <summary>
		/// Same order without a token: get the instance, invoke the delegate, close in finally. If
		/// CloseService itself throws, that exception replaces any thrown by the delegate.
		/// </summary>
		private static TResult CallInternal<TService, TResult>(IServiceFactory serviceFactory, Func<TService, TResult> callOnService) where TService : class
		{
			TService service = null;
			try
			{
				service = serviceFactory.GetInstance<TService>();
				return callOnService(service);
			}
			finally
			{
				serviceFactory.CloseService(service);
			}
		}

		/// <summary>
		/// Void variant with the same get, call and close order; the delegate's exceptions
		/// propagate after the close.
		/// </summary>
		private static void CallInternal<TService>(IServiceFactory serviceFactory, Action<TService> callOnService) where TService : class
		{
			TService service = null;
			try
			{
				service = serviceFactory.GetInstance<TService>();
				callOnService(service);
			}
			finally
			{
				serviceFactory.CloseService(service);
			}
		}
	}
}
