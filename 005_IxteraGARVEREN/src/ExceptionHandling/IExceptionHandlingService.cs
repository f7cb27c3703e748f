namespace Ixtera.GARVEREN.ExceptionHandling
{
    using System;

    /// <summary>
    /// Describes a service used to execute and handle exceptions. 
    /// </summary>
    public interface IExceptionHandlingService
    {
        /// <summary>
        /// Handles the <paramref name="exceptionToHandle"/> exception according to the policy matching the specified
        /// <paramref name="policyName"/>.
        /// </summary>
        /// <param name="exceptionToHandle">The exception to handle.</param>
        /// <param name="policyName">The name of the policy to be used in order to handle the exception.</param>
        /// <returns>
        /// <c>true</c> if the parameter <paramref name="exceptionToHandle"/> is re-thrown by the exception handling stack,
        /// <c>false</c> otherwise.
        /// </returns>
        bool HandleException(Exception exceptionToHandle, string policyName);

        /// <summary>
        /// Executes the specified <paramref name="action"/> delegate using the policy with the specified 
        /// <paramref name="policyName"/>.
        /// </summary>
        /// <param name="action">The action to execute.</param>
        /// <param name="policyName">The name of the policy to be used in order to handle any exception thrown by executing 
        /// the <paramref name="action"/>.</param>
        void Process(Action action, string policyName);

        /// <summary>
        /// Performs the specified <paramref name="action"/> delegate using the policy with the specified 
        /// <paramref name="policyName"/>, and returns the specified <paramref name="defaultResult"/> result if any exception is thrown.
        /// </summary>
        /// <typeparam name="TResult">Type of result value.</typeparam>
        /// <param name="action">The action delegate to perform.</param>
        /// <param name="defaultResult">The default value to return in case of an exception.</param>
        /// <param name="policyName">The policy name.</param>
        /// <returns>
        /// The result of the <paramref name="action"/> delegate, or the specified <paramref name="defaultResult"/>
        /// result when an exception is thrown.
        /// </returns>
        TResult Process<TResult>(Func<TResult> action, TResult defaultResult, string policyName);
    }
}
