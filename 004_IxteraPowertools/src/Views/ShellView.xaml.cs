using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.Interfaces;
using Ixtera.GARVEREN.Notification;
using Ixtera.GARVEREN.Skins.Hid.Animations;
using Ixtera.GARVEREN.Skins.Hid.Views;
using Ixtera.Powertools.ViewModels;
using WpfExtensionsResources = Ixtera.GARVEREN.WpfExtensions.Resources.Resources;

namespace Ixtera.Powertools.Views
{
    /// <summary>
    /// The shell of Powertools and the application the bootstrapper runs: the main window with the title bar, the
    /// shell's ContentRegion and, over it, the module menu (the moment).
    /// </summary>
    [MainWindowExport]
    [Export(typeof(ISAFShell))]
    public partial class ShellView : Window, ISAFShell
    {
        private readonly ShellViewModel shellViewModel;
        private readonly IMomentFader momentFader;
        private readonly IProgressNotification progressNotification;

        [ImportingConstructor]
        public ShellView(
            ShellViewModel shellViewModel,
            TitlebarViewModel titlebarViewModel,
            MenuViewModel menuViewModel,
            IMomentView menuView,
            IMomentFader momentFader,
            [Import(AllowDefault = true)] IProgressNotification progressNotification)
        {
            this.InitializeComponent();
            this.shellViewModel = shellViewModel;
            this.momentFader = momentFader;
            this.progressNotification = progressNotification;

            this.DataContext = shellViewModel;
            this.titlebar.DataContext = titlebarViewModel;
            ((FrameworkElement)menuView).DataContext = menuViewModel;
            this.menuHost.Content = menuView;
        }

        /// <summary>
        /// Runs Powertools: it starts with the module menu shown. Reports the first of the two start steps
        /// Powertools adds to the bootstrapper's (App.GetNumberOfAdditionalProgressSteps).
        /// </summary>
        public void Run()
        {
            this.momentFader.FadeIn();
            this.progressNotification?.ProgressChanged(WpfExtensionsResources.Bootstrapper_Msg_Starting);
        }

        /// <summary>
        /// Powertools keeps nothing unsaved in the shell; the closing-aware parts are asked after this.
        /// </summary>
        public bool CanClose()
        {
            return true;
        }

        /// <summary>
        /// The shell is on screen: reports the last start step, so the splash screen closes and the shell is activated.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            this.progressNotification?.ProgressChanged(WpfExtensionsResources.Bootstrapper_Msg_Starting);
        }

        private void OnTitlebarDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.shellViewModel.Maximize.Execute(new CommandEventArgs(sender, e) { CommandParameter = this });
        }
    }
}
