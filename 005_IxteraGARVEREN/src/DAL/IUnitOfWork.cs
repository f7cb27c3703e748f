using System;
using System.Collections.Generic;
using Ixtera.GARVEREN.Validation;

namespace Ixtera.GARVEREN.DAL
{
    /// <summary>
    /// Every IUnitOfWOrk Implementation should implement this interface
    /// </summary>
    public interface IUnitOfWork : IDisposable
    {
        /// <summary>
        /// Gets or sets the continue update on validation error.
        /// This is a virtual property. Since somehow we could not declare get and set
        /// as virtual in our DAL interfaces for the entity framework (VDL 385 + 405).
        /// The concret implementation will override both get and set and should contain the logic stated.
        /// </summary>
        /// <value>The continue update on validation error.</value>
        bool ContinueUpdateOnValidationError { get; set; }

        /// <summary>
        /// Returns repository
        /// </summary>
        IRepository<T> GetRepository<T>();

        /// <summary>
        /// Saves all changes.
        /// </summary>
        IEnumerable<EntityResponseState> SaveChanges();

        /// <summary>
        /// Returns all validations.
        /// </summary>
        IEnumerable<ValidationError> Validate();
    }

}
