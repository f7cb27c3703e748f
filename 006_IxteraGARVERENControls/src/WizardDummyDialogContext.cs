/*
 * Adapts a wizard's context to the content dialog's IContentDialogContext. Error info is read
 * through from the wrapped object, and its property change notifications are re-raised under the
 * same names. Button captions, commands and the close event are held on the adapter itself.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Ixtera.GARVEREN.Infrastructure;

namespace Ixtera.GARVEREN.Controls
{
    internal sealed class WizardDummyDialogContext : NotificationObject, IContentDialogContext
    {
        private readonly IDataErrorInfo innerContext;
        private string firstButtonCaption;
        private string secondButtonCaption;
        private string thirdButtonCaption;

        /// <summary>
        /// If the wrapped object implements INotifyPropertyChanged, each of its notifications is
        /// re-raised here, so bindings on Error and other forwarded names refresh when the wizard
        /// context changes.
        /// </summary>
        internal WizardDummyDialogContext(IDataErrorInfo innerContext)
        {
            this.innerContext = innerContext;

            var notifyObject = innerContext as INotifyPropertyChanged;
            if (notifyObject != null)
            {
                notifyObject.PropertyChanged += delegate(object sender, PropertyChangedEventArgs args)
                {
                    RaisePropertyChanged(args.PropertyName);
                };
            }
        }

        public string Error
        {
            // A null wrapped context yields null for Error and for every column.
            get { return innerContext == null ? null : innerContext.Error; }
        }

        public string FirstButtonCaption
        {
            get { return firstButtonCaption; }
            set
            {
                firstButtonCaption = value;
                RaisePropertyChanged("FirstButtonCaption");
            }
        }

        /// <summary>
        /// Commands are plain auto-properties and raise no change notification, unlike the
        /// captions.
        /// </summary>
        public ICommand FirstCommand { get; set; }

        public string Info { get; set; }

        public Window Parent { get; set; }

        public string SecondButtonCaption
        {
            get { return secondButtonCaption; }
            set
            {
                secondButtonCaption = value;
                RaisePropertyChanged("SecondButtonCaption");
            }
        }

        public ICommand SecondCommand { get; set; }

        public ICommand ShowHelpCommand { get; set; }

        public string ThirdButtonCaption
        {
            get { return thirdButtonCaption; }
            set
            {
                thirdButtonCaption = value;
                RaisePropertyChanged("ThirdButtonCaption");
            }
        }

        public ICommand ThirdCommand { get; set; }

        public event EventHandler CloseDialog;

        internal void OnCloseDialog()
        {
            // Copying the delegate first keeps the null check and the call on the same handler
            // list even if a handler unsubscribes in between.
            EventHandler handler = CloseDialog;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return innerContext == null ? null : innerContext[columnName]; }
        }
    }
}
