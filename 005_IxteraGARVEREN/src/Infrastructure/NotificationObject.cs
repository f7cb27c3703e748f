/*
 * Serves as the base for model objects that report property, data and error changes to a user
 * interface and keep their own validation errors. Property reads through IDataErrorInfo run
 * DataAnnotations rules, but only for properties whose change was announced to at least one
 * listener and only while IsValidationEngineEnabled is true. Otherwise they return the errors
 * already stored. Each validation result is merged by error text into the shared errors list, and
 * every add or remove ends in RaiseErrorsChanged. The SubscribeTo methods attach this object to
 * the events of child objects, found by reflection when no instance is given, and forward them as
 * its own.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Timers;
using Ixtera.GARVEREN.DAL;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Notification;
using Ixtera.GARVEREN.Validation;

namespace Ixtera.GARVEREN.Infrastructure
{
    /// <summary>
    /// This class provides the implementation of the INotifyPropertyChanged interface.   
    /// </summary>
    /// <seealso cref="INotifyPropertyChanged"/>
    /// <seealso cref="IDataErrorInfo"/>
    /// <seealso cref="INotifyDataChanged"/>
    /// <seealso cref="INotifyErrorsChanged"/>
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(ValidationError))]
    [KnownType(typeof(PropertyError))]
    [KnownType(typeof(Error))]
    public abstract class NotificationObject : INotifyPropertyChanged, IDataErrorInfo, INotifyDataChanged, INotifyErrorsChanged
    {
        #region Fields
        /// <summary>
        /// The single store of errors for this object: errors it validated itself, errors set from
        /// outside, and errors copied in from subscribed children. It is serialized, so errors
        /// travel with the object.
        /// </summary>
        [DataMember]
        private List<IError> errors;

        /// <summary>
        /// Backing flag for HasChanges. It becomes true whenever InternalRaiseDataChanged runs,
        /// whether the change came from this object or from a subscribed child.
        /// </summary>
        private bool hasChanges;

        /// <summary>
        /// Configured delay in milliseconds for the "Error" notification. Values of zero or less
        /// make RaiseErrorChangedDelay fall back to Compatibility.DefaultRaiseErrorChangedDelay.
        /// </summary>
        [DataMember]
        private double raiseErrorChangedDelay;

        /// <summary>
        /// Identity used for GetHashCode. It is fixed per instance, so two objects with equal data
        /// still hash differently.
        /// </summary>
        private readonly Guid instanceId = Guid.NewGuid();

        /// <summary>
        /// Created lazily by BeginRaiseErrorChanged and reused afterwards, so its Interval stays at
        /// the delay that was in effect when it was first created.
        /// </summary>
        [NonSerialized]
        [Obsolete]
        private Timer raiseErrorChangedTimer;

        /// <summary>
        /// Names of properties announced through InternalRaisePropertyChanged while a listener was
        /// attached. OnValidate runs validation only for names in this list.
        /// </summary>
        [NonSerialized]
        private List<string> changedProperties = new List<string>();
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the NotificationObject class.
        /// </summary>
        protected NotificationObject()
        {
            // Also run on deserialization, because neither serializer runs this constructor or the
            // field initializers.
            InitializeFields();
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when data changed.
        /// </summary>
        [field: NonSerialized]
        public event DataChangedEventHandler DataChanged;

        /// <summary>
        /// Occurs when errors changed.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<ErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Raised when a property on this object has a new value.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    
        #region Properties
        /// <summary>
        /// Gets or sets if the entity has unsaved changes.
        /// </summary>
        /// <value>
        /// <c>true</c> if the entity has unsaved changes; otherwise, <c>false</c>.
        /// </value>
        [NoCheckSum]
        [NotMapped]
        public virtual bool HasChanges
        {
            // Reading the flag has no side effects.
            get
            {
                return hasChanges;
            }
            // Only a real transition matters. Setting the current value again does nothing and
            // raises nothing.
            set
            {
                if (hasChanges != value)
                {
                    hasChanges = value;
                    // Only the change back to false notifies, with an empty name meaning any
                    // command. The change to true is already announced by InternalRaiseDataChanged
                    // through its own RaiseCanExecuteChanged call.
                    if (!hasChanges)
                    {
                        RaiseCanExecuteChanged(string.Empty);
                    }
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clears all errors and informs the UI that these informations are no longer present.
        /// </summary>
        public virtual void ClearErrors()
        {
            if (errors != null)
            {
                // Copies the errors before Clear empties the list, so the ErrorsChanged event can
                // still carry what was removed. When there were no errors, no ErrorsChanged is
                // raised at all.
                var oldArgs = errors.Any() ? new ErrorsChangedEventArgs(new List<IError>(errors), null) : null;
                errors.Clear();
                // Forgets which properties were announced, so OnValidate returns to reading stored
                // errors, which are now none, until properties are raised again.
                changedProperties.Clear();

                // While the UI re-reads every property after the empty-name notification,
                // OnValidate must not revalidate and refill the errors that were just cleared.
                IsValidationEngineEnabled = false;

                RaisePropertyChanged(string.Empty);

                if (oldArgs != null)
                {
                    RaiseErrorsChanged(oldArgs);
                }
                IsValidationEngineEnabled = true;
            }
        }

        /// <summary>
        /// Get current error informations
        /// </summary>
        /// <returns>error informations</returns>
        public virtual IEnumerable<IError> GetErrors()
        {
            // Returns the live list rather than a copy, so callers see later changes.
            return errors;
        }

        /// <summary>
        /// Returns an instance specific hashcode for the NotificationObject class.
        /// </summary>
        /// <returns> A 32-bit signed integer that is an instance specific hash code.</returns>
        public override int GetHashCode()
        {
            // Also serves as the identity that GetErrors(string) compares against each error's
            // GetSourceId().
            return instanceId.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified property value is valid.
        /// </summary>
        /// <param name="propertyName">The name of the property to validate.</param>
        /// <param name="value">The value of the specified property.</param>
        /// <returns>An error message indicating what is wrong with this property.</returns>
        public virtual string OnValidate(string propertyName, object value)
        {
            string error = null;

            // Rereads stored errors in two cases: while an internal error update is running, or
            // when the property was never announced as changed. Example: after ClearErrors,
            // reading "Name" returns null until RaisePropertyChanged("Name") fires with a listener
            // attached.
            if (!IsValidationEngineEnabled || !changedProperties.Contains(propertyName))
            {
                var errs = GetErrors(propertyName).ToList();
                if (errs.Any())
                {
                    error = CreateFormatedErrorInformation(errs);
                }
            }
            else if (changedProperties.Contains(propertyName))
            {
                // TryValidateProperty checks the value against the DataAnnotations attributes on
                // the named member of this instance. Only the first failing rule is kept for
                // merging and display.
                var results = new List<ValidationResult>(1);
                var isValid = Validator.TryValidateProperty(value, new ValidationContext(this) { MemberName = propertyName }, results);
              
                // Runs even on success. Then the results are empty, and any stored errors for this
                // property are removed.
                MergeErrors(propertyName, results.Take(1));

                if (!isValid)
                {
                    error = results.First().ErrorMessage;
                }
            }
            return error;
        }

        /// <summary>
        /// Allow to raise the notification for a property change.
        /// </summary>
        /// <remarks>
        /// This method is not thread-safe and if the property changed is managed by the ISubscriberViewModelService
        /// it musn't be called from anyhere else.
        /// </remarks>
        /// <param name="propertyName">The name of the changed property.</param>
        public virtual void RaisePropertyChanged([CallerMemberName]string propertyName = "")
        {
            // The empty default becomes the caller's member name through CallerMemberName.
            RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Allow to raise the notification for a propety change.
        /// </summary>
        /// <typeparam name="T">The type of the changed property.</typeparam>
        /// <param name="propertyExpression">An expression containing a property.</param>
        public void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            // Turns an expression such as () => Name into the string "Name" through the
            // GetPropertyName extension.
            var propertyName = propertyExpression.GetPropertyName();

            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Refreshes the errors and informs the UI that these informations are no longer present.
        /// But keeps the an error list itself.
        /// </summary>
        public virtual void RefreshErrors()
        {
            // Unlike ClearErrors, no ErrorsChanged is raised and changedProperties is kept. So a
            // property that is re-read after the empty-name notification validates again and
            // merges its errors back in.
            if (errors != null)
            {
                errors.Clear();
                RaisePropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Remove a given error out of the error informations when.
        /// </summary>
        /// <param name="error">The error to remove.</param>
        public virtual void RemoveError(IError error)
        {
            if (error != null)
            {
                // Suspends validation so that the PropertyChanged raised for each removed error's
                // field reads stored errors instead of re-running rules.
                IsValidationEngineEnabled = false;

                // Takes a copy of the linked errors before any removal, so removing from errors
                // does not change the set being walked.
                var linkedErrors = new List<IError>(GetLinkedErrors(error));
                linkedErrors.Add(error);

                foreach (var item in linkedErrors)
                {
                    // Removing an item that is not present does nothing. Every field still gets
                    // its PropertyChanged.
                    errors.Remove(item);
                    ErrorOfPropertyChanged(item);
                }
                // All removed errors, the given one included, are reported together as old errors
                // with no new ones.
                RaiseErrorsChanged(new ErrorsChangedEventArgs(linkedErrors, null));
                
                IsValidationEngineEnabled = true;
            }
        }

        /// <summary>
        /// Sets a specific error.
        /// </summary>
        /// <param name="error">The error.</param>
        public virtual void SetError(IError error)
        {
            // A null error is ignored, as in InternalSetError.
            InternalSetError(error);
        }

        /// <summary>
        /// Sets a list of errors.
        /// </summary>
        /// <param name="errors">The errors.</param>
        public virtual void SetErrors(IEnumerable<IError> errors)
        {
            // A null sequence is ignored. Each error is set and announced on its own, so N errors
            // raise N ErrorsChanged events.
            if (errors != null)
            {
                foreach (var error in errors)
                {
                    InternalSetError(error);
                }
            }
        }

        /// <summary>
        /// Merges the errors.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="validationResults">The validation results.</param>
        private void MergeErrors(string propertyName, IEnumerable<ValidationResult> validationResults)
        {
            // Compares only this object's own errors for the property. Errors copied from children
            // are never removed here.
            var currentErrors = GetErrors(propertyName);

            var validatedErrorsTextMap = new HashSet<string>(validationResults.Select(res => res.ErrorMessage));
            var currentErrorsTextMap = new HashSet<string>(currentErrors.Select(err => err.ErrorText));

            // Matching is by message text, not by Id. Example: stored {"Required"} and results
            // {"Too long"} remove "Required" and add a new PropertyError "Too long". Stored
            // {"Required"} and results {"Required"} change nothing.
            var errorsToRemove = currentErrors.Where(err => !validatedErrorsTextMap.Contains(err.ErrorText)).ToList();
            var errorsToAdd = validationResults.Where(res => !currentErrorsTextMap.Contains(res.ErrorMessage)).Select(res => new PropertyError(Guid.NewGuid(), this, res.ErrorMessage, propertyName)).ToList();

            try
            {
                IsValidationEngineEnabled = false;
                if (errorsToRemove.Any() || errorsToAdd.Any())
                {
                    // Removing an error also removes errors that share its text and source id, so
                    // duplicates of a message vanish together.
                    var linkedErrorsToRemove = new List<IError>();
                    foreach (var error in errorsToRemove)
                    {
                        linkedErrorsToRemove.Add(error);
                        linkedErrorsToRemove.AddRange(GetLinkedErrors(error));
                    }

                    foreach (var error in linkedErrorsToRemove)
                    {
                        errors.Remove(error);
                        ErrorOfPropertyChanged(error);
                    }

                    foreach (var error in errorsToAdd)
                    {
                        this.errors.Add(error);
                    }

                    // Null rather than an empty list marks a side that has no entries, as in the
                    // other ErrorsChangedEventArgs built in this class.
                    var oldValue = linkedErrorsToRemove.Any() ? linkedErrorsToRemove : null;
                    var newValue = errorsToAdd.Any() ? errorsToAdd : null;

                    RaiseErrorsChanged(new ErrorsChangedEventArgs(oldValue, newValue));
                }
            }
            finally
            {
                // Restored in finally so that a throwing handler cannot leave validation switched
                // off for good.
                IsValidationEngineEnabled = true;
            }
        }

        /// <summary>
        /// ErrorsChanged event handler.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="ErrorsChangedEventArgs"/> instance containing the event data.</param>
        private void OnErrorsChanged(object sender, ErrorsChangedEventArgs args)
        {
            // Handles ErrorsChanged from subscribed children. Removed errors are matched with
            // List.Contains, which uses Equals.
            if (args.OldErrors != null && args.OldErrors.Any())
            {
                errors.RemoveAll(item => args.OldErrors.ToList().Contains(item));
            }

            if (args.NewErrors != null && args.NewErrors.Any())
            {
                foreach (var newError in args.NewErrors)
                {
                    // Matched by Id, so an error the child reports again replaces the earlier copy
                    // instead of appearing twice.
                    var existingError = errors.FirstOrDefault(item => item.Id == newError.Id);
                    if (existingError != null)
                    {
                        errors.Remove(existingError);
                    }
                    this.errors.Add(newError);
                }
            }

            // Passes the same old and new lists on, so this object's own subscribers, including a
            // parent, see the child's change too.
            RaiseErrorsChanged(new ErrorsChangedEventArgs(args.OldErrors, args.NewErrors));
        }
        #endregion

        #region Protected Properties

        /// <summary>
        /// A read-only view for derived classes. It stays in sync with the underlying list.
        /// </summary>
        protected IReadOnlyList<string> ChangedProperties
        {
            get { return changedProperties.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the errors.
        /// </summary>
        protected ReadOnlyCollection<IError> Errors
        {
            // A read-only view of the list that also holds errors copied from children.
            // InternalSubscribeToNotifyErrorChanged reads it to replay a child's current errors.
            get { return errors.AsReadOnly(); }
        }

        /// <summary>
        /// True after InitializeFields. Every internal error update sets it to false for its
        /// duration, so the notifications it raises cannot start validation and merging again.
        /// </summary>
        protected bool IsValidationEngineEnabled { get; set; }

        /// <summary>
        /// Gets or sets the raise error changed delay in ms.
        /// </summary>
        /// <value>
        /// The raise error changed delay.
        /// </value>
        [Obsolete("Errors are no longer delayed but raised immediately. To avoid error flickering while typing use a delay directly where the errors are shown. See implementation in ContentDialog.xaml.")]
        protected double RaiseErrorChangedDelay
        {
            // Reads the stored delay when it is positive, otherwise the compatibility default.
            // This is the value BeginRaiseErrorChanged uses to choose between an immediate and a
            // timed notification.
            get
            {
                if (raiseErrorChangedDelay > 0)
                {
                    return raiseErrorChangedDelay;
                }
                return Compatibility.DefaultRaiseErrorChangedDelay;
            }
            set { raiseErrorChangedDelay = value; }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Joins distinct error texts with new lines. Example: texts "A", "B", "A" give "A" +
        /// NewLine + "B". A null or empty list gives null, which IDataErrorInfo treats as no error.
        /// </summary>
        protected virtual string CreateFormatedErrorInformation(List<IError> errors)
        {
            if (errors != null && errors.Any())
            {
                var builder = new StringBuilder();
                var displayedErrors = errors.DistinctBy(item => item.ErrorText).ToList();
                foreach (var error in displayedErrors)
                {
                    builder.Append(error.ErrorText);
                    // This reference comparison works because DistinctBy leaves no two entries
                    // with the same text.
                    if (error != displayedErrors.LastOrDefault())
                    {
                        builder.Append(Environment.NewLine);
                    }
                }

                return builder.ToString();
            }
            return null;
        }

        /// <summary>
        /// Hook for derived classes, called with an empty name when HasChanges becomes false, with
        /// "Errors" after error changes, and with the property name on data changes. The base does
        /// nothing.
        /// </summary>
        protected virtual void RaiseCanExecuteChanged([CallerMemberName]string propertyName = "")
        {
        }

        /// <summary>
        /// Allow to raise a data changed notification for a property.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        protected virtual void RaiseDataChanged([CallerMemberName]string propertyName = "")
        {
            // Goes through the same path as forwarded child changes, so HasChanges is set here
            // too.
            InternalRaiseDataChanged(this, new DataChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Allows to raise the error changed notification.
        /// </summary>
        /// <param name="args">The <see cref="T:Ixtera.GARVEREN.Notification.ErrorsChangedEventArgs" /> instance containing the event data.</param>
        protected virtual void RaiseErrorsChanged(ErrorsChangedEventArgs args)
        {
            // Order of steps: the "Error" notification, which may be delayed, then "Errors", then
            // the command hook, and last the ErrorsChanged event, so listeners of the event see
            // property state that is already updated.
            BeginRaiseErrorChanged();
            RaisePropertyChanged("Errors");
            RaiseCanExecuteChanged("Errors");
            ErrorsChanged.Raise(this, args);
        }

        /// <summary>
        /// Allow to raise a property changed notification for a specified property.
        /// </summary>
        /// <param name="args">The <see cref="T:System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
        protected void RaisePropertyChanged(PropertyChangedEventArgs args)
        {
            // Records the name in changedProperties only when there is a listener.
            InternalRaisePropertyChanged(this, args);
        }

        /// <summary>
        /// Subscribes this instance to the data changed notification of to a specified instance.
        /// </summary>
        /// <typeparam name="T">The type of the instance.</typeparam>
        /// <param name="subscriptionMethod">The subscription method.</param>
        /// <param name="instance">The instance to subscribe. Pass null if you want to subscribe all managed properties. All managed properties are properties that are derived from <see cref="INotifyDataChanged"/>.</param>
        /// <param name="property">The property to subscribe.</param>
        /// <param name="dataChangedEventHandler">The dataChangedEventHandler to use. Pass null if you want to use the default refresh mechanism.</param>
        /// <returns></returns>
        protected IDisposable SubscribeToDataChanged<T>(SubscriptionMethod subscriptionMethod = SubscriptionMethod.Flat, INotifyDataChanged instance = null, Expression<Func<T>> property = null, DataChangedEventHandler dataChangedEventHandler = null)
        {
            // With no expression, the name stays null and every DataChanged event of the target is
            // taken.
            if (property != null)
            {
                var propertyName = property.GetPropertyName();

                return SubscribeToDataChanged(subscriptionMethod, instance, propertyName, dataChangedEventHandler);
            }
            // The cast selects the string overload. Without it, a bare null would be ambiguous
            // between the overloads.
            return SubscribeToDataChanged(subscriptionMethod, instance, (string)null, dataChangedEventHandler);
        }

        /// <summary>
        /// Subscribes this instance to the data changed notification of to a specified instance.
        /// </summary>
        /// <param name="subscriptionMethod">The subscription method.</param>
        /// <param name="instance">The instance to subscribe. Pass null if you want to subscribe all managed properties. All managed properties are properties that are derived from <see cref="INotifyDataChanged"/>.</param>
        /// <param name="propertyName">The property to subscribe.</param>
        /// <param name="dataChangedEventHandler">The dataChangedEventHandler to use. Pass null if you want to use the default refresh mechanism.</param>
        /// <returns></returns>
        protected IDisposable SubscribeToDataChanged(SubscriptionMethod subscriptionMethod = SubscriptionMethod.Flat, INotifyDataChanged instance = null, string propertyName = null, DataChangedEventHandler dataChangedEventHandler = null)
        {
            // The returned object undoes every subscription made, including those made in nested
            // objects when the method is Recursive.
            return SubscribeToDataChangedInternal(subscriptionMethod, instance, propertyName, dataChangedEventHandler);
        }

        /// <summary>
        /// Subscribes this instance to the errors changed notification of a specified object.
        /// </summary>
        /// <param name="instance">The instance to subscribe. The property must not be null.</param>
        /// <param name="predicate">The predicate to filter the errors.</param>
        /// <returns></returns>
        protected IDisposable SubscribeToErrorsChanged(INotifyErrorsChanged instance, Predicate<IError> predicate = null)
        {
            // Always flat. Only the given instance is observed, not its children.
            return SubscribeToErrorsChanged(SubscriptionMethod.Flat, instance, predicate);
        }

        /// <summary>
        /// Subscribes this instance to the errors changed notification of a specified object.
        /// </summary>
        /// <param name="subscriptionMethod">The subscription method.</param>
        /// <param name="instance">The instance to subscribe. Pass null if you want to subscribe all managed properties. All managed properties are properties that are derived from <see cref="INotifyErrorsChanged"/>.</param>
        /// <param name="predicate">The predicate to filter the errors.</param>
        /// <returns></returns>
        protected IDisposable SubscribeToErrorsChanged(SubscriptionMethod subscriptionMethod = SubscriptionMethod.Flat, INotifyErrorsChanged instance = null, Predicate<IError> predicate = null)
        {
            // With a null instance, every public property of this object whose type implements
            // INotifyErrorsChanged is subscribed.
            return SubscribeToErrorsChangedInternal(subscriptionMethod, instance, predicate);
        }

        /// <summary>
        /// Subscribes this instance to the property changed notification of to a specified instance.
        /// </summary>
        /// <typeparam name="T">The type of the instance.</typeparam>
        /// <param name="subscriptionMethod">The subscription method.</param>
        /// <param name="instance">The instance to subscribe. Pass null if you want to subscribe all managed properties. All managed properties are properties that are derived from <see cref="INotifyPropertyChanged"/>.</param>
        /// <param name="property">The property to subscribe.</param>
        /// <param name="propertyChangedEventHandler">The propertyChangedEventHandler to use. Pass null if you want to use the default refresh mechanism.</param>
        /// <returns></returns>
        protected IDisposable SubscribeToPropertyChanged<T>(SubscriptionMethod subscriptionMethod = SubscriptionMethod.Flat, INotifyPropertyChanged instance = null, Expression<Func<T>> property = null, PropertyChangedEventHandler propertyChangedEventHandler = null)
        {
            // Same shape as the DataChanged overload: the expression is reduced to a name, and a
            // missing expression means all properties.
            if (property != null)
            {
                var propertyName = property.GetPropertyName();

                return SubscribeToPropertyChanged(subscriptionMethod, instance, propertyName, propertyChangedEventHandler);
            }
            // The cast selects the string overload, which would otherwise be ambiguous with a bare
            // null.
            return SubscribeToPropertyChanged(subscriptionMethod, instance, (string)null, propertyChangedEventHandler);
        }

        /// <summary>
        /// Subscribes this instance to the property changed notification of to a specified instance.
        /// </summary>
        /// <param name="subscriptionMethod">The subscription method.</param>
        /// <param name="instance">The instance to subscribe. Pass null if you want to subscribe all managed properties. All managed properties are properties that are derived from <see cref="INotifyPropertyChanged"/>.</param>
        /// <param name="propertyName">The property to subscribe.</param>
        /// <param name="propertyChangedEventHandler">The propertyChangedEventHandler to use. Pass null if you want to use the default refresh mechanism.</param>
        /// <returns></returns>
        protected IDisposable SubscribeToPropertyChanged(SubscriptionMethod subscriptionMethod = SubscriptionMethod.Flat, INotifyPropertyChanged instance = null, string propertyName = null, PropertyChangedEventHandler propertyChangedEventHandler = null)
        {
            // Forwarded events keep the child as sender. Handlers that need the source must check
            // the sender, because events are not re-raised from this object.
            return SubscribeToPropertyChangedInternal(subscriptionMethod, instance, propertyName, propertyChangedEventHandler);
        }

        #endregion

        #region Explicit interface implementation

        /// <summary>
        /// Whole-object error text built from the full list, so errors copied from children appear
        /// here as well.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get
            {
                return CreateFormatedErrorInformation(errors);
            }
        }

        string IDataErrorInfo.this[string fieldName]
        {
            // Reads the current value by name and validates it. An unknown name reads as null, and
            // so does an empty name for the whole object.
            get { return OnValidate(fieldName, GetValue(fieldName)); }
        }
        #endregion
        #region Private methods and event handlers

        /// <summary>
        /// Error changed notification handling.
        /// </summary>
        [Obsolete]
        private void BeginRaiseErrorChanged()
        {
            // Whether this immediate branch runs depends on
            // Compatibility.DefaultRaiseErrorChangedDelay when no positive delay was set.
            if (RaiseErrorChangedDelay <= 0)
            {
                RaisePropertyChanged("Error");
            }

            if (raiseErrorChangedTimer == null && RaiseErrorChangedDelay > 0)
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so the delayed
                // "Error" notification does not arrive on the UI thread.
                raiseErrorChangedTimer = new Timer
                {
                    Interval = RaiseErrorChangedDelay
                };
                raiseErrorChangedTimer.Elapsed += (sender, args) =>
                    {
                        RaisePropertyChanged("Error");
                        raiseErrorChangedTimer.Stop();
                    };
            }

            // Stopping and starting again restarts the countdown. Example: with a 300 ms delay and
            // three calls 100 ms apart, only one "Error" notification fires, 300 ms after the last
            // call.
            if (raiseErrorChangedTimer != null && raiseErrorChangedTimer.Enabled)
            {
                raiseErrorChangedTimer.Stop();
            }

            if (RaiseErrorChangedDelay > 0)
            {
                raiseErrorChangedTimer?.Start();
            }
        }

        /// <summary>
        /// Creates an aggregation that accumulates all <see cref="IDisposable"/>.
        /// </summary>
        /// <param name="disposables">The disposables to accumulate.</param>
        /// <returns></returns>
        private IDisposable CreateAggregatedDisposable(IEnumerable<IDisposable> disposables)
        {
            // Disposal is deferred until the returned object is disposed, and then runs over each
            // collected subscription in order.
            return new Disposable(() =>
                {
                    foreach (var disposable in disposables)
                    {
                        disposable.Dispose();
                    }
                });
        }

        /// <summary>
        /// Errors the of property changed.
        /// </summary>
        /// <param name="error">The error.</param>
        private void ErrorOfPropertyChanged(IError error)
        {
            // Only PropertyErrors with a field name raise a notification. That notification makes
            // bindings re-read the indexer for that field.
            var propertyError = error as PropertyError;
            if (propertyError != null && !string.IsNullOrEmpty(propertyError.FieldName))
            {
                RaisePropertyChanged(propertyError.FieldName);
            }
        }

        /// <summary>
        /// Gets the errors by property name.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns></returns>
        private IEnumerable<IError> GetErrors(string propertyName)
        {
            // Walks the whole list on every call and returns a new list, so callers may change the
            // errors list while they enumerate the result.
            var list = new List<IError>();
            foreach (var item in errors)
            {
                var error = item as PropertyError;
                if (error != null)
                {
                    if (!string.IsNullOrEmpty(error.FieldName))
                    {
                        if (error.FieldName == propertyName)
                        {
                            // Compares the error's source id with this instance's hash, so
                            // matching entries that belong to another source are not returned.
                            if (error.GetSourceId().Equals(GetHashCode()))
                            {
                                list.Add(item);
                            }
                        }
                    }

                }
            }
            
            return list;
        }

        private IEnumerable<IError> GetLinkedErrors(IError error)
        {
            // Linked means the same text and source id under a different Id. Example: two errors
            // "Required" with Ids X and Y from the same source are linked, so removing X also
            // removes Y.
            return errors.Where(item => item.Id != error.Id &&
                                        item.ErrorText == error.ErrorText &&
                                        item.GetSourceId().Equals(error.GetSourceId())).ToList();
        }

        private List<T> GetProperties<T>() where T : class
        {
            var list = new List<T>();

            // Reflection over the public properties of the runtime type, so properties declared in
            // derived classes are included. Each one is read through its getter.
            var properties = GetType().GetProperties();

            foreach (var currentProperty in properties)
            {
                // Matches by declared type. A property typed as object that holds a notifier is
                // not found.
                if (typeof(T).IsAssignableFrom(currentProperty.PropertyType))
                {
                    var value = currentProperty.GetValue(this, null);

                    // Null values are skipped, so an unset child is not subscribed and is not
                    // picked up later when it is assigned.
                    if (value != null)
                    {
                        list.Add(value as T);
                    }
                }
            }
            return list;
        }

        private object GetValue(string propertyName)
        {
            object value = null;

            // TypeDescriptor is used with a case-sensitive name match (ignoreCase false).
            var propertyInfo = TypeDescriptor.GetProperties(GetType()).Find(propertyName, false);

            if (propertyInfo != null)
            {
                value = propertyInfo.GetValue(this);
            }

            return value;
        }

        private void InitializeFields()
        {
            // During deserialization this runs before members are set, so a serialized errors list
            // replaces this empty one afterwards.
            if (errors == null)
            {
                errors = new List<IError>();
            }
            if (changedProperties == null)
            {
                changedProperties = new List<string>();
            }

            // Validation is always back on after construction and after deserialization.
            IsValidationEngineEnabled = true;
        }

        /// <summary>
        /// Raises the data changed event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="args">The <see cref="T:Ixtera.GARVEREN.Notification.DataChangedEventArgs" /> instance containing the event data.</param>
        private void InternalRaiseDataChanged(object sender, DataChangedEventArgs args)
        {
            // The order lets the command hook see HasChanges already true. The handler is copied
            // to a local so the null check and the call use the same delegate.
            HasChanges = true;
            RaiseCanExecuteChanged(args.PropertyName);

            var dataChangedEvent = DataChanged;
            dataChangedEvent?.Invoke(sender, args);
        }

        /// <summary>
        /// Also serves as the forwarding handler for child PropertyChanged events. A child's
        /// property names therefore enter this object's changedProperties as well.
        /// </summary>
        private void InternalRaisePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            PropertyChangedEventHandler propertyChangedEvent = PropertyChanged;

            if (propertyChangedEvent != null)
            {
                // Keeps each name at most once. An empty name, raised by ClearErrors and
                // RefreshErrors, is recorded too.
                if (!changedProperties.Contains(args.PropertyName))
                {
                    changedProperties.Add(args.PropertyName);
                }

                propertyChangedEvent(sender, args);
            }
        }

        private void InternalSetError(IError error)
        {
            if (error != null)
            {
                IsValidationEngineEnabled = false;

                // Replaces by Id, so setting the same error twice leaves one entry, but one whose
                // position is now at the end.
                var existingError = errors.FirstOrDefault(item => item.Id == error.Id);
                if (existingError != null)
                {
                    errors.Remove(existingError);
                }

                var propertyError = error as PropertyError;
                if (propertyError != null)
                {
                    // Sets this object as the error's source before it is stored.
                    propertyError.Source = this;
                }

                this.errors.Add(error);

                ErrorOfPropertyChanged(error);
                // Reported as a single new error with no old errors, even when it replaced an
                // existing entry with the same Id.
                RaiseErrorsChanged(new ErrorsChangedEventArgs(null, new List<IError> { error }));

                IsValidationEngineEnabled = true;
            }
        }

        /// <summary>
        /// A null instance gives null instead of a disposable.
        /// </summary>
        private IDisposable InternalSubscribeToNotifyDataChanged(INotifyDataChanged instance, string propertyName = null, DataChangedEventHandler action = null)
        {
            if (instance != null)
            {

                DataChangedEventHandler internalDataChangedEventHandler;

                // Without a name, every event is forwarded, or sent to the custom action. With a
                // name, only events for that exact property pass.
                if (string.IsNullOrEmpty(propertyName))
                {
                    internalDataChangedEventHandler = action ?? InternalRaiseDataChanged;
                }
                else
                {
                    internalDataChangedEventHandler = (sender, args) =>
                        {
                            if (args.PropertyName == propertyName)
                            {
                                if (action == null)
                                {
                                    InternalRaiseDataChanged(sender, args);
                                    return;
                                }

                                action(sender, args);
                            }
                        };
                }


                // The same delegate instance is captured for removal. Removing a newly built
                // delegate would not detach this one.
                instance.DataChanged += internalDataChangedEventHandler;
                return new Disposable(() =>
                    {
                        instance.DataChanged -= internalDataChangedEventHandler;
                    });

            }
            return null;
        }

        private IDisposable InternalSubscribeToNotifyErrorChanged(INotifyErrorsChanged instance, Predicate<IError> predicate)
        {
            if (instance != null)
            {
                // By default, child errors flow into OnErrorsChanged. With a predicate, the
                // wrapper's OnErrorsChanged is subscribed instead, and the wrapper is disposed
                // together with the subscription.
                var errorsChangedEventHandler = new EventHandler<ErrorsChangedEventArgs>(OnErrorsChanged);
                IDisposable subscriber;

                if (predicate != null)
                {
                    var errorWrapper = new FilteredErrorsChangedSubscription(instance, OnErrorsChanged, predicate);
                    errorsChangedEventHandler = errorWrapper.OnErrorsChanged;
                    subscriber = new Disposable(() =>
                        {
                            instance.ErrorsChanged -= errorsChangedEventHandler;
                            errorWrapper.Dispose();
                        });
                }
                else
                {
                    subscriber = new Disposable(() =>
                        {
                            instance.ErrorsChanged -= errorsChangedEventHandler;
                        });
                }

                instance.ErrorsChanged += errorsChangedEventHandler;
                var sendingInstance = instance as NotificationObject;

                // Replays the child's current errors as new ones right after subscribing, so
                // errors that existed before the subscription are also copied into this object.
                // With a predicate, the replay goes through the filtered handler.
                if (sendingInstance != null && sendingInstance.Errors.Any())
                {
                    errorsChangedEventHandler(sendingInstance, new ErrorsChangedEventArgs(null, new List<IError>(sendingInstance.Errors)));
                }
                return subscriber;
            }
            return null;
        }

        /// <summary>
        /// A null instance gives null. The rest mirrors the DataChanged subscription, with
        /// InternalRaisePropertyChanged as the default forwarder.
        /// </summary>
        private IDisposable InternalSubscribeToNotifyPropertyChanged(INotifyPropertyChanged instance, string propertyName = null, PropertyChangedEventHandler propertyChangedEventHandler = null)
        {
            if (instance != null)
            {

                PropertyChangedEventHandler handler;

                if (string.IsNullOrEmpty(propertyName))
                {
                    // With no name and no handler, every child property change is re-raised
                    // through this object's PropertyChanged, with the child still as sender.
                    handler = propertyChangedEventHandler ?? InternalRaisePropertyChanged;
                }
                else
                {
                    handler = (sender, args) =>
                        {
                            if (args.PropertyName == propertyName)
                            {
                                if (propertyChangedEventHandler == null)
                                {
                                    InternalRaisePropertyChanged(sender, args);
                                    return;
                                }

                                propertyChangedEventHandler(sender, args);
                            }
                        };
                }

                instance.PropertyChanged += handler;
                // Removes exactly the delegate that was added, including the filtering lambda.
                return new Disposable(() =>
                    {
                        instance.PropertyChanged -= handler;
                    });
            }
            return null;
        }

        /// <summary>
        /// Runs before members are restored, so non-serialized fields such as changedProperties
        /// exist even though no constructor or initializer ran.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext c)
        {
            InitializeFields();
        }

        private IDisposable SubscribeToDataChangedInternal(SubscriptionMethod subscriptionMethod, INotifyDataChanged instance, string propertyName, DataChangedEventHandler dataChangedEventHandler, IList<INotifyDataChanged> ancestors = null)
        {
            // A given instance is observed alone. A null instance is replaced by all non-null
            // public properties of this object that implement INotifyDataChanged.
            var instances = new List<INotifyDataChanged> { instance };
            var subscribers = new List<IDisposable>();

            if (instance == null)
            {
                instances = GetProperties<INotifyDataChanged>();
            }

            // Recursive mode also walks down through children that are NotificationObjects. Nested
            // levels use the default forwarder for all properties, and the name and handler apply
            // only to this object's direct targets.
            if (subscriptionMethod == SubscriptionMethod.Recursive)
            {
                if (ancestors != null)
                {
                    // Skips objects already on the path, so cycles end. Example: A holds B and B
                    // holds A. A recursing into B passes [A], and B's candidate list [A] minus [A]
                    // is empty, so the walk stops.
                    instances = instances.Except(ancestors).ToList();
                }

                if (instances.Count > 0)
                {
                    var newAncestors = ancestors != null ? new List<INotifyDataChanged>(ancestors) : new List<INotifyDataChanged>();
                    newAncestors.Add(this);

                    foreach (var changedInstance in instances)
                    {
                        var propertyNotifier = changedInstance as NotificationObject;
                        if (propertyNotifier != null)
                        {
                            // The child wires up its own descendants first, so their changes reach
                            // the child and from there reach this object.
                            subscribers.Add(propertyNotifier.SubscribeToDataChangedInternal(subscriptionMethod, null, null, null, newAncestors));
                        }

                        subscribers.Add(InternalSubscribeToNotifyDataChanged(changedInstance, propertyName, dataChangedEventHandler));
                    }
                }
            }
            else
            {
                foreach (var changedInstance in instances)
                {
                    subscribers.Add(InternalSubscribeToNotifyDataChanged(changedInstance, propertyName, dataChangedEventHandler));
                }
            }

            return CreateAggregatedDisposable(subscribers);
        }

        /// <summary>
        /// Same walk as the DataChanged version, except that the error handler is attached before
        /// recursing.
        /// </summary>
        private IDisposable SubscribeToErrorsChangedInternal(SubscriptionMethod subscriptionMethod, INotifyErrorsChanged instance, Predicate<IError> predicate, IList<INotifyErrorsChanged> ancestors = null)
        {
            var instances = new List<INotifyErrorsChanged> { instance };
            var subscribers = new List<IDisposable>();

            if (instance == null)
            {
                instances = GetProperties<INotifyErrorsChanged>();
            }

            if (subscriptionMethod == SubscriptionMethod.Recursive)
            {
                if (ancestors != null)
                {
                    instances = instances.Except(ancestors).ToList();
                }

                if (instances.Count > 0)
                {
                    var newAncestors = ancestors != null ? new List<INotifyErrorsChanged>(ancestors) : new List<INotifyErrorsChanged>();
                    newAncestors.Add(this);

                    foreach (var changedInstance in instances)
                    {
                        // Subscribing to the child before it subscribes to its own children
                        // matters: errors the grandchildren replay into the child raise the
                        // child's ErrorsChanged, which this object is already listening to.
                        subscribers.Add(InternalSubscribeToNotifyErrorChanged(changedInstance, predicate));
                        var propertyNotifier = changedInstance as NotificationObject;
                        if (propertyNotifier != null)
                        {
                            // The predicate is passed down, so every level filters errors the same
                            // way.
                            subscribers.Add(propertyNotifier.SubscribeToErrorsChangedInternal(subscriptionMethod, null, predicate, newAncestors));
                        }

                    }
                }
            }
            else
            {
                foreach (var changedInstance in instances)
                {
                    subscribers.Add(InternalSubscribeToNotifyErrorChanged(changedInstance, predicate));
                }
            }

            // Disposing the returned object detaches every level of the subscription tree that
            // this call built.
            return CreateAggregatedDisposable(subscribers);
        }

        private IDisposable SubscribeToPropertyChangedInternal(SubscriptionMethod subscriptionMethod, INotifyPropertyChanged instance, string propertyName, PropertyChangedEventHandler propertyChangedEventHandler, IList<INotifyPropertyChanged> ancestors = null)
        {
            // Same candidate selection as the other two Internal methods: the given instance, or
            // every non-null public property implementing INotifyPropertyChanged.
            var instances = new List<INotifyPropertyChanged> { instance };
            var subscribers = new List<IDisposable>();

            if (instance == null)
            {
                instances = GetProperties<INotifyPropertyChanged>();
            }

            if (subscriptionMethod == SubscriptionMethod.Recursive)
            {
                if (ancestors != null)
                {
                    // Except uses GetHashCode and Equals. For NotificationObjects, the hash comes
                    // from instanceId and equality stays reference-based, so only the same
                    // instances are excluded.
                    instances = instances.Except(ancestors).ToList();
                }

                if (instances.Count > 0)
                {
                    var newAncestors = ancestors != null ? new List<INotifyPropertyChanged>(ancestors) : new List<INotifyPropertyChanged>();
                    newAncestors.Add(this);

                    foreach (var changedInstance in instances)
                    {
                        var propertyNotifier = changedInstance as NotificationObject;
                        if (propertyNotifier != null)
                        {
                            // Nested levels forward all their children's property changes, without
                            // a name filter or custom handler.
                            subscribers.Add(propertyNotifier.SubscribeToPropertyChangedInternal(subscriptionMethod, null, null, null, newAncestors));
                        }

                        subscribers.Add(InternalSubscribeToNotifyPropertyChanged(changedInstance, propertyName, propertyChangedEventHandler));
                    }
                }
            }
            else
            {
                foreach (var changedInstance in instances)
                {
                    subscribers.Add(InternalSubscribeToNotifyPropertyChanged(changedInstance, propertyName, propertyChangedEventHandler));
                }
            }

            // An empty target list still returns a valid disposable, which does nothing when
            // disposed.
            return CreateAggregatedDisposable(subscribers);
        }
        #endregion
    }
}
