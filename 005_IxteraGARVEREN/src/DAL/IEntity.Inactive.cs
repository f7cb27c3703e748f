/*
 * Defines the fields every stored record carries: a Guid key, a check value, an inactive flag,
 * creation and update stamps, and a state.
 */
using System;

namespace Ixtera.GARVEREN.DAL
{
    // The other members are declared in IEntity.cs.
    public partial interface IEntity
    {
        bool Inactive { get; set; }
    }
}
