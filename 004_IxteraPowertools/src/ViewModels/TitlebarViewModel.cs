using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.GARVEREN.Security;
using Ixtera.GARVEREN.Skins.Hid.Animations;
using Ixtera.GARVEREN.WpfExtensions;
using System.ComponentModel.Composition;
using System.Windows;

namespace Ixtera.Powertools.ViewModels
{
    /// <summary>
    /// ViewModel for the TitlebarView
    /// </summary>
    [Export]
    public class TitlebarViewModel : ViewModelBase
    {
        #region private fileds

        /// <summary>
        /// Holds the current user object
        /// </summary>
        private CurrentUser currentUser;

        #endregion private fileds

        #region public ctor

        /// <summary>
        /// Ctor
        /// </summary>
        [ImportingConstructor]
        public TitlebarViewModel(IMomentFader momentFader, CurrentUser currentUser, IApplicationController applicationController)
        {
            this.MomentFader = momentFader;
            this.currentUser = currentUser;
            this.Minimize = new GARVERENCommand<object>(this.OnMinimize);
            // The second delegate lets Exit always run; Shutdown ends the application without
            // asking.
            this.Exit = new GARVERENCommand<object>(arg => { Application.Current.Shutdown(); }, arg => { return true; });
            // Logout does not clear the user itself; it restarts the whole application through the
            // controller.
            this.Logout = new GARVERENCommand<object>(arg => { applicationController.RestartApplication(); });
            this.ToggleMoment = new GARVERENCommand<object>(this.OnToggleMoment);
            // Unlike ShellViewModel, this command takes the Window itself as the parameter, not
            // CommandEventArgs.
            this.Maximize = new GARVERENCommand<Window>(this.OnMaximize);
        }

        #endregion public ctor

        #region public properties

        /// <summary>
        /// Gets the exit command.
        /// </summary>
        public GARVERENCommand<object> Exit { get; private set; }

        /// <summary>
        /// Gets the minimize command.
        /// </summary>
        public GARVERENCommand<object> Minimize { get; private set; }

        /// <summary>
        /// Callback to call when the user clicks the minimize button.
        /// </summary>
        /// <param name="arg">The command argument.</param>
        private void OnMinimize(object arg)
        {
            // Always acts on the application's main window and ignores the argument.
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Gets the maximize command.
        /// </summary>
        public GARVERENCommand<Window> Maximize { get; private set; }
        /// <summary>
        /// Gets the id of the current user.
        /// </summary>
        public string UserId
        {
            get
            {
                // Reads the id on every access, so bindings get whatever the shared CurrentUser
                // holds at that moment.
                return this.currentUser.Id;
            }
        }

        /// <summary>
        /// <see cref="IMomentFader"/>
        /// </summary>
        public IMomentFader MomentFader { get; set; }

        /// <summary>
        /// Gets the show another moment command.
        /// </summary>
        public GARVERENCommand<object> ToggleMoment { get; private set; }

        /// <summary>
        /// Gets the logout command.
        /// </summary>
        public GARVERENCommand<object> Logout { get; private set; }

        #endregion public properties

        #region private methods

        /// <summary>
        /// Callback to call when the ToggleMoment is invoked.
        /// </summary>
        /// <param name="arg">Command argument.</param>
        private void OnToggleMoment(object arg)
        {
            // The branch depends on IsFadedIn, so the overlay always switches to the state
            // opposite to its current one.
            if (!this.MomentFader.IsFadedIn)
            {
                this.MomentFader.FadeIn();
            }
            else
            {
                this.MomentFader.FadeOut();
            }
        }

        /// <summary>
        /// Callback to call when the user clicks on the Maximize button.
        /// </summary>
        /// <param name="window">The window to maximize.</param>
        private void OnMaximize(Window window)
        {
            // A null window, such as an unbound parameter, does nothing.
            if (window != null)
            {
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
