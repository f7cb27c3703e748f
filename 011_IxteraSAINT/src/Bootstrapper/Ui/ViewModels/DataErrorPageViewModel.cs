using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels
{
    /// <summary>
    /// A page view model whose input is checked: its values are kept by property name, and the view asks
    /// <see cref="IDataErrorInfo"/> for the error of each property.
    /// </summary>
    internal abstract class DataErrorPageViewModel : BaseSaintPageViewModel, IDataErrorInfo
    {
        private readonly IDictionary<string, object> values = new Dictionary<string, object>();
        private bool? isValid;
        private int initializing;

        protected DataErrorPageViewModel(Wizard.Wizard wizard, IBootstrapperInternal bootstrapper)
            : base(wizard, bootstrapper)
        {
        }

        public string Error { get; protected set; }

        /// <summary>
        /// Whether the input is valid: as set by the page, else as <see cref="OnValidate()"/> finds it.
        /// </summary>
        public bool IsValid
        {
            get { return isValid ?? OnValidate(); }
            protected set
            {
                isValid = value;
                RaisePropertyChanged(nameof(IsValid));
            }
        }

        public string this[string columnName] => OnValidate(columnName);

        /// <summary>
        /// Sets values without telling the view, until disposed.
        /// </summary>
        protected IDisposable BeginInitialize()
        {
            initializing++;
            return new Initialization(this);
        }

        /// <summary>
        /// Tells the view that a value and the validity changed.
        /// </summary>
        protected void Dirty(string propertyName)
        {
            RaisePropertyChanged(propertyName);
            RaisePropertyChanged(nameof(IsValid));
        }

        protected T GetValue<T>([CallerMemberName] string propertyName = null)
        {
            return values.TryGetValue(propertyName, out var value) ? (T)value : default(T);
        }

        protected void SetValue<T>(T value, [CallerMemberName] string propertyName = null)
        {
            values[propertyName] = value;
            if (initializing == 0)
            {
                Dirty(propertyName);
            }
        }

        protected virtual bool OnValidate()
        {
            return true;
        }

        protected virtual string OnValidate(string propertyName)
        {
            return null;
        }

        private sealed class Initialization : IDisposable
        {
            private DataErrorPageViewModel owner;

            public Initialization(DataErrorPageViewModel owner)
            {
                this.owner = owner;
            }

            public void Dispose()
            {
                if (owner != null)
                {
                    owner.initializing--;
                    owner = null;
                }
            }
        }
    }
}
