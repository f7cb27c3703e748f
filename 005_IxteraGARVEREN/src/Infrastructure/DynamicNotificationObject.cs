/*
 * Exposes a data object's properties to dynamic binding or, when no object is bound, keeps values
 * in its own dictionary. Reads pass through TryGetMember and writes through TrySetMember, which
 * converts each value, validates it against data annotations and records failures per property in
 * Errors; IDataErrorInfo re-validates on demand. PropertyChanged is raised for every accepted
 * write and for every member when a new source is assigned, while DataChanged is handled
 * internally to set HasChanges and to give subclasses a hook for command states.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Dynamic;
using System.Linq;
using Ixtera.GARVEREN.DAL;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Notification;
using Ixtera.GARVEREN.Validation;

namespace Ixtera.GARVEREN.Infrastructure
{
  public abstract class DynamicNotificationObject : DynamicObject, INotifyPropertyChanged, IDataErrorInfo, INotifyDataChanged
  {
    #region inner fields definition block
    object boundObject;

    System.Collections.Generic.Dictionary<string, object> internalValues = new System.Collections.Generic.Dictionary<string, object>();
    #endregion

    #region constructor
    protected DynamicNotificationObject()
    {
      Errors = new System.Collections.Generic.Dictionary<string, string>();

      // Self-subscription: each RaiseDataChanged call marks HasChanges and reaches
      // RaiseCanExecuteChanged before any outside handlers that are added later.
      DataChanged += OnDataChanged;
    }
    #endregion

    #region public properties
    /// <summary>
    /// The getter returns the bound object or, in dictionary mode, the live dictionary itself. The
    /// setter ignores null; an exact Dictionary&lt;string, object&gt; replaces the internal store,
    /// while any other value, including a derived dictionary, becomes the bound object, and then
    /// every key or public property is announced as changed. Once an object is bound, this setter
    /// offers no way back to dictionary mode.
    /// </summary>
    [NoCheckSum]
    public object BoundObject
    {
      get
      {
        if(boundObject != null)
        {
          return boundObject;
        }

        //in case of dynamic object internal values hold
        return internalValues;
      }
      set
      {
        if(value != null)
        {
          //a dictionary value holds the values of the dynamic object
          if(value.GetType() == typeof(System.Collections.Generic.Dictionary<string, object>))
          {
            internalValues = value as System.Collections.Generic.Dictionary<string, object>;
          }
          else
          {
            boundObject = value;
          }

          NotifyBoundpropertyChanged();
        }
      }
    }

    /// <summary>
    /// Set to true only through OnDataChanged; TrySetMember raises PropertyChanged but not
    /// DataChanged, so dynamic writes alone leave it unchanged, and nothing here resets it.
    /// </summary>
    [NoCheckSum]
    public bool HasChanges { get; set; }
    #endregion

    #region public events
    public event DataChangedEventHandler DataChanged;

    public event PropertyChangedEventHandler PropertyChanged;
    #endregion

    #region public methods

    public void RaisePropertyChanged(string propertyName)
    {
      RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
    }

    #endregion

    #region dynamic object override
    public override bool TryGetMember(GetMemberBinder binder, out object result)
    {
      result = null;
      // In dictionary mode an unknown name returns false, which makes the dynamic access fail in
      // the runtime binder instead of yielding null.
      if(boundObject == null)
      {
        if(internalValues.ContainsKey(binder.Name))
        {
          result = internalValues[binder.Name];
          return true;
        }

        return false;
      }

      var property = boundObject.GetType().GetProperty(binder.Name);

      if(property != null && property.CanRead)
      {
        result = property.GetValue(boundObject, null);
        // Only non-nullable DateTime properties are reshaped: a real date becomes a
        // culture-dependent short date string, and the default value with year 1 becomes null, so
        // an unset date shows as empty.
        if(property.PropertyType == typeof(DateTime))
        {
          var dateTimeValue = (DateTime)result;
          if(dateTimeValue.Year != 1)
          {
            result = dateTimeValue.ToShortDateString();
          }
          else
          {
            result = null;
          }
        }

        return true;
      }
      else
      {
        result = null;
        return false;
      }

    }

    public override bool TrySetMember(SetMemberBinder binder, object value)
    {
      if(binder == null)
      {
        return false;
      }

      // Any earlier error for the member is dropped first, so each attempt leaves at most its own
      // error.
      RemovePropertyErrorInfo(binder.Name);

      if(boundObject == null)
      {
        SetInternalValue(binder.Name, value);
        RaisePropertyChanged(new PropertyChangedEventArgs(binder.Name));
        return true;
      }

      var property = boundObject.GetType().GetProperty(binder.Name);

      if(property != null && property.CanRead)
      {
        try
        {
          // Empty text is treated as a request for null: if the annotations accept it the property
          // is set to null, otherwise the validation message is stored and the write is refused.
          if(value == null || value.ToString() == "")
          {
            //check to see if value is nullable and if the null value can be set
            var emptyValidationResult = DataAnnotationValidator.Validate(property, value, new ValidationContext(this, null, null) { DisplayName = property.Name, MemberName = property.Name });
            if(emptyValidationResult == ValidationResult.Success)
            {
              property.SetValue(boundObject, null, null);
              RaisePropertyChanged(new PropertyChangedEventArgs(binder.Name));
              return true;
            }

            AddPropertyErrorInfo(binder.Name, emptyValidationResult.ErrorMessage);
            return false;
          }

          // Example: for an int? property and the string "42", targetType is int and
          // Convert.ChangeType yields 42; values already of the target type pass unchanged.
          // Validation below receives the raw value, while the converted value is the one stored.
          var targetType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
          Object newValue = targetType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, targetType);

          //check to see if the value can be set
          var validationResult = DataAnnotationValidator.Validate(property, value, new ValidationContext(this, null, null) { DisplayName = property.Name, MemberName = property.Name });
          if(validationResult == ValidationResult.Success)
          {
            property.SetValue(boundObject, newValue, null);
            RaisePropertyChanged(new PropertyChangedEventArgs(binder.Name));
            return true;
          }

          AddPropertyErrorInfo(binder.Name, validationResult.ErrorMessage);
          return false;
        }
        catch(Exception exception)
        {
          AddPropertyErrorInfo(binder.Name, exception.Message);
          return false;
        }
      }
      else
      {
        return false;
      }
    }
    #endregion

    #region protected properties
    //collection to keep and supply errors
    protected System.Collections.Generic.Dictionary<string, string> Errors { get; }
    #endregion

    #region protected methods

    protected virtual void OnDataChanged(object sender, DataChangedEventArgs e)
    {
      HasChanges = true;

      RaiseCanExecuteChanged(e.PropertyName);
    }

    /// <summary>
    /// This can be used to call CanExecuteChanged method on commands if necessary
    /// </summary>
    protected virtual void RaiseCanExecuteChanged(string propertyName)
    {
    }

    protected virtual void RaiseDataChanged(string propertyName)
    {
      if(DataChanged != null)
      {
        DataChanged(this, new DataChangedEventArgs(propertyName));
      }
    }

    protected void RaisePropertyChanged(params string[] propertyNames)
    {
      if(propertyNames == null)
      {
        throw new ArgumentNullException("propertyNames");
      }

      foreach(var propertyName in propertyNames)
      {
        RaisePropertyChanged(propertyName);
      }
    }

    protected void RaisePropertyChanged(PropertyChangedEventArgs args)
    {
      if(PropertyChanged != null)
      {
        PropertyChanged(this, args);
      }
    }

    protected void RaisePropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> propertyExpression)
    {
      var propertyName = PropertyHelper.ExtractPropertyName(propertyExpression);

      RaisePropertyChanged(propertyName);
    }
    #endregion

    #region private and private methods

    private void AddPropertyErrorInfo(string propertyName, string error)
    {
      if(Errors.ContainsKey(propertyName))
      {
        Errors[propertyName] = error;
      }
      else
      {
        Errors.Add(propertyName, error);
      }
    }

    private object GetInternalValue(string name)
    {
      if(internalValues.ContainsKey(name))
      {
        return internalValues[name];
      }

      // If the key is not present, return a default value.
      return null;
    }

    // Helper method to retrieve the value of a property.
    private object GetValue(string propertyName)
    {
      object result = null;
      // Looks the name up through TypeDescriptor among the bound object's properties, or this
      // object's own when nothing is bound, so dictionary-only members read as null.
      var source = boundObject ?? this;
      var propertyDescriptor = TypeDescriptor.GetProperties(source.GetType()).Find(propertyName, false);
      if(propertyDescriptor != null)
      {
        result = propertyDescriptor.GetValue(source);
      }

      return result;
    }

    /// <summary>
    /// Raises one PropertyChanged per dictionary key or per public property of the bound type, so a
    /// new source refreshes every binding.
    /// </summary>
    private void NotifyBoundpropertyChanged()
    {
      if(boundObject == null)
      {
        foreach(var item in internalValues.Keys)
        {
          RaisePropertyChanged(item);
        }
      }
      else
      {
        var properties = boundObject.GetType().GetProperties();
        foreach(var item in properties)
        {
          RaisePropertyChanged(item.Name);
        }
      }

    }

    private string OnValidate(string propertyName, object value)
    {
      // A null value or dictionary mode returns empty text without touching Errors, so a message
      // recorded earlier by TrySetMember stays in the dictionary.
      var error = string.Empty;

      // Nothing to validate for a null value
      if(value == null)
      {
        return string.Empty;
      }

      // No need to validate in case of dynamic object
      if(boundObject == null)
      {
        return string.Empty;
      }

      // Validate using Data Annotations
      var results = new System.Collections.Generic.List<ValidationResult>(1);
      // The validation context is the bound object, so the annotations on its property are
      // applied; only the first failure message is kept and stored in Errors, and a pass removes
      // any stored error.
      var isValid = Validator.TryValidateProperty(value, new ValidationContext(boundObject, null, null) {MemberName = propertyName}, results);

      // Collect error on failed validation
      if(!isValid)
      {
        var result = results.First();
        error = result.ErrorMessage;
        AddPropertyErrorInfo(propertyName, error);
      }

      // Remove the error in case validation succeeded
      else
      {
        RemovePropertyErrorInfo(propertyName);
      }

      return error;
    }

    private void RemovePropertyErrorInfo(string propertyName)
    {
      if(Errors.ContainsKey(propertyName))
      {
        Errors.Remove(propertyName);
      }
    }

    private void SetInternalValue(string name, object value)
    {
      if(internalValues.ContainsKey(name))
      {
        internalValues[name] = value;
      }
      else
      {
        internalValues.Add(name, value);
      }

    }

    #endregion


    string IDataErrorInfo.Error => string.Empty;

    /// <summary>
    /// Bindings call this per field; it validates afresh and returns only that result, without
    /// reading messages that TrySetMember placed in Errors.
    /// </summary>
    string IDataErrorInfo.this[string fieldName]
    {
      get
      {
        return OnValidate(fieldName, GetValue(fieldName));
      }
    }
  }
}
