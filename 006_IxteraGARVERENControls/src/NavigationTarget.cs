/*
 * Describes a navigation destination by Id and by a visual choice. It raises IsBusyChanged and
 * PropertyChanged when the busy state really changes. Setting Visual looks up the enum member's
 * DescriptionAttribute and exposes its text as VisualStyleResourceKey.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Ixtera.GARVEREN.Controls
{
  public class NavigationTarget : Infrastructure.IBusyAware, INotifyPropertyChanged
  {
    #region Events (Public)
    public event EventHandler IsBusyChanged;

    /// <summary>
    /// Keeps the event's backing delegate out of serialization.
    /// </summary>
    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion
    #region Properties (Public)
    public string Id
    {
      get;
      set;
    }

    public bool IsBusy
    {
      get { return isBusy; }
      set
      {
        // Setting the same value raises nothing; on a change IsBusyChanged is raised before
        // PropertyChanged.
        if (isBusy != value)
        {
          isBusy = value;
          RaiseIsBusyChanged();
          RaisePropertyChanged();
        }
      }
    }

    public NavigationTargetVisual Visual
    {
      get { return visual; }
      set
      {
        visual = value;
        UpdateVisualStyleResourceKey();
      }
    }

    public string VisualStyleResourceKey
    {
      get;
      private set;
    }
    #endregion
    #region Methods (Protected)
    protected virtual void RaiseIsBusyChanged()
    {
      var handler = IsBusyChanged;
      if (handler == null)
      {
        return;
      }

      handler(this, EventArgs.Empty);
    }

    /// <summary>
    /// CallerMemberName supplies the caller's name, for example "IsBusy" when called from that
    /// setter.
    /// </summary>
    protected virtual void RaisePropertyChanged([CallerMemberName]string propertyName = "")
    {
      var handler = PropertyChanged;
      if (handler == null)
      {
        return;
      }

      handler(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion
    #region Methods (Private)
    /// <summary>
    /// The key is cleared first, so an enum member without a Description, or a value without a
    /// named member, leaves it null.
    /// </summary>
    private void UpdateVisualStyleResourceKey()
    {
      VisualStyleResourceKey = null;

      var memInfo = typeof(NavigationTargetVisual).GetMember(Visual.ToString()).FirstOrDefault();
      if (memInfo != null)
      {
        var description = (DescriptionAttribute)memInfo.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
        if (description != null)
        {
          VisualStyleResourceKey = description.Description;
        }
      }
    }
    #endregion
    #region Fields (Private)
    private NavigationTargetVisual visual;
    private bool isBusy;
    #endregion
  }
}
