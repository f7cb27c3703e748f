/*
 * Base class for persisted entities: it tracks change state, raises change notifications and
 * supports data-contract serialization. The constructor stamps a UTC creation time, a new Guid key
 * and the Added state. Derived setters route through SetPropertyValue, which ignores equal values,
 * promotes Unchanged to Modified and raises events, except while deserializing. Synchronize copies
 * [Column] properties found by SyncPropertyCache, plus the audit fields declared here. It can
 * reset state to Unchanged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Ixtera.GARVEREN.Infrastructure;

namespace Ixtera.GARVEREN.DAL
{
    [Serializable]
    [DataContract(IsReference = true)]
    public abstract class EntityBase : NotificationObject, IEntity, IEntityWritableState
    {
        /// <summary>
        /// Only the backing field is serialized (State itself is IgnoreDataMember), so
        /// deserialization restores the state without GetValidState or any events.
        /// </summary>
        [DataMember(Name = "State", Order = 3)]
        private EntityState state;

        /// <summary>
        /// Recorded by GetValidState on every State assignment, so RestorePreviousState can undo
        /// exactly one step.
        /// </summary>
        private EntityState previousState;
        private Boolean isDeserializing;

        protected EntityBase()
        {
            CreateDateTime = DateTime.UtcNow;
            PrKey = Guid.NewGuid();
            State = EntityState.Added;
        }

        [DataMember(Order = 2)]
        [NoCheckSum]
        public Int32 CRCCheck { get; set; }

        [Column(TypeName = "datetime2")]
        [DataMember(Order = 5)]
        [Required]
        [EntityValidationScope(ValidationScope.Server)]
        public DateTime CreateDateTime { get; set; }

        [DataMember(Order = 8)]
        [Required]
        [StringLength(40)]
        [EntityValidationScope(ValidationScope.Server)]
        public String CreateUser { get; set; }

        [DataMember]
        [NoCheckSum]
        [NotMapped]
        public EntityState EntityErrorState { get; set; }

        [DataMember(Order = 4)]
        [Required]
        [EntityValidationScope(ValidationScope.Server)]
        public Boolean Inactive { get; set; }

        [DataMember(Order = 1)]
        [NoCheckSum]
        [Key]
        [Column(Order = 1)]
        public Guid PrKey { get; set; }

        [IgnoreDataMember]
        [NoCheckSum]
        [NotMapped]
        public EntityState State
        {
            get
            {
                return state;
            }
            set
            {
                state = GetValidState(value);
                RaisePropertyChanged("State");
                // Setting Unchanged raises PropertyChanged but not DataChanged, so marking an
                // entity clean is not reported as a data change.
                if (state != EntityState.Unchanged)
                    RaiseDataChanged("State");
            }
        }

        [Column(TypeName = "datetime2")]
        [DataMember(Order = 6)]
        public DateTime? UpdateDateTime { get; set; }

        [DataMember(Order = 7)]
        [StringLength(40)]
        [EntityValidationScope(ValidationScope.Server)]
        public String UpdateUser { get; set; }


        public virtual void Synchronize(EntityBase source, bool setStateToUnchanged = true)
        {
            if (source == null)
            {
                return;
            }

            var type = source.GetType();
            // Uses the source's runtime type. The target must be an instance compatible with that
            // type, or PropertyInfo.SetValue throws.
            var properties = SyncPropertyCache.Instance[type];
            foreach (var p in properties)
            {
                p.SetValue(this, p.GetValue(source, null), null);
            }

            // copy the base properties
            this.CreateDateTime = source.CreateDateTime;
            this.CreateUser = source.CreateUser;
            this.Inactive = source.Inactive;
            this.UpdateDateTime = source.UpdateDateTime;
            this.UpdateUser = source.UpdateUser;
            // PrKey is not copied, so the target keeps its own key.
            this.CRCCheck = source.CRCCheck;
            // Errors are replaced, not merged.
            this.ClearErrors();
            this.SetErrors(source.GetErrors());

            // The property copies above may have moved the state to Modified through the setters.
            // This final assignment clears that. With false, the state is left as those setters
            // made it.
            if (setStateToUnchanged)
                this.State = EntityState.Unchanged;
        }

        /// <summary>
        /// Bypasses GetValidState and events, and leaves previousState unchanged.
        /// </summary>
        protected void ForceState(EntityState newState)
        {
            state = newState;
        }

        protected void RestorePreviousState()
        {
            state = previousState;
        }

        protected virtual void SetPropertyValue<T>(ref T currentValue, T newValue, [CallerMemberName] String propertyName = null)
        {
            if (String.IsNullOrEmpty(propertyName))
                throw new ArgumentException("Parameter 'propertyName' can't be null!");

            // A fast path for the same reference. Boxed value types never match here and fall
            // through to IsValueChanged.
            if (ReferenceEquals(currentValue, newValue)) return;

            if (!IsValueChanged(currentValue, newValue)) return;

            currentValue = newValue;

            // While deserializing, the value is stored but state and notifications are left
            // untouched.
            if (!isDeserializing)
            {
                // Only Unchanged is promoted. Added stays Added, and other states are kept.
                if (State == EntityState.Unchanged)
                    State = EntityState.Modified;

                RaisePropertyChanged(propertyName);
                RaiseDataChanged(propertyName);
            }
        }

        #region IEntityWritableState
        EntityState IEntityWritableState.State
        {
            get
            {
                return State;
            }
            set
            {
                State = value;
            }
        }

        void IEntityWritableState.SetStateWithoutCheck(EntityState newState)
        {
            state = newState;
        }
        #endregion IEntityWritableState

        #region Private methods
        private static bool AreBytesEqual(byte[] b1, byte[] b2)
        {
            // The length check runs first, so memcmp never reads past the shorter array.
            return ((b1.Length == b2.Length) && (memcmp(b1, b2, b1.Length) == 0));
        }

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int memcmp(byte[] b1, byte[] b2, long count);

        private EntityState GetValidState(EntityState newState)
        {
            var retVal = newState;

            // Added + Modified = Added
            if (state == EntityState.Added && newState == EntityState.Modified)
                retVal = EntityState.Added;

            // Captures the old state before the caller assigns the new one.
            previousState = state;

            return retVal;
        }

        private bool IsValueChanged<T>(T v1, T v2)
        {
            // Both null counts as unchanged, and exactly one null counts as changed. For value
            // types, neither test is true.
            if (v1 == null && v2 == null)
            {
                return false;
            }

            if (v1 == null || v2 == null)
            {
                return true;
            }

            if (v1 is Byte[])
            {
                var x = (Object)v2 as Byte[];
                return !AreBytesEqual(x, (Byte[])(Object)v1);
            }

            // Other reference types, arrays included, use their own Equals, which for non-byte
            // arrays is reference equality.
            return !v1.Equals(v2);
        }
        #endregion Private methods

        #region Serialization
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Together with OnDeserializing, brackets the population of serialized members.
            isDeserializing = false;
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            isDeserializing = true;
        }
        #endregion Serialization
    }

    /// <summary>
    /// A process-wide, thread-safe cache of the properties Synchronize copies for each entity type.
    /// It is built lazily on the first request for a type.
    /// </summary>
    internal class SyncPropertyCache
    {
        static SyncPropertyCache()
        {
            Instance = new SyncPropertyCache();
        }

        private readonly ConcurrentDictionary<Type, IReadOnlyCollection<PropertyInfo>> cache = new ConcurrentDictionary<Type, IReadOnlyCollection<PropertyInfo>>();

        private SyncPropertyCache()
        {
        }

        public static SyncPropertyCache Instance { get; }


        private IReadOnlyCollection<PropertyInfo> CreateCache(Type type)
        {
            // Keeps writable public properties carrying [Column], even if inherited. PrKey and
            // CreateDateTime have [Column] but are declared on EntityBase, so they are excluded
            // here and copied by hand in Synchronize.
            var props = type.GetProperties().Where(p => p.CanWrite && p.DeclaringType != typeof(EntityBase) && p.GetCustomAttributes(typeof(ColumnAttribute), true).Length > 0);
            return props.ToList().AsReadOnly();
        }

        /// <summary>
        /// Under concurrent first access, GetOrAdd may run CreateCache more than once, but only one
        /// list is stored.
        /// </summary>
        public IEnumerable<PropertyInfo> this[Type type] => cache.GetOrAdd(type, CreateCache);
    }

    [Serializable]
    public class CorruptedDataException : DataException
    {
        /// <summary>
        /// The parameterless form supplies a default message. The protected constructor supports
        /// [Serializable] round trips.
        /// </summary>
        public CorruptedDataException() : base("The data is corrupted.")
        {
        }

        public CorruptedDataException(string errorMessage) : base(errorMessage)
        {
        }

        public CorruptedDataException(string errorMessage, Exception innerException) : base(errorMessage, innerException)
        {
        }

        protected CorruptedDataException(System.Runtime.Serialization.SerializationInfo serialization, StreamingContext context) : base(serialization, context)
        {
        }
    }
}
