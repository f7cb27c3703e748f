/*
 * Fades a grid-based moment view in and out with two storyboards taken from the application's
 * resources, and keeps a shown/hidden flag that raises change notifications. The constructor
 * checks the view and loads the storyboards. FadeIn and FadeOut then start a storyboard only when
 * the flag must flip.
 */
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.GARVEREN.Skins.Hid.Views;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Ixtera.GARVEREN.Skins.Hid.Animations
{
    [Export(typeof(IMomentFader))]
    public class MomentFader : NotificationObject, IMomentFader
    {
        private Storyboard fromMoment;
        private bool isFadedIn;
        private Grid momentView;
        private Storyboard toMoment;

        [ImportingConstructor]
        public MomentFader(IMomentView momentView)
            : this(momentView, false)
        {
        }

        /// <summary>
        /// Throws unless the view is a Grid. If the grid has a name scope, the grid is registered
        /// in it under a fixed name.
        /// </summary>
        public MomentFader(IMomentView momentView, bool isFadedIn)
        {
            this.IsFadedIn = isFadedIn;
            this.momentView = momentView as Grid;
            if (this.momentView == null)
            {
                throw new System.ArgumentException("IMomentView must be of type Grid in order to animate properly");
            }

            var ns = NameScope.GetNameScope(this.momentView);
            if (ns != null)
            {
                ns.RegisterName("momentGrid", this.momentView);
            }

            // FindResource throws if a key is absent; the as casts yield null if a resource is not
            // a Storyboard.
            this.fromMoment = Application.Current.FindResource("FromMoment") as Storyboard;
            this.toMoment = Application.Current.FindResource("ToMoment") as Storyboard;
        }

        public bool IsFadedIn
        {
            get { return this.isFadedIn; }
            // Notifies on every assignment, even when the value is unchanged.
            set
            {
                this.isFadedIn = value;
                RaisePropertyChanged("IsFadedIn");
            }
        }

        public void FadeIn()
        {
            // The flag guard makes repeated calls no-ops; calling FadeIn twice runs the storyboard
            // once.
            if (!this.IsFadedIn && this.momentView != null)
            {
                this.toMoment.Begin(this.momentView);
                this.IsFadedIn = true;
            }
        }

        public void FadeOut()
        {
            if (this.IsFadedIn && this.momentView != null)
            {
                // Mirrors FadeIn, so it acts only while the view is shown.
                this.fromMoment.Begin(this.momentView);
                this.IsFadedIn = false;
            }
        }
    }
}
