/*
 * A serializable error record with a Guid identity and a message, optionally tied to the object it
 * came from. The source object is excluded from serialization, but its hash code is captured at
 * construction, so GetSourceId still returns that number after a round trip. Hashing keys on Id
 * alone.
 */
using System;

namespace Ixtera.GARVEREN.Validation
{
	/// <summary>
    /// Instance of the IError implementation. Used to lift out the values of an IError to be used in (for instance) WCF as the interface is not serializable.
	/// </summary>
	[Serializable]
    public class Error : IError
    {
        #region Protected Members
        /// <summary>
        /// Marked NonSerialized, so it is null on a deserialized copy; only sourceId survives.
        /// </summary>
        [NonSerialized] internal object Source;
        private readonly int? sourceId;
        #endregion

        #region Protected Constructors
        protected Error(Guid id) : this(id, null, null) { }
        #endregion

        #region Public Constructors
        public Error(Guid id, string errorText) : this(id, null, errorText) { }

        public Error(Guid id, object source, string errorText)
        {
            Id = id;
            ErrorText = errorText;

            Source = source;
            // A null source leaves sourceId null, which keeps "no source" apart from a source
            // whose hash is 0.
            if (Source != null)
                sourceId = Source.GetHashCode();
        } 
        #endregion

        #region IError Members

        /// <summary>
        /// Gets the Error Text
        /// </summary>
        public virtual string ErrorText { get; }

        /// <summary>
        /// Gets the unique incremental id of the error
        /// </summary>
        public Guid Id { get; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Depends only on Id, so two errors with the same Guid hash alike whatever their text.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public int? GetSourceId()
        {
            return sourceId;
        }
        
        protected bool Equals(PropertyError other)
        {
            return Equals(Id, other.Id);
        }
        #endregion
    }
}
