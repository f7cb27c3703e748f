using Ixtera.GARVEREN.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Ixtera.GARVEREN.Extensions
{
    public static class EntityExtensions
    {
        private static readonly Lazy<MethodInfo> guidListContainsMethodInfo = new Lazy<MethodInfo>(() =>
        {
            Type enumerableType = typeof(List<>).MakeGenericType(typeof(Guid));
            return enumerableType.GetMethod("Contains");
        });

        private static readonly Lazy<MethodInfo> nullableGuidListContainsMethodInfo = new Lazy<MethodInfo>(() =>
        {
            Type enumerableType = typeof(List<>).MakeGenericType(typeof(Guid?));
            return enumerableType.GetMethod("Contains");
        });

        #region ToManyRelation

        /// <summary>
        /// Resolves a one to many database relation.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the one side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the many side.</typeparam>
        /// <param name="entity">Current entity instance.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <param name="reverseNavigationPropertyExpression">Expression pointing to the navigation property in the related entity thus reversing the navigation opportunity.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static void ResolveToManyRelation<TEntity, TRelationEntity>(this TEntity entity, IUnitOfWork unitOfWork, Expression<Func<TRelationEntity, Guid>> foreignKeyExpression, Expression<Func<TEntity, ICollection<TRelationEntity>>> navigationPropertyExpression, Expression<Func<TRelationEntity, TEntity>> reverseNavigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            CheckContract(unitOfWork);
            Expression<Func<TRelationEntity, bool>> lamdaExpression = CreateFindExpression<TEntity, TRelationEntity>(entity, foreignKeyExpression);
            ExecuteExpressionOnRepository(entity, unitOfWork, navigationPropertyExpression, reverseNavigationPropertyExpression, lamdaExpression);
        }

        /// <summary>
        /// Resolves a one to many database relation which may contain default values (instead of null) in the many side database records.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the one side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the many side.</typeparam>
        /// <param name="entity">Current entity instance.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side. The expression MUST return a nullable type.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <param name="reverseNavigationPropertyExpression">Expression pointing to the navigation property in the related entity thus reversing the navigation opportunity.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static void ResolveToManyRelation<TEntity, TRelationEntity>(this TEntity entity, IUnitOfWork unitOfWork, Expression<Func<TRelationEntity, Guid?>> foreignKeyExpression, Expression<Func<TEntity, ICollection<TRelationEntity>>> navigationPropertyExpression, Expression<Func<TRelationEntity, TEntity>> reverseNavigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            CheckContract(unitOfWork);
            Expression<Func<TRelationEntity, bool>> lamdaExpression = CreateFindExpression<TEntity, TRelationEntity>(entity, foreignKeyExpression);
            ExecuteExpressionOnRepository(entity, unitOfWork, navigationPropertyExpression, reverseNavigationPropertyExpression, lamdaExpression);
        }

        /// <summary>
        /// Resolves a one to many database relation without filling the one to many navigation property from the many side.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the one side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the many side.</typeparam>
        /// <param name="entity">Current entity instance.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static void ResolveToManyRelation<TEntity, TRelationEntity>(this TEntity entity, IUnitOfWork unitOfWork, Expression<Func<TRelationEntity, Guid>> foreignKeyExpression, Expression<Func<TEntity, ICollection<TRelationEntity>>> navigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            ResolveToManyRelation(entity, unitOfWork, foreignKeyExpression, navigationPropertyExpression, null);
        }

        /// <summary>
        /// Resolves a one to many database relation which may contain default values (instead of null) in the many side database records without filling the one to many navigation property from the many side.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the one side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the many side.</typeparam>
        /// <param name="entity">Current entity instance.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side. The expression MUST return a nullable type.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static void ResolveToManyRelation<TEntity, TRelationEntity>(this TEntity entity, IUnitOfWork unitOfWork, Expression<Func<TRelationEntity, Guid?>> foreignKeyExpression, Expression<Func<TEntity, ICollection<TRelationEntity>>> navigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            ResolveToManyRelation(entity, unitOfWork, foreignKeyExpression, navigationPropertyExpression, null);
        }

        /// <summary>
        /// Resolves a one to many database relation.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the one side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the many side.</typeparam>
        /// <param name="entities">Current entity instances.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static ICollection<TRelationEntity> ResolveToManyRelations<TEntity, TRelationEntity>(this ICollection<TEntity> entities, IUnitOfWork unitOfWork, Expression<Func<TRelationEntity, Guid>> foreignKeyExpression, Expression<Func<TEntity, ICollection<TRelationEntity>>> navigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            return ResolveToManyRelations(entities, unitOfWork, foreignKeyExpression, navigationPropertyExpression, null);
        }

        /// <summary>
        /// Resolves a one to many database relation which may contain default values (instead of null) in the many side database records.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the one side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the many side.</typeparam>
        /// <param name="entities">Current entity instances.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side. The expression MUST return a nullable type.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static ICollection<TRelationEntity> ResolveToManyRelations<TEntity, TRelationEntity>(this ICollection<TEntity> entities, IUnitOfWork unitOfWork, Expression<Func<TRelationEntity, Guid?>> foreignKeyExpression, Expression<Func<TEntity, ICollection<TRelationEntity>>> navigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            return ResolveToManyRelations(entities, unitOfWork, foreignKeyExpression, navigationPropertyExpression, null);
        }

        /// <summary>
        /// Resolves a one to many database relation.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the one side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the many side.</typeparam>
        /// <param name="entities">Current entity instances.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <param name="reverseNavigationPropertyExpression">Expression pointing to the navigation property in the related entity thus reversing the navigation opportunity.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static ICollection<TRelationEntity> ResolveToManyRelations<TEntity, TRelationEntity>(this ICollection<TEntity> entities, IUnitOfWork unitOfWork, Expression<Func<TRelationEntity, Guid>> foreignKeyExpression, Expression<Func<TEntity, ICollection<TRelationEntity>>> navigationPropertyExpression, Expression<Func<TRelationEntity, TEntity>> reverseNavigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            CheckContract(unitOfWork);
            List<TEntity> entityList = entities.Where(e => e != null).ToList();
            Expression<Func<TRelationEntity, bool>> lamdaExpression = CreateContainsExpression<TEntity, TRelationEntity>(entityList, foreignKeyExpression);

            Func<TRelationEntity, Guid> compiledExpression = foreignKeyExpression.Compile();
            Expression<Func<TRelationEntity, Guid?>> expression = e => compiledExpression(e);

            return ExecuteExpressionOnRepositoryForManyRelation(entityList, unitOfWork, lamdaExpression, navigationPropertyExpression, reverseNavigationPropertyExpression, expression);
        }

        /// <summary>
        /// Resolves a one to many database relation which may contain default values (instead of null) in the many side database records.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the one side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the many side.</typeparam>
        /// <param name="entities">Current entity instances.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side. The expression MUST return a nullable type.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <param name="reverseNavigationPropertyExpression">Expression pointing to the navigation property in the related entity thus reversing the navigation opportunity.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static ICollection<TRelationEntity> ResolveToManyRelations<TEntity, TRelationEntity>(this ICollection<TEntity> entities, IUnitOfWork unitOfWork, Expression<Func<TRelationEntity, Guid?>> foreignKeyExpression, Expression<Func<TEntity, ICollection<TRelationEntity>>> navigationPropertyExpression, Expression<Func<TRelationEntity, TEntity>> reverseNavigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            CheckContract(unitOfWork);
            List<TEntity> entityList = entities.Where(e => e != null).ToList();
            Expression<Func<TRelationEntity, bool>> lamdaExpression = CreateContainsExpression<TEntity, TRelationEntity>(entityList, foreignKeyExpression);

            return ExecuteExpressionOnRepositoryForManyRelation(entityList, unitOfWork, lamdaExpression, navigationPropertyExpression, reverseNavigationPropertyExpression, foreignKeyExpression);
        }

        #endregion

        #region ToOneRelation

        /// <summary>
        /// Resolves a many to one database relation which is always filled.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the many side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the one side.</typeparam>
        /// <param name="entity">Current entity instance.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <param name="reverseNavigationPropertyExpression">Expression pointing to the navigation property in the parent entity thus reversing the navigation opportunity.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static void ResolveToOneRelation<TEntity, TRelationEntity>(this TEntity entity, IUnitOfWork unitOfWork, Expression<Func<TEntity, Guid>> foreignKeyExpression, Expression<Func<TEntity, TRelationEntity>> navigationPropertyExpression, Expression<Func<TRelationEntity, TEntity>> reverseNavigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            CheckContract(unitOfWork);
            Guid fkValue = GetForeignValue(entity, foreignKeyExpression);
            ExecuteExpressionOnRepository<TEntity, TRelationEntity>(entity, unitOfWork, navigationPropertyExpression, reverseNavigationPropertyExpression, fkValue);
        }

        /// <summary>
        /// Resolves a many to one database relation which may or may not be filled.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the many side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the one side.</typeparam>
        /// <param name="entity">Current entity instance.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <param name="reverseNavigationPropertyExpression">Expression pointing to the navigation property in the parent entity thus reversing the navigation opportunity.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static void ResolveToOneRelation<TEntity, TRelationEntity>(this TEntity entity, IUnitOfWork unitOfWork, Expression<Func<TEntity, Guid?>> foreignKeyExpression, Expression<Func<TEntity, TRelationEntity>> navigationPropertyExpression, Expression<Func<TRelationEntity, TEntity>> reverseNavigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            CheckContract(unitOfWork);
            Guid? fkValue = GetForeignValue(entity, foreignKeyExpression);

            if (fkValue != null)
            {
                ExecuteExpressionOnRepository<TEntity, TRelationEntity>(entity, unitOfWork, navigationPropertyExpression, reverseNavigationPropertyExpression, fkValue.Value);
            }
            else
            {
                FillNavigationProperty<TEntity, TRelationEntity>(entity, navigationPropertyExpression, reverseNavigationPropertyExpression, (TRelationEntity)null);
            }
        }

        /// <summary>
        /// Resolves a many to one database relation which is always filled.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the many side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the one side.</typeparam>
        /// <param name="entity">Current entity instance.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static void ResolveToOneRelation<TEntity, TRelationEntity>(this TEntity entity, IUnitOfWork unitOfWork, Expression<Func<TEntity, Guid>> foreignKeyExpression, Expression<Func<TEntity, TRelationEntity>> navigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            ResolveToOneRelation(entity, unitOfWork, foreignKeyExpression, navigationPropertyExpression, null);
        }

        /// <summary>
        /// Resolves a many to one database relation which may or may not be filled.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the many side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the one side.</typeparam>
        /// <param name="entity">Current entity instance.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static void ResolveToOneRelation<TEntity, TRelationEntity>(this TEntity entity, IUnitOfWork unitOfWork, Expression<Func<TEntity, Guid?>> foreignKeyExpression, Expression<Func<TEntity, TRelationEntity>> navigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            ResolveToOneRelation(entity, unitOfWork, foreignKeyExpression, navigationPropertyExpression, null);
        }

        /// <summary>
        /// Resolves a many to one database relation which is always filled.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the many side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the one side.</typeparam>
        /// <param name="entities">Current entity instances.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static ICollection<TRelationEntity> ResolveToOneRelations<TEntity, TRelationEntity>(this ICollection<TEntity> entities, IUnitOfWork unitOfWork, Expression<Func<TEntity, Guid>> foreignKeyExpression, Expression<Func<TEntity, TRelationEntity>> navigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            return ResolveToOneRelations(entities, unitOfWork, foreignKeyExpression, navigationPropertyExpression, null);
        }

        /// <summary>
        /// Resolves a many to one database relation which is always filled.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the many side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the one side.</typeparam>
        /// <param name="entities">Current entity instances.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <param name="reverseNavigationPropertyExpression">Expression pointing to the navigation property in the parent entity thus reversing the navigation opportunity.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static ICollection<TRelationEntity> ResolveToOneRelations<TEntity, TRelationEntity>(this ICollection<TEntity> entities, IUnitOfWork unitOfWork, Expression<Func<TEntity, Guid>> foreignKeyExpression, Expression<Func<TEntity, TRelationEntity>> navigationPropertyExpression, Expression<Func<TRelationEntity, TEntity>> reverseNavigationPropertyExpression)
        where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            CheckContract(unitOfWork);
            List<TEntity> entityList = entities.Where(e => e != null).ToList();
            var foreignKeys = GetForeignValueProperties(entityList, foreignKeyExpression).ToList();

            return ExecuteExpressionOnRepositoryForOne<TEntity, TRelationEntity>(entityList, unitOfWork, navigationPropertyExpression, reverseNavigationPropertyExpression, foreignKeyExpression, foreignKeys);
        }

        /// <summary>
        /// Resolves a many to one database relation which may or may not be filled.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the many side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the one side.</typeparam>
        /// <param name="entities">Current entity instances.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static ICollection<TRelationEntity> ResolveToOneRelations<TEntity, TRelationEntity>(this ICollection<TEntity> entities, IUnitOfWork unitOfWork, Expression<Func<TEntity, Guid?>> foreignKeyExpression, Expression<Func<TEntity, TRelationEntity>> navigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            return ResolveToOneRelations(entities, unitOfWork, foreignKeyExpression, navigationPropertyExpression, null);
        }

        /// <summary>
        /// Resolves a many to one database relation which may or may not be filled.
        /// </summary>
        /// <typeparam name="TEntity">Type of the entity on the many side.</typeparam>
        /// <typeparam name="TRelationEntity">Type of the entity on the one side.</typeparam>
        /// <param name="entities">Current entity instances.</param>
        /// <param name="unitOfWork">Unit of work instance.</param>
        /// <param name="foreignKeyExpression">Expression pointing to the foreign key property on the many side.</param>
        /// <param name="navigationPropertyExpression">Expression pointing to the navigation property that should be resolved.</param>
        /// <param name="reverseNavigationPropertyExpression">Expression pointing to the navigation property in the parent entity thus reversing the navigation opportunity.</param>
        /// <exception cref="ArgumentNullException">If a parameter is null.</exception>
        public static ICollection<TRelationEntity> ResolveToOneRelations<TEntity, TRelationEntity>(this ICollection<TEntity> entities, IUnitOfWork unitOfWork, Expression<Func<TEntity, Guid?>> foreignKeyExpression, Expression<Func<TEntity, TRelationEntity>> navigationPropertyExpression, Expression<Func<TRelationEntity, TEntity>> reverseNavigationPropertyExpression)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            CheckContract(unitOfWork);
            List<TEntity> entityList = entities.Where(e => e != null).ToList();
            var foreignKeys = GetForeignNullableValueProperties(entityList, foreignKeyExpression).ToList();

            return ExecuteExpressionOnRepositoryForOne<TEntity, TRelationEntity>(entityList, unitOfWork, navigationPropertyExpression, reverseNavigationPropertyExpression, foreignKeyExpression, foreignKeys);
        }

        #endregion

        private static void CheckContract(IUnitOfWork unitOfWork)
        {
            if (unitOfWork == null)
            {
                throw new ArgumentNullException(nameof(unitOfWork));
            }
        }

        private static Expression ConvertExpressionToNullable(Expression member)
        {
            return Expression.Convert(member, typeof(Nullable<>).MakeGenericType(member.Type));
        }

        private static Expression<Func<TRelationEntity, bool>> CreateContainsExpression<TEntity, TRelationEntity>(IEnumerable<TEntity> entities, LambdaExpression foreignKeyExpression) where TEntity : class, IEntity where TRelationEntity : class, IEntity
        {
            ParameterExpression parameter = Expression.Parameter(typeof(TRelationEntity));
            PropertyInfo foreignKeyProperty = GetPropertyInfo(foreignKeyExpression);
            bool fkIsNullable = Nullable.GetUnderlyingType(foreignKeyProperty.PropertyType) != null;
            Expression foreignKey = Expression.Property(parameter, foreignKeyProperty);

            ConstantExpression listOfIds;
            MethodInfo containsMethod;

            if (!fkIsNullable)
            {
                List<Guid> listOfEntities = entities.Select(e => e.PrKey).ToList();
                listOfIds = Expression.Constant(listOfEntities, typeof(List<Guid>));
                containsMethod = guidListContainsMethodInfo.Value;
            }
            else
            {
                List<Guid?> listOfEntities = entities.Select(e => new Guid?(e.PrKey)).ToList();
                listOfIds = Expression.Constant(listOfEntities, typeof(List<Guid?>));
                containsMethod = nullableGuidListContainsMethodInfo.Value;
            }

            MethodCallExpression containsString = Expression.Call(listOfIds, containsMethod, foreignKey);
            var lambda = Expression.Lambda<Func<TRelationEntity, bool>>(containsString, parameter);
            return lambda;
        }

        private static Expression<Func<TRelationEntity, bool>> CreateFindExpression<TEntity, TRelationEntity>(TEntity entity, LambdaExpression foreignKeyExpression)
        where TEntity : class, IEntity
        where TRelationEntity : class, IEntity
        {
            ParameterExpression parameter = Expression.Parameter(typeof(TRelationEntity));
            ConstantExpression model = Expression.Constant(entity, typeof(TEntity));

            PropertyInfo primaryKey = GetPropertyInfo(() => entity.PrKey);
            PropertyInfo foreignKeyProperty = GetPropertyInfo(foreignKeyExpression);
            bool fkIsNullable = Nullable.GetUnderlyingType(foreignKeyProperty.PropertyType) != null;
            Expression foreignKey = Expression.Property(parameter, foreignKeyProperty);
            Expression primary = Expression.Property(model, primaryKey);

            if (fkIsNullable)
            {
                primary = ConvertExpressionToNullable(primary);
            }

            BinaryExpression equal = Expression.Equal(foreignKey, primary);
            var lambda = Expression.Lambda<Func<TRelationEntity, bool>>(equal, parameter);
            return lambda;
        }

        private static void ExecuteExpressionOnRepository<TEntity, TRelationEntity>(TEntity entity, IUnitOfWork unitOfWork, LambdaExpression navigationPropertyExpression, LambdaExpression reverseNavigationPropertyExpression, Expression<Func<TRelationEntity, bool>> lamdaExpression) where TEntity : class, IEntity where TRelationEntity : class, IEntity
        {
            IRepository<TRelationEntity> relationRepository = unitOfWork.GetRepository<TRelationEntity>();
            List<TRelationEntity> result = relationRepository.Find(lamdaExpression).ToList();

            FillNavigationProperty(entity, navigationPropertyExpression, reverseNavigationPropertyExpression, result);
        }

        private static void ExecuteExpressionOnRepository<TEntity, TRelationEntity>(TEntity entity, IUnitOfWork unitOfWork, LambdaExpression navigationPropertyExpression, LambdaExpression reverseNavigationPropertyExpression, Guid fkKey) where TEntity : class, IEntity where TRelationEntity : class, IEntity
        {
            IRepository<TRelationEntity> relationRepository = unitOfWork.GetRepository<TRelationEntity>();
            TRelationEntity relationEntity = relationRepository.FindByPrKey(fkKey);

            FillNavigationProperty(entity, navigationPropertyExpression, reverseNavigationPropertyExpression, relationEntity);
        }

        private static ICollection<TRelationEntity> ExecuteExpressionOnRepositoryForManyRelation<TEntity, TRelationEntity>(IEnumerable<TEntity> entities, IUnitOfWork unitOfWork, Expression<Func<TRelationEntity, bool>> lamdaExpression, Expression<Func<TEntity, ICollection<TRelationEntity>>> navigationPropertyExpression, Expression<Func<TRelationEntity, TEntity>> reverseNavigationPropertyExpression, Expression<Func<TRelationEntity, Guid?>> foreignKeyExpression) where TEntity : class, IEntity where TRelationEntity : class, IEntity
        {
            IRepository<TRelationEntity> relationRepository = unitOfWork.GetRepository<TRelationEntity>();
            List<TRelationEntity> result = relationRepository.Find(lamdaExpression).ToList();

            FillNavigationPropertiesForMany(entities, foreignKeyExpression.Compile(), navigationPropertyExpression, reverseNavigationPropertyExpression, result);
            return result;
        }

        private static ICollection<TRelationEntity> ExecuteExpressionOnRepositoryForOne<TEntity, TRelationEntity>(ICollection<TEntity> entities, IUnitOfWork unitOfWork, LambdaExpression navigationPropertyExpression, LambdaExpression reverseNavigationPropertyExpression, Expression<Func<TEntity, Guid?>> foreignKeyExpression, ICollection<Guid> foreignKeys) where TEntity : class, IEntity where TRelationEntity : class, IEntity
        {
            var foreignKeyResolver = foreignKeyExpression.Compile();

            List<TRelationEntity> result;
            if (foreignKeys.Count == 0)
            {
                result = new List<TRelationEntity>();
            }
            else
            {
                IRepository<TRelationEntity> relationRepository = unitOfWork.GetRepository<TRelationEntity>();
                result = relationRepository.Find(r => foreignKeys.Contains(r.PrKey)).ToList();
            }

            FillNavigationPropertiesForOne(entities, navigationPropertyExpression, reverseNavigationPropertyExpression, foreignKeyResolver, result);

            return result;
        }

        private static ICollection<TRelationEntity> ExecuteExpressionOnRepositoryForOne<TEntity, TRelationEntity>(ICollection<TEntity> entities, IUnitOfWork unitOfWork, LambdaExpression navigationPropertyExpression, LambdaExpression reverseNavigationPropertyExpression, Expression<Func<TEntity, Guid>> foreignKeyExpression, ICollection<Guid> foreignKeys) where TEntity : class, IEntity where TRelationEntity : class, IEntity
        {
            var foreignKeyResolver = foreignKeyExpression.Compile();

            List<TRelationEntity> result;
            if (foreignKeys.Count == 0)
            {
                result = new List<TRelationEntity>();
            }
            else
            {
                IRepository<TRelationEntity> relationRepository = unitOfWork.GetRepository<TRelationEntity>();
                result = relationRepository.Find(r => foreignKeys.Contains(r.PrKey)).ToList();
            }

            FillNavigationPropertiesForOne(entities, navigationPropertyExpression, reverseNavigationPropertyExpression, foreignKeyResolver, result);

            return result;
        }

        private static void FillNavigationPropertiesForMany<TEntity, TRelationEntity>(IEnumerable<TEntity> entities, Func<TRelationEntity, Guid?> foreignKeyResolver, Expression<Func<TEntity, ICollection<TRelationEntity>>> navigationPropertyExpression, Expression<Func<TRelationEntity, TEntity>> reverseNavigationPropertyExpression, ICollection<TRelationEntity> relationResult)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            PropertyInfo navigationProperty = GetPropertyInfo(navigationPropertyExpression);
            PropertyInfo reverseNavigationProperty = null;
            if (reverseNavigationPropertyExpression != null)
            {
                reverseNavigationProperty = GetPropertyInfo(reverseNavigationPropertyExpression);
            }

            foreach (TEntity entity in entities)
            {
                TEntity currentEntity = entity;
                var childrenForEntity = relationResult.Where(r => currentEntity.PrKey == foreignKeyResolver(r)).ToList();

                navigationProperty.SetValue(entity, childrenForEntity);

                if (reverseNavigationProperty != null)
                {
                    childrenForEntity.ForEach(r => reverseNavigationProperty.SetValue(r, entity));
                }
            }
        }

        private static void FillNavigationPropertiesForOne<TEntity, TRelationEntity>(IEnumerable<TEntity> entities, LambdaExpression navigationPropertyExpression, LambdaExpression reverseNavigationPropertyExpression, Func<TEntity, Guid> foreignKeyResolver, ICollection<TRelationEntity> relationResult)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            PropertyInfo navigationProperty = GetPropertyInfo(navigationPropertyExpression);
            PropertyInfo reverseNavigationProperty = null;
            if (reverseNavigationPropertyExpression != null)
            {
                reverseNavigationProperty = GetPropertyInfo(reverseNavigationPropertyExpression);
            }

            bool isCollection = navigationProperty.PropertyType.GetInterfaces().Any(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));

            if (isCollection)
            {
                foreach (var entity in entities)
                {
                    var currentEntity = entity;
                    var child = relationResult.Where(r => r.PrKey == foreignKeyResolver(currentEntity));
                    navigationProperty.SetValue(entity, child, null);

                    if (reverseNavigationProperty != null)
                    {
                        foreach (var childEntity in child)
                        {
                            reverseNavigationProperty.SetValue(childEntity, currentEntity);
                        }
                    }
                }
            }
            else
            {
                foreach (var entity in entities)
                {
                    var currentEntity = entity;
                    var child = relationResult.FirstOrDefault(r => r.PrKey == foreignKeyResolver(currentEntity));
                    navigationProperty.SetValue(entity, child, null);

                    if (reverseNavigationProperty != null && child != null)
                    {
                        reverseNavigationProperty.SetValue(child, currentEntity);
                    }
                }
            }
        }

        private static void FillNavigationPropertiesForOne<TEntity, TRelationEntity>(IEnumerable<TEntity> entities, LambdaExpression navigationPropertyExpression, LambdaExpression reverseNavigationPropertyExpression, Func<TEntity, Guid?> foreignKeyResolver, ICollection<TRelationEntity> relationResult)
            where TEntity : class, IEntity
            where TRelationEntity : class, IEntity
        {
            PropertyInfo navigationProperty = GetPropertyInfo(navigationPropertyExpression);
            PropertyInfo reverseNavigationProperty = null;
            if (reverseNavigationPropertyExpression != null)
            {
                reverseNavigationProperty = GetPropertyInfo(reverseNavigationPropertyExpression);
            }

            bool isCollection = navigationProperty.PropertyType.GetInterfaces().Any(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));

            if (isCollection)
            {
                foreach (var entity in entities)
                {
                    var currentEntity = entity;
                    var child = relationResult.Where(r => r.PrKey == foreignKeyResolver(currentEntity));
                    navigationProperty.SetValue(entity, child, null);

                    if (reverseNavigationProperty != null)
                    {
                        foreach (var childEntity in child)
                        {
                            reverseNavigationProperty.SetValue(childEntity, currentEntity);
                        }
                    }
                }
            }
            else
            {
                foreach (var entity in entities)
                {
                    var currentEntity = entity;
                    var child = relationResult.FirstOrDefault(r => r.PrKey == foreignKeyResolver(currentEntity));
                    navigationProperty.SetValue(entity, child, null);

                    if (reverseNavigationProperty != null && child != null)
                    {
                        reverseNavigationProperty.SetValue(child, currentEntity);
                    }
                }
            }
        }

        private static void FillNavigationProperty<TEntity, TRelation>(TEntity entity, LambdaExpression navigationPropertyExpression, LambdaExpression reverseNavigationPropertyExpression, List<TRelation> relationResult) 
            where TEntity : class, IEntity 
            where TRelation : class, IEntity
        {
            PropertyInfo navigationProperty = GetPropertyInfo(navigationPropertyExpression);
            navigationProperty.SetValue(entity, relationResult, null);

            if (reverseNavigationPropertyExpression != null && relationResult != null)
            {
                PropertyInfo reverseNavigationProperty = GetPropertyInfo(reverseNavigationPropertyExpression);
                foreach (TRelation relation in relationResult)
                {
                    if (relation != null)
                    {
                        reverseNavigationProperty.SetValue(relation, entity);
                    }
                }
            }
        }

        private static void FillNavigationProperty<TEntity, TRelation>(TEntity entity, LambdaExpression navigationPropertyExpression, LambdaExpression reverseNavigationPropertyExpression, TRelation relationResult)
           where TEntity : class, IEntity
           where TRelation : class, IEntity
        {
            PropertyInfo navigationProperty = GetPropertyInfo(navigationPropertyExpression);
            navigationProperty.SetValue(entity, relationResult, null);

            if (reverseNavigationPropertyExpression != null && relationResult != null)
            {
                PropertyInfo reverseNavigationProperty = GetPropertyInfo(reverseNavigationPropertyExpression);
                reverseNavigationProperty.SetValue(relationResult, entity);
            }
        }

        private static IEnumerable<Guid> GetForeignNullableValueProperties<TEntity>(IEnumerable<TEntity> entities, LambdaExpression foreginPropertyExpression) where TEntity : class, IEntity
        {
            PropertyInfo navigationProperty = GetPropertyInfo(foreginPropertyExpression);

            return entities
                .Select(entity => navigationProperty.GetValue(entity, null))
                .Where(value => value != null)
                .Cast<Guid>();
        }

        private static TValue GetForeignValue<TEntity, TValue>(TEntity entity, Expression<Func<TEntity, TValue>> expression)
        {
            Func<TEntity, TValue> compiledExpression = expression.Compile();
            return compiledExpression(entity);
        }

        private static IEnumerable<Guid> GetForeignValueProperties<TEntity>(IEnumerable<TEntity> entities, LambdaExpression foreginPropertyExpression) where TEntity : class, IEntity
        {
            PropertyInfo navigationProperty = GetPropertyInfo(foreginPropertyExpression);

            return entities
                .Select(entity => navigationProperty.GetValue(entity, null))
                .Where(value => value != null)
                .Cast<Guid>();
        }

        private static PropertyInfo GetPropertyInfo(LambdaExpression propertyExpression)
        {
            MemberExpression memberExpression = propertyExpression.Body as MemberExpression;
            if (memberExpression != null)
            {
                return memberExpression.Member as PropertyInfo;
            }

            return null;
        }

        private static PropertyInfo GetPropertyInfo<T>(Expression<Func<T>> propertyExpression)
        {
            return GetPropertyInfo((LambdaExpression)propertyExpression);
        }

        public static bool Synchronize(this EntityBase entity, EntityResponseState entityResponseState)
        {
            if (!string.IsNullOrWhiteSpace(entityResponseState.ValidationError))
                return false;
            switch (entityResponseState.State)
            {
                case EntityState.NotSet:
                case EntityState.ConcurrencyFailed:
                case EntityState.ForeignKeyFailed:
                case EntityState.UniqueConstraintFailed:
                case EntityState.UpdateFailed:
                case EntityState.InsertFailed:
                    return false;
            }

            entity.CRCCheck = entityResponseState.CRCSum;
            entity.CreateDateTime = entityResponseState.CreatedAt;
            entity.CreateUser = entityResponseState.CreateUser;
            entity.UpdateDateTime = entityResponseState.UpdatedAt;
            entity.UpdateUser = entityResponseState.UpdateUser;
            if (entity.State == EntityState.Deleted)
                entity.Inactive = true;
            entity.State = entityResponseState.State;

            return true;
        }

        public static IEnumerable<EntityResponseState> Synchronize(this IEnumerable<EntityBase> entities,
            IEnumerable<EntityResponseState> entityResponseStates)
        {
            var failedEntityResponseStates = new List<EntityResponseState>();
            IList<EntityBase> entityList = entities as IList<EntityBase> ?? entities.ToList();
            foreach (var entityResponseState in entityResponseStates)
            {
                var entity = entityList.FirstOrDefault(x => x.PrKey == entityResponseState.PrKey);

                if (entity == null)
                    continue;

                if (!entity.Synchronize(entityResponseState))
                    failedEntityResponseStates.Add(entityResponseState);
            }

            return failedEntityResponseStates;
        }
    }
}
