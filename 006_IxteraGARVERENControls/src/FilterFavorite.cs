/*
 * Names a saved set of filter states. Two favourites are equal when their names are equal,
 * whatever their states.
 */
using System;
using System.Collections.Generic;

namespace Ixtera.GARVEREN.Controls
{
  [Serializable]
  public class FilterFavorite
  {
    #region Constructors and Destructors

    public FilterFavorite( string name, IEnumerable<FilterState> filterStates )
    {
      Name = name;
      FilterStates = filterStates;
    }

    #endregion

    #region Public Properties
    public IEnumerable<FilterState> FilterStates
    {
      get;
      set;
    }

    public string Name
    {
      get;
      set;
    }

    #endregion

    #region Public Methods and Operators

    public override bool Equals( object obj )
    {
      if (obj == null)
      {
        return false;
      }
      if (ReferenceEquals(this, obj))
      {
        return true;
      }
      if (obj.GetType() != this.GetType())
      {
        return false;
      }
      // The type check above guarantees the cast. The overload compares Name only, using ordinal
      // string equality, and two null names count as equal.
      return this.Equals((FilterFavorite)obj);
    }

    public override int GetHashCode()
    {
      // A null name hashes to 0, which stays consistent with Equals treating two unnamed
      // favourites as equal.
      if (Name == null) { return 0; }
      return Name.GetHashCode();
    }

    #endregion

    #region Methods

    protected bool Equals( FilterFavorite other )
    {
      return string.Equals(Name, other.Name);
    }

    #endregion
  }
}
