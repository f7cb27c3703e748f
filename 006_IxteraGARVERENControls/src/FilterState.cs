/*
 * Holds one filter's saved settings under its fixed id: whether it is expanded and visible, and
 * its value.
 */
using System;
using System.Windows;

namespace Ixtera.GARVEREN.Controls
{
  [Serializable]
  public class FilterState
  {
    #region Constructors and Destructors

    public FilterState( string filterId )
    {
      this.FilterId = filterId;
    }

    #endregion

    #region Public Properties
    public string FilterId { get; }

    public bool IsExpanded
    {
      get;
      set;
    }

    public bool IsVisible
    {
      get;
      set;
    }

    public object Value
    {
      get;
      set;
    }

    #endregion
  }
}
