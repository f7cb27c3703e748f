/*
 * Commands that call delegates: Execute runs the action, CanExecute asks the predicate (none means
 * always). CanExecuteChanged is raised by RaiseCanExecuteChanged; IsActive lets a holder mark the
 * command inactive.
 */
using System;
using System.Windows.Input;
using Ixtera.GARVEREN.Infrastructure;

namespace Ixtera.GARVEREN.Commands
{
    /// <summary>
    /// IsActive is only stored and announced; neither Execute nor CanExecute looks at it.
    /// </summary>
    public class DelegateCommand<T> : ICommand, IActiveAware
    {
        private readonly Action<T> executeMethod;
        private readonly Func<T, bool> canExecuteMethod;
        private bool isActive;

        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            if (executeMethod == null)
            {
                throw new ArgumentNullException(nameof(executeMethod));
            }

            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;
        }

        /// <summary>
        /// Raised only by RaiseCanExecuteChanged, so a bound control asks CanExecute again only
        /// after the holder calls that method.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public event EventHandler IsActiveChanged;

        public bool IsActive
        {
            get { return this.isActive; }
            set
            {
                // Setting the same value again raises no IsActiveChanged.
                if (this.isActive != value)
                {
                    this.isActive = value;
                    this.IsActiveChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool CanExecute(T parameter)
        {
            // Without a predicate the command can always execute.
            return this.canExecuteMethod == null || this.canExecuteMethod(parameter);
        }

        public void Execute(T parameter)
        {
            this.executeMethod(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The explicit ICommand members are what bindings call; they turn the object parameter
        /// into T through Cast.
        /// </summary>
        bool ICommand.CanExecute(object parameter)
        {
            return this.CanExecute(Cast(parameter));
        }

        void ICommand.Execute(object parameter)
        {
            this.Execute(Cast(parameter));
        }

        /// <summary>
        /// A parameter of another type (or null for a value type) reaches the delegates as default(T).
        /// </summary>
        private static T Cast(object parameter)
        {
            // A DelegateCommand<int> given the string "5" hands its delegates 0, since the
            // parameter is matched by type and never converted.
            return parameter is T value ? value : default(T);
        }
    }

    /// <summary>
    /// Wraps parameterless delegates, so any parameter given through ICommand is ignored.
    /// </summary>
    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action executeMethod)
            : this(executeMethod, null)
        {
        }

        /// <summary>
        /// The base constructor runs first and receives a lambda that is never null, so its own
        /// null check cannot catch a null action; the check in this body does.
        /// </summary>
        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(
                o => executeMethod(),
                canExecuteMethod == null ? (Func<object, bool>)null : o => canExecuteMethod())
        {
            if (executeMethod == null)
            {
                throw new ArgumentNullException(nameof(executeMethod));
            }
        }

        public bool CanExecute()
        {
            // The null reaches the base only to satisfy its signature; the wrapping lambdas ignore
            // it.
            return this.CanExecute(null);
        }

        public void Execute()
        {
            this.Execute(null);
        }
    }
}
