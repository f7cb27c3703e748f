/*
 * Declares a generic storage contract for records of type T. Reads return IQueryable<T>, so
 * callers can keep composing a query, and single records are fetched by a Guid key. Writes go
 * through Save, which covers both insert and update, and through Delete; each overload takes the
 * name of the operator making the change. When Save reports false, the documented recovery is to
 * reload with FindByPrKey and work from that value.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace Ixtera.GARVEREN.DAL
{
    /// <summary>
    /// T has no constraint, so this interface does not itself require IEntity, although FindByPrKey
    /// assumes a Guid key.
    /// </summary>
    public interface IRepository<T>
    {
        /// <summary>
        /// The predicate is an expression tree rather than a delegate, so a LINQ query provider can
        /// translate it instead of running it in memory.
        /// </summary>
        IQueryable<T> Find(Expression<Func<T, bool>> predicate);
        /// <summary>
        /// The Guid key matches the type of PrKey on IEntity, and this is the call the Save
        /// documentation names for reloading the current value.
        /// </summary>
        T FindByPrKey(Guid id);
        /// <summary>
        /// Returns every record as a query; chain filters onto it, or use Find, rather than
        /// enumerating it unfiltered.
        /// </summary>
        IQueryable<T> FindAll();        
        /// <summary>
        /// The attribute carries no message, so callers get no pointer to a replacement.
        /// </summary>
        [Obsolete]
        IQueryable<T> FindAllNoTracking();
        #region Save
        /// <summary>
        /// Save an entity to the dbset
        /// </summary>
        /// <param name="entity">The entity to save</param>
        /// <param name="user">The operator(user) name that changes to the database</param>
        /// <returns>
        /// Returns true if the operation succeeded
        /// Returns false in several cases below
        /// 1. Returns false if the entity already exists in the underlying dbset (Insert)
        /// 2. Returns false if the entity to be updated does not exist in the underlying dbset (Update)
        /// 3. Returns false if local entity is not latest and different from the entity in the dbset (Update)
        /// 
        /// If the method returned false in 3 situations above, call FindByPrKey() and get the latest
        /// value from the database and use the entity.
        /// </returns>
        bool Save(T entity, string user);
        /// <summary>
        /// Save an entity to the dbset
        /// </summary>
        /// <param name="entity">The entity to save</param>
        /// <param name="user">The operator(user) name that changes to the database</param>
        /// <param name="oldEntity">
        /// If this save operation is update, this contains the old value before the update operation
        /// </param>
        /// <returns>
        /// Returns true if the operation succeeded
        /// Returns false in several cases below
        /// 1. Returns false if the entity already exists in the underlying dbset (Insert)
        /// 2. Returns false if the entity to be updated does not exist in the underlying dbset (Update)
        /// 3. Returns false if local entity is not latest and different from the entity in the dbset (Update)
        /// 
        /// If the method returned false in 3 situations above, call FindByPrKey() and get the latest
        /// value from the database and use the entity.
        /// </returns>
        bool Save(T entity, string user, ref T oldEntity);
        /// <summary>
        /// Save an entity to the dbset
        /// </summary>
        /// <param name="entities">The entities to save</param>
        /// <param name="user">The operator(user) name that changes to the database</param>
        /// <returns>
        /// Returns true if the operation succeeded
        /// Returns false in several cases below
        /// 1. Returns false if the entity already exists in the underlying dbset (Insert)
        /// 2. Returns false if the entity to be updated does not exist in the underlying dbset (Update)
        /// 3. Returns false if local entity is not latest and different from the entity in the dbset (Update)
        /// 
        /// If the method returned false in 3 situations above, call FindByPrKey() and get the latest
        /// value from the database and use the entity.
        /// </returns>
        bool Save(IEnumerable<T> entities, string user);
        #endregion

        #region Delete
        /// <summary>
        /// Delete an entity from the underlying dbset
        /// </summary>
        /// <param name="entity">The entity to delete</param>
        /// <param name="user">The operator(user) name that changes to the database</param>
        bool Delete(T entity, string user);
        /// <summary>
        /// Delete a range of entities from the underlying dbset
        /// </summary>
        /// <param name="entities">The entities to delete</param>
        /// <param name="user">The operator(user) name that changes to the database</param>
        bool Delete(IEnumerable<T> entities, string user);
        #endregion

        #region Obsolete Methods
        /// <summary>
        /// Add, Update and Remove split insert, update and delete into separate calls and take no
        /// operator name, unlike Save and Delete, which the attribute messages direct callers to.
        /// </summary>
        [Obsolete("Use Save method. This will be removed in GARVEREN 3.6")]
        bool Add(T entity);

        [Obsolete("Use Save method. This will be removed in GARVEREN 3.6")]
        bool Update(T entity);

        /// <summary>
        /// The ref parameter follows the same pattern as Save(T, string, ref T), which receives the
        /// value held before an update.
        /// </summary>
        [Obsolete("Use Save method. This will be removed in GARVEREN 3.6")]
        bool Update(T entity, ref T oldEntity);

        [Obsolete("Use Delete method. This will be removed in GARVEREN 3.6")]
        bool Remove(T entity);

        /// <summary>
        /// No Delete overload takes an oldEntity parameter.
        /// </summary>
        [Obsolete("Use Delete method. This will be removed in GARVEREN 3.6")]
        bool Remove(T entity, ref T oldEntity);

        /// <summary>
        /// First sits in this region but has no attribute, so nothing marks it for callers.
        /// </summary>
        T First();
        #endregion

        #region Obsolete Methods
        /// <summary>
        /// Set exposes the stored records as a query, much as FindAll does.
        /// </summary>
        IQueryable<T> Set { get; }        
        /// <summary>
        /// Because this returns T rather than a query, the predicate is evaluated when the call is
        /// made, not later.
        /// </summary>
        T FindFirstOrDefault(Expression<Func<T, bool>> predicate);        
        [Obsolete]
        IQueryable<T> FindNoTracking(Expression<Func<T, bool>> predicate);        
        #endregion        
    }
}
