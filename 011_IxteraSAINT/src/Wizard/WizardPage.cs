namespace Ixtera.SAINT.Wizard
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Ixtera.SAINT.Wizard.Internals;

    /// <summary>
    /// A <see cref="WizardPage"/> for wizard behaviour.
    /// </summary>
    public class WizardPage : System.Windows.Controls.ContentControl
    {
        /// <summary>
        /// Event handler for CanExecuteBackCommandChanged.
        /// </summary>
        private readonly EventHandler canExecuteBackCommandChangeEventHandler;

        /// <summary>
        /// Event handler for CanExecuteCancelCommandChanged.
        /// </summary>
        private readonly EventHandler canExecuteCancelCommandChangeEventHandler;

        /// <summary>
        /// Event handler for CanExecuteNextCommandChanged.
        /// </summary>
        private readonly EventHandler canExecuteNextCommandChangeEventHandler;

        /// <summary>
        /// The <see cref="DependencyPropertyKey"/> for the <see cref="IsSelected"/>.
        /// </summary>
        internal static readonly DependencyPropertyKey IsSelectedPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "IsSelected",
                typeof(bool),
                typeof(WizardPage),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Registeres the dependeny property for <see cref="IsSelected"/>.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            IsSelectedPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="CancelCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register(
            "CancelCommand",
            typeof(ICommand),
            typeof(WizardPage),
            new PropertyMetadata(null, CommandPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="NextCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NextCommandProperty = DependencyProperty.Register(
            "NextCommand",
            typeof(ICommand),
            typeof(WizardPage),
            new PropertyMetadata(null, CommandPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="BackCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackCommandProperty = DependencyProperty.Register(
            "BackCommand",
            typeof(ICommand),
            typeof(WizardPage),
            new PropertyMetadata(null, CommandPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="BackButtonCaption"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackButtonCaptionProperty = DependencyProperty.Register(
                "BackButtonCaption",
                typeof(string),
                typeof(WizardPage),
                new PropertyMetadata(
                    null,
                    (s, e) => OnWizardPagePropertyChanged(s, WizardPropertyEventArgs.PropertyType.BackButtonCaption, BackButtonCaptionProperty)));

        /// <summary>
        /// Identifies the <see cref="NextButtonCaption"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NextButtonCaptionProperty = DependencyProperty.Register(
                "NextButtonCaption",
                typeof(string),
                typeof(WizardPage),
                new PropertyMetadata(
                    null,
                    (s, e) => OnWizardPagePropertyChanged(s, WizardPropertyEventArgs.PropertyType.NextButtonCaption, NextButtonCaptionProperty)));

        /// <summary>
        /// Identifies the <see cref="CancelButtonCaption"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelButtonCaptionProperty = DependencyProperty.Register(
                "CancelButtonCaption",
                typeof(string),
                typeof(WizardPage),
                new PropertyMetadata(
                    null,
                    (s, e) => OnWizardPagePropertyChanged(s, WizardPropertyEventArgs.PropertyType.CancelButtonCaption, CancelButtonCaptionProperty)));

        /// <summary>
        /// Initializes static members of the <see cref="WizardPage"/> class.
        /// </summary>
        static WizardPage()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WizardPage), new FrameworkPropertyMetadata(typeof(WizardPage)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPage"/> class.
        /// </summary>
        public WizardPage()
        {
            this.canExecuteNextCommandChangeEventHandler = this.OnCanExecuteNextCommandChanged;
            this.canExecuteBackCommandChangeEventHandler = this.OnCanExecuteBackCommandChanged;
            this.canExecuteCancelCommandChangeEventHandler = this.OnCanExecuteCancelCommandChanged;
            this.DataContextChanged += this.OnDataContextChanged;
        }

        /// <summary>
        /// Event occuring if <see cref="BackCommand"/> is changed.
        /// </summary>
        internal event CanExecuteChangedEventHandler CanExecuteBackCommandChanged;

        /// <summary>
        /// Event occuring if <see cref="CancelCommand"/> is changed.
        /// </summary>
        internal event CanExecuteChangedEventHandler CanExecuteCancelCommandChanged;

        /// <summary>
        /// Event occuring if <see cref="NextCommand"/> is changed.
        /// </summary>
        internal event CanExecuteChangedEventHandler CanExecuteNextCommandChanged;

        /// <summary>
        /// Occurs whenever a WizardPage property is changed.
        /// </summary>
        internal event EventHandler<WizardPropertyEventArgs> WizardPagePropertyChangedEvent;

        /// <summary>
        /// Gets or sets the Caption of the Back Button
        /// </summary>
        public string BackButtonCaption
        {
            get
            {
                return (string)this.GetValue(BackButtonCaptionProperty);
            }

            set
            {
                this.SetValue(BackButtonCaptionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Command used for navigation back.
        /// </summary>
        public ICommand BackCommand
        {
            get
            {
                return (ICommand)this.GetValue(BackCommandProperty);
            }

            set
            {
                this.SetValue(BackCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Caption of the Cancel Button
        /// </summary>
        public string CancelButtonCaption
        {
            get
            {
                return (string)this.GetValue(CancelButtonCaptionProperty);
            }

            set
            {
                this.SetValue(CancelButtonCaptionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Command used for canceling the navigation.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return (ICommand)this.GetValue(CancelCommandProperty);
            }

            set
            {
                this.SetValue(CancelCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current <see cref="WizardPage"/> is selected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return (bool)this.GetValue(IsSelectedProperty);
            }

            internal set
            {
                this.SetValue(IsSelectedPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the Caption of the Next Button
        /// </summary>
        public string NextButtonCaption
        {
            get
            {
                return (string)this.GetValue(NextButtonCaptionProperty);
            }

            set
            {
                this.SetValue(NextButtonCaptionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Command used for navigation forward.
        /// </summary>
        public ICommand NextCommand
        {
            get
            {
                return (ICommand)this.GetValue(NextCommandProperty);
            }

            set
            {
                this.SetValue(NextCommandProperty, value);
            }
        }

        /// <summary>
        /// Handles the changed event of the commands.
        /// </summary>
        /// <param name="dependencyObject">The page whose command has changed.</param>
        /// <param name="eventArgs">The parameters of the change.</param>
        private static void CommandPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            if (dependencyObject is WizardPage wizardPage)
            {
                var newCommand = eventArgs.NewValue as ICommand;
                var oldCommand = eventArgs.OldValue as ICommand;

                if (eventArgs.Property == NextCommandProperty)
                {
                    if (oldCommand != null)
                    {
                        oldCommand.CanExecuteChanged -= wizardPage.canExecuteNextCommandChangeEventHandler;
                    }

                    if (newCommand != null)
                    {
                        newCommand.CanExecuteChanged += wizardPage.canExecuteNextCommandChangeEventHandler;
                    }

                    wizardPage.OnCanExecuteNextCommandChanged(wizardPage, null);
                }
                else if (eventArgs.Property == BackCommandProperty)
                {
                    if (oldCommand != null)
                    {
                        oldCommand.CanExecuteChanged -= wizardPage.canExecuteBackCommandChangeEventHandler;
                    }

                    if (newCommand != null)
                    {
                        newCommand.CanExecuteChanged += wizardPage.canExecuteBackCommandChangeEventHandler;
                    }

                    wizardPage.OnCanExecuteBackCommandChanged(wizardPage, null);
                }
                else if (eventArgs.Property == CancelCommandProperty)
                {
                    if (oldCommand != null)
                    {
                        oldCommand.CanExecuteChanged -= wizardPage.canExecuteCancelCommandChangeEventHandler;
                    }

                    if (newCommand != null)
                    {
                        newCommand.CanExecuteChanged += wizardPage.canExecuteCancelCommandChangeEventHandler;
                    }

                    wizardPage.OnCanExecuteCancelCommandChanged(wizardPage, null);
                }
            }
        }

        /// <summary>
        /// Handles RaiseEvent
        /// </summary>
        /// <param name="obj">DependencyPropertyChangedEvent</param>
        /// <param name="property">WizardPropertyType property that triggerd the Property Changed Event</param>
        /// <param name="dependencyProperty">Dependency Property that trigerd the Property Changed Event</param>
        private static void OnWizardPagePropertyChanged(DependencyObject obj, WizardPropertyEventArgs.PropertyType property, DependencyProperty dependencyProperty)
        {
            if (obj is WizardPage wizardPage)
            {
                EventHandler<WizardPropertyEventArgs> handler = wizardPage.WizardPagePropertyChangedEvent;

                if (handler != null)
                {
                    var value = wizardPage.GetValue(dependencyProperty);

                    handler(wizardPage, new WizardPropertyEventArgs(property, value));
                }
            }
        }

        /// <summary>
        /// Shows the page only while its view model is visible.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is System.ComponentModel.INotifyPropertyChanged oldViewModel)
            {
                oldViewModel.PropertyChanged -= this.OnViewModelPropertyChanged;
            }

            if (e.NewValue is System.ComponentModel.INotifyPropertyChanged newViewModel)
            {
                newViewModel.PropertyChanged += this.OnViewModelPropertyChanged;
            }

            this.OnViewModelPropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsVisible"));
        }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsVisible" && this.DataContext is Interfaces.IWizardPageViewModel viewModel)
            {
                Action update = () => this.Visibility = viewModel.IsVisible ? Visibility.Visible : Visibility.Collapsed;
                if (this.Dispatcher.CheckAccess())
                {
                    update();
                }
                else
                {
                    this.Dispatcher.BeginInvoke(update);
                }
            }
        }

        /// <summary>
        /// Event handler if thhe <see cref="BackCommand"/> has changed.
        /// </summary>
        /// <param name="sender">The command that has changed.</param>
        /// <param name="eventArgs">The arguments of the event.</param>
        private void OnCanExecuteBackCommandChanged(object sender, EventArgs eventArgs)
        {
            this.CanExecuteBackCommandChanged?.Invoke(this);
        }

        /// <summary>
        /// Event handler if thhe <see cref="CancelCommand"/> has changed.
        /// </summary>
        /// <param name="sender">The command that has changed.</param>
        /// <param name="eventArgs">The arguments of the event.</param>
        private void OnCanExecuteCancelCommandChanged(object sender, EventArgs eventArgs)
        {
            this.CanExecuteCancelCommandChanged?.Invoke(this);
        }

        /// <summary>
        /// Event handler if thhe <see cref="NextCommand"/> has changed.
        /// </summary>
        /// <param name="sender">The command that has changed.</param>
        /// <param name="eventArgs">The arguments of the event.</param>
        private void OnCanExecuteNextCommandChanged(object sender, EventArgs eventArgs)
        {
            this.CanExecuteNextCommandChanged?.Invoke(this);
        }
    }
}
