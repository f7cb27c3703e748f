/*
 * Defines the contract shared by entities: key, change state, checksum, audit fields and
 * Synchronize. It also adds SetCrc, which computes the checksum with CheckSumCreator and stores it
 * in CRCCheck.
 */
using System;
using System.ComponentModel;

namespace Ixtera.GARVEREN.DAL
{
    public partial interface IEntity : INotifyPropertyChanged
    {
        Guid PrKey { get; set; }
        EntityState State { get; set; }

        [NoCheckSum]
        Int32 CRCCheck { get; set; }

        DateTime CreateDateTime { get; set; }
        String CreateUser { get; set; }
        DateTime? UpdateDateTime { get; set; }
        String UpdateUser { get; set; }

        void Synchronize(EntityBase sourceObject, Boolean setStateToUnchanged = true);
    }

    public static class EntityExtensions
    {
        public static TEntity SetCrc<TEntity>(this TEntity entity) where TEntity : IEntity
        {
            // Returns the same entity, so SetCrc can be chained onto creation or assignment.
            entity.CRCCheck = CheckSumCreator.CreateChecksum(entity);
            return entity;
        }
    }
}
