/*
 * What a data service returns: the validation errors of the request and, for reads, the data.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixtera.GARVEREN.Validation;

namespace Ixtera.GARVEREN.DAL
{
    [DataContract(Namespace = "Ixtera.GARVEREN.DAL")]
    public class DataResponse
    {
        /// <summary>
        /// Starts as an empty list, so a new response reports no errors rather than null.
        /// </summary>
        private IEnumerable<ValidationError> validationErrors = new List<ValidationError>();

        [DataMember]
        public IEnumerable<ValidationError> ValidationErrors
        {
            get { return this.validationErrors; }
            // Assigning null, also by the serializer, stores an empty list, so readers can
            // enumerate without a null check.
            set { this.validationErrors = value ?? new List<ValidationError>(); }
        }
    }

    /// <summary>
    /// Data stays default(T) when the response carries only validation errors.
    /// </summary>
    [DataContract(Namespace = "Ixtera.GARVEREN.DAL")]
    public class DataResponse<T> : DataResponse
    {
        [DataMember]
        public T Data { get; set; }
    }

    /// <summary>
    /// The server's state of one saved entity, merged back by EntityExtensions.Synchronize.
    /// </summary>
    [DataContract(Namespace = "Ixtera.GARVEREN.DAL")]
    public class EntityResponseState
    {
        /// <summary>
        /// The key that identifies which client entity this state belongs to.
        /// </summary>
        [DataMember]
        public System.Guid PrKey { get; set; }

        [DataMember]
        public EntityState State { get; set; }

        [DataMember]
        public int CRCSum { get; set; }

        [DataMember]
        public System.DateTime CreatedAt { get; set; }

        [DataMember]
        public string CreateUser { get; set; }

        /// <summary>
        /// Nullable, unlike CreatedAt, so an entity can come back with no update time.
        /// </summary>
        [DataMember]
        public System.DateTime? UpdatedAt { get; set; }

        [DataMember]
        public string UpdateUser { get; set; }

        /// <summary>
        /// A single text, not a list like DataResponse.ValidationErrors.
        /// </summary>
        [DataMember]
        public string ValidationError { get; set; }
    }
}
