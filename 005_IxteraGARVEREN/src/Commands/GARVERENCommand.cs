/*
 * A delegate command that also carries what a bound button shows: caption, tooltip and visibility.
 */
using System;
using System.ComponentModel;

namespace Ixtera.GARVEREN.Commands
{
    /// <summary>
    /// Caption, tooltip and visibility are announced through PropertyChanged, apart from
    /// CanExecuteChanged, so changing them does not make bound controls ask CanExecute again.
    /// </summary>
    public class GARVERENCommand<T> : DelegateCommand<T>, INotifyPropertyChanged
    {
        private string controlCaption;
        private string controlTooltip;
        /// <summary>
        /// A button bound to a new command is visible; caption and tooltip stay null until they are
        /// set.
        /// </summary>
        private bool isControlVisible = true;

        public GARVERENCommand(Action<T> executeMethod)
            : base(executeMethod)
        {
        }

        public GARVERENCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(executeMethod, canExecuteMethod)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string ControlCaption
        {
            get { return this.controlCaption; }
            // Each of the three setters raises PropertyChanged on every assignment, even when the
            // value does not change, unlike IsActive in the base.
            set { this.controlCaption = value; this.OnPropertyChanged(nameof(ControlCaption)); }
        }

        public string ControlTooltip
        {
            get { return this.controlTooltip; }
            set { this.controlTooltip = value; this.OnPropertyChanged(nameof(ControlTooltip)); }
        }

        public bool IsControlVisible
        {
            get { return this.isControlVisible; }
            set { this.isControlVisible = value; this.OnPropertyChanged(nameof(IsControlVisible)); }
        }

        /// <summary>
        /// Protected so that subclasses can announce properties of their own through the same
        /// event.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Unlike the non-generic DelegateCommand, this one keeps the object parameter and hands it to
    /// its delegates.
    /// </summary>
    public class GARVERENCommand : GARVERENCommand<object>
    {
        public GARVERENCommand(Action<object> executeMethod)
            : base(executeMethod)
        {
        }

        public GARVERENCommand(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
            : base(executeMethod, canExecuteMethod)
        {
        }
    }
}
