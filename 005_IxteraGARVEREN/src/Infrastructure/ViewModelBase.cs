/*
 * Base view model that adds active and busy state, each announced through its own event, with
 * overridable hooks for adjusting commands. OnClosing is an empty virtual method for subclasses.
 */
using System;
using Ixtera.GARVEREN.Validation;

namespace Ixtera.GARVEREN.Infrastructure
{
  public abstract class ViewModelBase : NotificationObject, IActiveAware, IClosingAware, IBusyAware
  {
    #region inner fields definition block
    [NonSerialized]
    bool isActive;

    [NonSerialized]
    bool isBusy;

    #endregion

    #region Events
    public event EventHandler IsActiveChanged;
    public event EventHandler IsBusyChanged;
    #endregion

    #region public properties

    public bool IsActive
    {
      get
      {
        return isActive;
      }

      set
      {
        // There is no equality check: every assignment calls SetCommandsStates and raises
        // IsActiveChanged, but raises no PropertyChanged.
        isActive = value;

        SetCommandsStates(value);

        RaiseIsActiveChanged(EventArgs.Empty);
      }
    }

    public bool IsBusy
    {
      get
      {
        return isBusy;
      }

      set
      {
        // Only a real change notifies, in this order: IsBusyChanged, then PropertyChanged, then
        // the inherited RaiseCanExecuteChanged with IsBusy.
        if(isBusy != value)
        {
          isBusy = value;
          RaiseIsBusyChanged();
          RaisePropertyChanged("IsBusy");
          RaiseCanExecuteChanged("IsBusy");
        }
      }
    }
    #endregion

    #region public methods 

    public virtual void OnClosing() { }
    #endregion

    #region protected methods 

    protected virtual void RaiseIsActiveChanged(EventArgs e)
    {
      // Copying the delegate first means a handler removed between the null check and the call
      // cannot cause a null invocation.
      EventHandler handler = IsActiveChanged;
      if(handler != null)
      {
        handler(this, e);
      }
    }

    protected virtual void RaiseIsBusyChanged()
    {
      EventHandler handler = IsBusyChanged;
      if(handler != null)
      {
        handler(this, EventArgs.Empty);
      }
    }

    protected virtual void SetCommandsStates(bool value) { }
    #endregion
  }
}
