/*
 * Adds the name of the offending field to an Error. The shorter constructors chain to the full
 * one, with no source and a new Guid when none is given.
 */
using System;

namespace Ixtera.GARVEREN.Validation
{
	/// <summary>
	/// The PropertyError is an extension on the Error class that adds the field that has the error
	/// </summary>
	[Serializable]
	public class PropertyError : Error
	{
		#region Constructors
		public PropertyError(string errorText, string fieldName) : this(Guid.NewGuid(), null, errorText, fieldName)
		{
		}

		public PropertyError(Guid id, string errorText, string fieldName) : this(id, null, errorText, fieldName)
		{
		}

		public PropertyError(Guid id, object source, string errorText, string fieldName) : base(id, source, errorText)
		{
			FieldName = fieldName;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Settable, unlike the inherited Id and ErrorText; DataAnnotationValidator fills it with
		/// the property name.
		/// </summary>
		public string FieldName { get; set; }

		#endregion
	}
}
