using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.Effects;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ixtera.Powertools.ViewModels
{
    /// <summary>
    /// ViewModel for the "About" tile inside the "Moment".
    /// It handles the button to show a about dialog.
    /// </summary>
    [Export]
    public class MomentAboutTileViewModel
    {
        #region private fileds

        /// <summary>
        /// About dialog.
        /// </summary>
        private IAboutDialog aboutDialog;

        /// <summary>
        /// Effect to overlay Weighing Center.
        /// </summary>
        private IOverlayEffect overlayEffect;

        #endregion private fileds

        #region public ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="aboutDialog">About dialog.</param>
        /// <param name="overlayEffect">Effect to overlay Weighing Center.</param>
        [ImportingConstructor]
        public MomentAboutTileViewModel(IAboutDialog aboutDialog, IOverlayEffect overlayEffect)
        {
            this.aboutDialog = aboutDialog;
            this.overlayEffect = overlayEffect;

            // The command is created once, so every run builds new logos and arguments for the
            // dialog.
            this.ShowAboutDialog = new GARVERENCommand(OnShowAboutDialog);
        }

        #endregion public ctor

        #region public properties

        /// <summary>
        /// Gets or sets the show about dialog command.
        /// </summary>
        public GARVERENCommand ShowAboutDialog { get; private set; }

        #endregion public properties

        #region private methods

        /// <summary>
        /// Setups and shows the about dialog as soon as the command is executed.
        /// </summary>
        /// <param name="arg">The command argument.</param>
        private void OnShowAboutDialog(object arg)
        {
            // A new argument set is built on every call, so no logo element is shared between two
            // dialogs.
            AboutDialogArgs args = new AboutDialogArgs();

            //set address, website and copy right text
            args.CompanyAddress = "Example Street 1 \n12345 Exampletown";
            args.CompanyWebsite = "www.company.example";
            args.CopyRight = "Copyright 2012 Example Company";

            //create app logo
            Brush brush = new BrushConverter().ConvertFrom("#FF1A1A1A") as Brush;

            Logo logo = new Logo();
            logo.FontSize = 21;
            logo.Foreground = brush;
            logo.HorizontalAlignment = HorizontalAlignment.Left;

            args.ApplicationLogo = logo;

            //create company logo
            ContentControl companyLogo = new ContentControl();
            companyLogo.HorizontalAlignment = HorizontalAlignment.Left;
            // A dynamic resource reference, so the company logo follows the style if the resource
            // changes, and stays unstyled if the key is absent.
            companyLogo.SetResourceReference(FrameworkElement.StyleProperty, "GARVEREN_Logo_Ixtera_Gray_Medium");

            args.CompanyLogo = companyLogo;

            //overlay entire application and show dialog
            overlayEffect.Apply();
            // The overlay is applied before Show and removed after it returns; if Show does not
            // block, the overlay is removed at once, and if Show throws, the overlay stays.
            aboutDialog.Show(args);
            overlayEffect.Remove();
        }

        #endregion private methods
    }
}
