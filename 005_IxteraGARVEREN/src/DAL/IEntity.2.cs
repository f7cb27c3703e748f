/*
 * Defines the fields every stored record carries: a Guid key, a check value, an inactive flag,
 * creation and update stamps, and a state.
 */
using System;

namespace Ixtera.GARVEREN.DAL
{
    public interface IEntity
    {
        Guid PrKey { get; set; }        
        int CRCCheck { get; set; }
        bool Inactive { get; set; }
        DateTime CreateDateTime { get; set; }
        string CreateUser { get; set; }
        DateTime? UpdateDateTime { get; set; }
        string UpdateUser { get; set; }
        EntityState State { get; set; }
    }
}
