using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Infrastructure;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Ixtera.Powertools.ViewModels
{
    /// <summary>
    /// The viewmodel for the shell
    /// </summary>
    [Export]
    public class ShellViewModel : ViewModelBase
    {
        private IAppInfo appinfo;

        #region public ctor

        /// <summary>
        /// Ctor
        /// </summary>
        [ImportingConstructor]
        public ShellViewModel(IAppInfo appInfo)
        {
            appinfo = appInfo;
            Title = appinfo.Title;
            // Decodes the icon from the application's URI in the constructor; if the resource is
            // missing, the view model is not created.
            this.Icon = BitmapFrame.Create(appinfo.IconUri);
            // Only maximize is handled here; the parameter must be a Window inside
            // CommandEventArgs, or the command does nothing.
            this.Maximize = new GARVERENCommand<CommandEventArgs>(this.OnMaximize);
        }

        #endregion public ctor

        #region public properties

        /// <summary>
        /// The property to bind the application icon at the constructor step.
        /// </summary>
        public ImageSource Icon { get; private set; }

        /// <summary>
        /// The title of the application.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Gets the maximize command.
        /// </summary>
        public GARVERENCommand<CommandEventArgs> Maximize { get; private set; }

        #endregion public properties

        #region private methods

        /// <summary>
        /// Is called back when the maximize window is called.
        /// </summary>
        /// <param name="args">The command argument.</param>
        private void OnMaximize(CommandEventArgs args)
        {
            Window window = args.CommandParameter as Window;
            // Any other parameter type is ignored without an error.
            if (window != null)
            {
                // Toggles the state: a maximized window goes back to Normal, and Normal or
                // Minimized goes to Maximized.
                if (window.WindowState == WindowState.Maximized)
                {
                    window.WindowState = WindowState.Normal;
                }
                else
                {
                    window.WindowState = WindowState.Maximized;
                }
            }
        }

        #endregion private methods
    }
}
