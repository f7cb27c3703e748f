/*
 * Main window view model that builds a title from bundle variables and exposes the additional view
 * model of whichever page is shown. Setting CurrentPage moves its PropertyChanged subscription
 * from the old page's DataContext to the new one, so changes to that nested ViewModel are relayed
 * as this object's own ViewModel notifications.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Ixtera.SAINT.Annotations;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels
{

    internal class MainViewModel : IAdditionalViewProvider, INotifyPropertyChanged
    {
        public MainViewModel(IBootstrapperInternal bootstrapper, LogoType logoType)
        {
            // Uses ProductVersion when defined and falls back to WixBundleVersion only when it is
            // absent.
            var version = bootstrapper.Engine.StringVariables.Contains("ProductVersion")
                              ? bootstrapper.Engine.StringVariables["ProductVersion"]
                              : bootstrapper.Engine.StringVariables["WixBundleVersion"];

            Title = bootstrapper.Engine.StringVariables["WixBundleName"] + " " + version;
            Logo = logoType;
        }

        private object currentPage;


        public LogoType Logo { get; }
        public string Title { get; }
        
        public object CurrentPage
        {
            get { return currentPage; }
            set
            {
                // Unsubscribing before the page is replaced stops the old page's data context from
                // still raising notifications here.
                var provider = (currentPage as FrameworkElement)?.DataContext as IAdditionalViewProvider;
                if (provider != null)
                {
                    provider.PropertyChanged -= OnCurrentPagePropertyChanged;
                }

                currentPage = value;

                provider = (currentPage as FrameworkElement)?.DataContext as IAdditionalViewProvider;
                if (provider != null)
                {
                    provider.PropertyChanged += OnCurrentPagePropertyChanged;
                }

                // Raised on every set, even when neither page supplies a provider, so bindings
                // re-read ViewModel.
                RaisePropertyChanged(nameof(IAdditionalViewProvider.ViewModel));
            }
        }

        private void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IAdditionalViewProvider.ViewModel))
            {
                RaisePropertyChanged(nameof(IAdditionalViewProvider.ViewModel));
            }
        }

        /// <summary>
        /// Yields null when the page is not a FrameworkElement or its DataContext does not
        /// implement IAdditionalViewProvider.
        /// </summary>
        object IAdditionalViewProvider.ViewModel => (((currentPage as FrameworkElement)?.DataContext as IAdditionalViewProvider)?.ViewModel);


        public event PropertyChangedEventHandler PropertyChanged;


        [NotifyPropertyChangedInvocator]
        protected virtual void RaisePropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
