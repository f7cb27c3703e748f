/*
 * A PropertyError that also carries an error category and an entity state. Constructors that take
 * an error type leave the field name null, and those without one leave ErrorType at its default.
 */
using System;

using Ixtera.GARVEREN.DAL;

namespace Ixtera.GARVEREN.Validation
{
	[Serializable]
	public class ValidationError : PropertyError
	{
		#region Constructors

		public ValidationError(ValidationErrorType errorType, string errorText)
			: this(Guid.NewGuid(), errorType, errorText)
		{
		}

		public ValidationError(Guid id, object source, string errorText, string fieldName = null)
			: base(id, source, errorText, fieldName)
		{
		}

		public ValidationError(Guid id, object source, ValidationErrorType errorType, string errorText)
			: base(id, source, errorText, null)
		{
			ErrorType = errorType;
		}

		public ValidationError(Guid id, ValidationErrorType errorType, string errorText) : this(id, null, errorType, errorText)
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// No constructor sets this; it keeps its default until assigned.
		/// </summary>
		public EntityState EntityErrorState { get; set; }

		public ValidationErrorType ErrorType { get; set; }

		#endregion
	}
}
