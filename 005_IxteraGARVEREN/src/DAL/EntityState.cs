using System;

namespace Ixtera.GARVEREN.DAL
{
    /// <summary>
    /// EntityState enum ... used for get the state of an entity
    /// Every entity of the DB should have such an attribute 
    /// </summary>
    [Serializable]
    public enum EntityState
    {
        ///<summary>
        ///This Entity should not be modified and should not saved !
        ///</summary>
        Unchanged = 0,

        ///<summary>
        ///This Entity is new, the key should be new
        ///</summary>
        Added = 1,
        
        ///<summary>
        ///This Entity is uptodate, the key exists
        ///</summary>
        Modified = 2,

        ///<summary>
        ///This Entity was deleted
        ///</summary>
        Deleted = 3,

        ///<summary>
        ///This Entity does not exist
        ///</summary>
        NotExist = 4,

        ///<summary>
        ///This Entity has invalid key-property values compared to its usage in other entities
        ///</summary>
        Corrupted = 5,

        ///<summary>
        ///This Entity has invalid property values which violate a unique constraint
        ///</summary>
        NotUnique = 6,

        ///<summary>
        /// This Entity has a secured property but lack of access rights for this operation
        /// </summary>
        NoAccessRights = 7,

        ///<summary>
        /// This Entity was modified and the last writetime does not match with its property         
        /// </summary>
        ConcurrencyIssue = 8,

        ///<summary>
        /// This Entity is invalid because of some violated field specific validation rule
        ///</summary>
        ValidationError = 9,

        // The states a server reports back for an entity it could not store.
        NotSet = 10,

        InsertFailed = 11,

        UpdateFailed = 12,

        ConcurrencyFailed = 13,

        ForeignKeyFailed = 14,

        UniqueConstraintFailed = 15
    }
}
