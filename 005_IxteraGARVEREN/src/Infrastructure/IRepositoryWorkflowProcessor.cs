/*
 * Execute takes a delegate that produces a DataResponse<T>, along with a SecurityToken and
 * execution parameters, and returns a DataResponse<T> of the same type.
 */
namespace Ixtera.GARVEREN.Infrastructure
{
    using System;

    using DAL;
    using Security;

    public interface IRepositoryWorkflowProcessor
    {
        #region Public Methods and Operators

        DataResponse<T> Execute<T>(Func<DataResponse<T>> func, SecurityToken securityToken, WorkflowProcessorExecuteParameters workflowProcessorExecuteParameters);
        #endregion
    }
}
