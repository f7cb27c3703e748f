namespace Ixtera.GARVEREN.DAL
{
    /// <summary>
    /// This interface is implemented to set the state of an entity
    /// Only for DAL internal use .. should not implemented elsewhere
    /// </summary>
    internal interface IEntityWritableState : IEntity
    {
        EntityState State { set; get; }
        void SetStateWithoutCheck(EntityState state);
    }
}
