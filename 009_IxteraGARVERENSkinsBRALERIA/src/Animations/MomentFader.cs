/*
 * Fades a moment view in and out by playing the "ToMoment" or "FromMoment" storyboard from the
 * application resources on it, and tracks the result in a notifying IsFadedIn flag. FadeIn and
 * FadeOut act only from the opposite state: they raise the starting event, begin the storyboard,
 * flip the flag, then raise the finished event.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media.Animation;
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.GARVEREN.Skins.Hid.Animations;
using Ixtera.GARVEREN.Skins.Hid.Views;

namespace Ixtera.GARVEREN.Skins.BRALERIA.Animations
{
  /// <summary>
  /// MomentFader derives from <see cref="Ixtera.GARVEREN.Infrastructure.NotificationObject"/> and and implements the <see cref="IMomentFader"/> interface.
  /// Responsible for fading in and fading out the moment view in the applications Shell's center area.
  /// </summary>  
  // Exported under its own contract name: the Hid skin exports the program's IMomentFader, and one
  // import must not be offered both.
  [Export("Ixtera.GARVEREN.Skins.BRALERIA", typeof(IMomentFader))]
  public  class MomentFader : NotificationObject, IMomentFader
  {
    public event EventHandler FadeInStarting;
    public event EventHandler FadeInFinished;

    public event EventHandler FadeOutStarting;
    public event EventHandler FadeOutFinished;
    private Storyboard fromMoment;
    private bool isFadedIn;
    private FrameworkElement momentView;
    private Storyboard toMoment;


    [ImportingConstructor]
    public MomentFader(IMomentView momentView)
        : this(momentView, false)
    {
    }

    /// <summary>
    /// Passing true lets the first effective call be FadeOut instead of FadeIn.
    /// </summary>
    public MomentFader(IMomentView momentView, bool isFadedIn)
    {
      this.IsFadedIn = isFadedIn;
      // If the view is not a FrameworkElement this is null, and both fades then do nothing.
      this.momentView = momentView as FrameworkElement;
      this.fromMoment = Application.Current.FindResource("FromMoment") as Storyboard;
      this.toMoment = Application.Current.FindResource("ToMoment") as Storyboard;
    }

    public bool IsFadedIn
    {
      get
      {
        return this.isFadedIn;
      }

      set
      {
        this.isFadedIn = value;
        // Notifies on every assignment, even when the value is unchanged.
        this.RaisePropertyChanged("IsFadedIn");
      }
    }

    #region IMomentFader Members

    public void FadeIn()
    {
      // The flag check makes a repeated FadeIn a no-op, so its events are not raised twice.
      if (this.IsFadedIn == false && this.momentView != null)
      {
         if (FadeInStarting != null)
          {
            FadeInStarting(this, new EventArgs());
          }

        // Begin returns while the storyboard is still running, so FadeInFinished fires once the
        // animation has started.
        this.toMoment.Begin(this.momentView);
        this.IsFadedIn = true;

         if (FadeInFinished != null)
          {
            FadeInFinished(this, new EventArgs());
          }
        }
    }

    #endregion

    #region IMomentFader Members

    public void FadeOut()
    {
      if (this.IsFadedIn && this.momentView != null)
      {
       if (FadeOutStarting != null)
        {
          FadeOutStarting(this, new EventArgs());
        }

        // Uses the view as the storyboard's target, mirroring FadeIn.
        this.fromMoment.Begin(this.momentView);
        this.IsFadedIn = false;

       if (FadeOutFinished != null)
        {
          FadeOutFinished(this, new EventArgs());
        }
      }
    }
    #endregion
  }
}
