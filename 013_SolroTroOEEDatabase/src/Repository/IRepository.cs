using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace SolroTro.OEE.Database.Repository
{
    /// <summary>
    /// Generic access for entities implementing IEntity; the operations below only request changes,
    /// which take effect when the context is saved.
    /// </summary>
    public interface IRepository<TEntity> where TEntity : class, SolroTro.OEE.DataModel.IEntity
    {
        #region Queries

        #region [GET][BASE]

        /// <summary>
        /// Returns a single <see cref="TEntity" /> by id.
        /// </summary>
        /// <param name="_Id">Single <see cref="TEntity" /> Id used to query on database</param>
        /// <returns>Single <see cref="TEntity" /> result</returns>
        TEntity GetById(int _Id);

        /// <summary>
        /// Returns all <see cref="TEntity" />.
        /// </summary>
        /// <returns>All available <see cref="TEntity" /></returns>
        IEnumerable<TEntity> GetAll();

        /// <summary>
        /// Returns all <see cref="TEntity" /> that fit the specified predicate.
        /// </summary>
        /// <param name="_Predicate"></param>
        /// <returns>Query results that fits predicate</returns>
        IEnumerable<TEntity> Find(Expression<Func<TEntity, bool>> _Predicate);

        #endregion

        #endregion

        #region Operations

        #region [POST][Add]

        /// <summary>
        /// Request insert operation.
        /// </summary>
        /// <param name="_Entity">entity to add</param>
        void Add(TEntity _Entity);

        /// <summary>
        /// Request insert range operation.
        /// </summary>
        /// <param name="_Entities">entities to add</param>
        void AddRange(IEnumerable<TEntity> _Entities);

        #endregion

        #region [DELETE][Remove]

        /// <summary>
        /// Request delete operation.
        /// </summary>
        /// <param name="_Entity">entity to remove</param>
        void Remove(TEntity _Entity);

        /// <summary>
        /// Request delete range operation.
        /// </summary>
        /// <param name="_Entities">entities to remove</param>
        void RemoveRange(IEnumerable<TEntity> _Entities);

        #endregion

        #region [PUT][Update]

        /// <summary>
        /// Request insert or update operation.
        /// </summary>
        /// <param name="_Entity">entity to add or update</param>
        void AddOrUpdate(TEntity _Entity);

        /// <summary>
        /// Request update operation.
        /// </summary>
        /// <param name="_Entity">entity to update</param>
        void Update(TEntity _Entity);

        #endregion

        #endregion
    }
}
