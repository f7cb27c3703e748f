using System.Collections.Generic;
using Ixtera.GARVEREN.Validation;
using Ixtera.GARVEREN.Security;
using Ixtera.GARVEREN.Configuration;
using Ixtera.GARVEREN.DAL;
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.Logging;
using Ixtera.GARVEREN.Notification;
using Ixtera.GARVEREN.ServiceLocation;
using Ixtera.GARVEREN.ExceptionHandling;

namespace Ixtera.GARVEREN.Infrastructure
{
    /// <summary>
    /// Base class for view models which contain entities.
    /// </summary>
    public abstract class EntityViewModelBase: ViewModelBase
    {      
        /// <summary>
        /// Called by CrudOperations if there are ValidationErrors returned by repository.
        /// Can be used to update the UI depending on validation errors.
        /// </summary>
        /// <param name="validationErrors">Enumeration of ValidationError objects.</param>
        protected abstract void HandleValidationErrors(IEnumerable<ValidationError> validationErrors);

        /// <summary>
        /// Called by CrudOperations if there are EntityResponseStates returned by repository.
        /// Can be used to update the UI depending on entity response states.
        /// </summary>
        /// <param name="entityResponseStates">Enumeration of EntityResponseState objects.</param>
        protected abstract void HandleEntityResponseStateErrors(IEnumerable<EntityResponseState> entityResponseStates);
    }
}
