/*
 * Checks objects and single property values against the DataAnnotations ValidationAttribute
 * instances declared on their properties, found by reflection with inherited attributes included.
 * A failing attribute becomes a message formatted with the name that GetDisplayName picks. The
 * whole-instance methods walk every public property that carries at least one ValidationAttribute
 * and hand each property to the PropertyInfo overloads. The expression overloads first resolve the
 * property from a lambda through GetPropertyInfo. Nothing is cached, so every call reflects over
 * the type again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

using Ixtera.GARVEREN.DAL;
using Ixtera.GARVEREN.Extensions;

namespace Ixtera.GARVEREN.Validation
{
	public static class DataAnnotationValidator
	{
        #region Public Methods
        /// <summary>
        /// Returns one PropertyError per failing attribute, so a property that breaks two rules
        /// yields two errors, each with a fresh Guid and the instance as its source. A null
        /// instance gives null rather than an empty list, while a valid instance gives an empty
        /// list.
        /// </summary>
        public static List<IError> Validate(object instance)
        {
            List<IError> Result = new List<IError>();

            if (instance == null)
            {
                return null;
            }

            // only check the properties that have at least one validation attribute and 
            // does not have a validation attribute with scope 'server' (we only validate on client)
            foreach (PropertyInfo pi in instance.GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(ValidationAttribute), true).Any()
                                    && (p.GetCustomAttributes(typeof(EntityValidationScopeAttribute), true).Length == 0
                                        || p.GetCustomAttributes(typeof(EntityValidationScopeAttribute), true).Any(att => ((EntityValidationScopeAttribute)att).ValidationScope != ValidationScope.Server))))
            {
                // A property passes the filter above when it has no
                // EntityValidationScopeAttribute, or at least one whose scope is not Server, so a
                // property carrying both a Server and a Client scope attribute is still checked
                // here. The value is read once and shared by all of that property's attributes.
                object value = pi.GetValue(instance, null);

                // Unlike the overloads below, which return at the first failure, this loop keeps
                // going and collects every broken rule of the property.
                foreach (ValidationAttribute attr in pi.GetCustomAttributes(typeof(ValidationAttribute), true).Cast<ValidationAttribute>())
                {
                    if (!attr.IsValid(value))
                    {
                        string displayName = GetDisplayName(pi);
                        // The ValidationResult only carries the formatted message; only its
                        // ErrorMessage reaches the error list.
                        ValidationResult result = new ValidationResult(attr.FormatErrorMessage(displayName));
                        Result.Add(new PropertyError(Guid.NewGuid(), instance, result.ErrorMessage, pi.Name));
                    }
                }                
            }

            return Result;            
        }
        
        [Obsolete("Use 'Validate<T>(PropertyInfo propertyInfo, T value)' instead")]
		public static  ValidationResult Validate(PropertyInfo pi, object value, out object resultValue)
		{
			resultValue = value;

			foreach (ValidationAttribute attr in pi.GetCustomAttributes(typeof(ValidationAttribute), true).Cast<ValidationAttribute>())
			{
				if (!attr.IsValid(value))
				{
					string displayName = GetDisplayName(pi);
					//fail returns a message directly only
					return new ValidationResult(attr.FormatErrorMessage(displayName));
				}
			}
			return ValidationResult.Success;
		}

        public static IEnumerable<ValidationResult> Validate<TInstance>(TInstance instance)
        {
            // The cast lets the null test compile for any TInstance; a value type boxes to a
            // non-null object and so always passes this test.
            if ((object)instance == null)
                throw new ArgumentNullException("instance");

            List<ValidationResult> results = new List<ValidationResult>();

            // A ValidationContext is built per property with its display name and member name, so
            // context-aware attributes and their messages see which property is checked. At most
            // one result per property is added: the first failure reported by the context
            // overload.
            foreach (PropertyInfo info in instance.GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(ValidationAttribute), true).Any()))
            {
                string displayName = GetDisplayName(info);

                var validationResult = Validate(info, info.GetValue(instance, null),
                    new ValidationContext(instance) { DisplayName = displayName, MemberName = info.Name });

                // ValidationResult.Success is null in DataAnnotations, so this keeps only real
                // failures.
                if (validationResult != ValidationResult.Success)
                    results.Add(validationResult);
            }

            return results;
        }

        /// <summary>
        /// Resolves the property from a lambda such as () =&gt; Model.Name and then applies its
        /// attributes to the given value instead of the property's current value, so a proposed
        /// value can be checked before it is assigned.
        /// </summary>
        public static ValidationResult Validate<TValue>(Expression<Func<TValue>> propertyExpression, TValue value)
        {
            if (propertyExpression == null)
                throw new ArgumentNullException("propertyExpression");

            PropertyInfo property = propertyExpression.GetPropertyInfo();

            return Validate(property, value);
        }

        /// <summary>
        /// Stops at the first failing attribute; a property with no validation attributes always
        /// yields Success.
        /// </summary>
        public static ValidationResult Validate<TValue>(PropertyInfo propertyInfo, TValue value)
        {
            if (propertyInfo == null)
                throw new ArgumentNullException("propertyInfo");

            foreach (ValidationAttribute attr in propertyInfo.GetCustomAttributes(typeof(ValidationAttribute), true).Cast<ValidationAttribute>())
            {
                if (!attr.IsValid(value))
                {
                    string displayName = GetDisplayName(propertyInfo);
                    return new ValidationResult(attr.FormatErrorMessage(displayName));
                }
            }

            return ValidationResult.Success;
        }

        public static ValidationResult Validate<TValue>(Expression<Func<TValue>> propertyExpression, TValue value, ValidationContext validationContext)
        {
            if (propertyExpression == null)
                throw new ArgumentNullException("propertyExpression");

            PropertyInfo property = propertyExpression.GetPropertyInfo();

            return Validate(property, value, validationContext);
        }

        /// <summary>
        /// Goes through GetValidationResult, so attributes that require a ValidationContext, such
        /// as HexColorAttribute, can run, and the message comes from the attribute and the
        /// context's display name rather than from GetDisplayName.
        /// </summary>
        public static ValidationResult Validate<TValue>(PropertyInfo propertyInfo, TValue value, ValidationContext validationContext)
        {
            if (propertyInfo == null)
                throw new ArgumentNullException("propertyInfo");
            if (validationContext == null)
                throw new ArgumentNullException("validationContext");

            foreach (ValidationAttribute validationAttr in propertyInfo.GetCustomAttributes(typeof(ValidationAttribute), true).Cast<ValidationAttribute>())
            {
                ValidationResult result = validationAttr.GetValidationResult(value, validationContext);
                if (result != ValidationResult.Success)
                    return result;
            }

            return ValidationResult.Success;
        }

        [Obsolete("Use 'Validate<T>(T instance)' instead")]
        public static IEnumerable<ValidationResult> ValidateProperties(object instance)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            if (instance == null)
                return results;
            
            foreach (PropertyInfo pi in instance.GetType().GetProperties().Where(p => p.GetCustomAttributes(typeof(ValidationAttribute), true).Any()))
            {
                var displayName = GetDisplayName(pi);

                var validationResult = Validate(pi, pi.GetValue(instance, null), 
                    new ValidationContext(instance) { DisplayName = displayName, MemberName = pi.Name });

                if (validationResult != ValidationResult.Success)
                    results.Add(validationResult);
            }

            return results;
        } 
        #endregion

		#region Private Methods
        /// <summary>
        /// Resolution order is the DisplayAttribute name, then DisplayNameAttribute, then the raw
        /// property name. For example, a property Amount with a DisplayAttribute that sets only a
        /// Description and with [DisplayName("Total")] gets null from GetName and so reports as
        /// Total.
        /// </summary>
        private static string GetDisplayName(PropertyInfo info)
        {
            DisplayAttribute dpa = info.GetCustomAttribute<DisplayAttribute>();
            string name = dpa?.GetName();

            if (name == null)
            {
                DisplayNameAttribute attr = info.GetCustomAttribute<DisplayNameAttribute>();
                name = attr?.DisplayName ?? info.Name;
            }

            return name;
        } 
        #endregion
    }
}
