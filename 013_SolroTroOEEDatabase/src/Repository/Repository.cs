using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Repository
{
    public class Repository<TEntity> : IRepository<TEntity>
        where TEntity : class, IEntity
    {
        /// <summary>
        /// Il DbContext di Entity Framework.
        /// </summary>
        /// <remarks>
        /// E' "protected" in modo da consentire alle classi derivate di accedervi più facilmente.
        /// In ogni caso, è presente il campo "protected", quindi si può usare per accedere al
        /// DbContext direttamente.
        /// </remarks>
        protected readonly DbContext m_DbContext;

        /// <summary>
        /// Inizializza la class utilizzando il DbContext specificato.
        /// </summary>
        /// <param name="_DbContext">Il DbContex di Entity Framework.</param>
        public Repository(DbContext _DbContext)
        {
            m_DbContext = _DbContext;
        }

        /// <summary>
        /// Aggiunge una entità alla collezione del corrispondente DbSet.
        /// </summary>
        /// <param name="_Entity">L'entità da aggiungere.</param>
        public virtual void Add(TEntity _Entity)
        {
            // Only marks the entity as Added; the insert happens on the next SaveChanges.
            m_DbContext.Set<TEntity>().Add(_Entity);
        }

        /// <summary>
        /// Aggiunge un elenco di entità alla collezione del corrispondente DbSet.
        /// </summary>
        /// <param name="_Entities">L'elenco delle entità da aggiungere</param>
        public virtual void AddRange(IEnumerable<TEntity> _Entities)
        {
            m_DbContext.Set<TEntity>().AddRange(_Entities);
        }

        /// <summary>
        /// Estrae dall'insieme rappresentato dalla corrispondente tabella del database le
        /// entità tramite una espressione "predicate" specificata.
        /// </summary>
        /// <param name="_Predicate">L'espressione "predicate".</param>
        /// <returns>L'elenco delle entità che soddisfano l'espressione "predicate".</returns>
        public virtual IEnumerable<TEntity> Find(Expression<Func<TEntity, bool>> _Predicate)
        {
            // The query is returned unexecuted: it runs on each enumeration and needs the context
            // still alive, and entities added but not yet saved are not included.
            return m_DbContext.Set<TEntity>().Where(_Predicate);
        }

        /// <summary>
        /// Estrae dall'insieme rappresentato dalla corrispondente tabella del database l'unica
        /// entità che ha la chiave primaria corrispondente a quella specificata.
        /// </summary>
        /// <param name="_Id">La chiave primaria dell'entità.</param>
        /// <returns>L'entità recuperata.</returns>
        public virtual TEntity GetById(int _Id)
        {
            // Returns null when no entity has this key. The key must be a single int column, or
            // Find throws.
            return m_DbContext.Set<TEntity>().Find(_Id);
        }

        /// <summary>
        /// Estrae dall'insieme rappresentato dalla corrispondente tabella del database tutte
        /// le entità che sono contenute.
        /// </summary>
        /// <returns>L'elenco (copia) di tutte le entità.</returns>
        public virtual IEnumerable<TEntity> GetAll()
        {
            // ToList runs the query at once, so the result is a snapshot that stays usable after
            // the context is disposed.
            return m_DbContext.Set<TEntity>().ToList();
        }

        /// <summary>
        /// Rimuove la entità dalla collezione del corrispondente DbSet.
        /// </summary>
        /// <param name="_Entity">L'entità da rimuovere.</param>
        public virtual void Remove(TEntity _Entity)
        {
            // An entity not yet tracked is attached and marked Deleted, so the delete needs a key
            // that exists.
            m_DbContext.Set<TEntity>().Remove(_Entity);
        }

        /// <summary>
        /// Rimuove un elenco di entità dalla collezione del corrispondente DbSet.
        /// </summary>
        /// <param name="_Entities">L'elenco delle entità da rimuovere</param>
        public virtual void RemoveRange(IEnumerable<TEntity> _Entities)
        {
            m_DbContext.Set<TEntity>().RemoveRange(_Entities);
        }

        /// <summary>
        /// Aggiunge alla collezione del DbSet una entità se entità corrispondente non è
        /// presente, altrimenti la aggiorna.
        /// </summary>
        /// <param name="_Entity">L'entità da aggiungere o aggiornare.</param>
        public virtual void AddOrUpdate(TEntity _Entity)
        {
            if (_Entity == null)
            {
                return;
            }

            // Find looks in the context's tracked entities before the database, so an entity
            // already loaded is reused rather than queried again. If _Entity is itself the tracked
            // instance, SetValues copies it onto itself.
            TEntity ExistingEntity = m_DbContext.Set<TEntity>().Find(_Entity.Id);
            if (ExistingEntity != null)
            {
                // The found entity stays the tracked instance; _Entity is never attached, so later
                // changes to it are not saved.
                UpdateInternal(ExistingEntity, _Entity);
            }
            else
            {
                // Here _Entity becomes tracked as Added. If the caller set an Id that has no row,
                // that key goes into the insert.
                Add(_Entity);
            }
        }

        /// <summary>
        /// Aggiorna la entità contenuta nella collezione del corrispondente DbSet sulla
        /// base di quella specificata.
        /// </summary>
        /// <param name="_Entity">L'entità da utilizzare per l'aggiornamento.</param>
        public virtual void Update(TEntity _Entity)
        {
            if (_Entity == null)
            {
                return;
            }

            // An Id with no stored row makes Update do nothing, with no error and no insert.
            TEntity ExistingEntity = m_DbContext.Set<TEntity>().Find(_Entity.Id);
            if (ExistingEntity != null)
            {
                UpdateInternal(ExistingEntity, _Entity);
            }
        }

        /// <summary>
        /// Aggiorna la entità specificata con i campi della entità specificata.
        /// </summary>
        /// <param name="_ExistingEntity">L'entità da aggiornare.</param>
        /// <param name="_NewEntity">L'entità con i nuovi valori.</param>
        protected virtual void UpdateInternal(TEntity _ExistingEntity, TEntity _NewEntity)
        {
            if (_ExistingEntity == null || _NewEntity == null)
            {
                return;
            }

            // SetValues copies only scalar properties whose values differ, marking just those as
            // modified; navigation properties and collections are left as they are. Nothing is
            // written until SaveChanges is called on the shared context.
            m_DbContext.Entry(_ExistingEntity).CurrentValues.SetValues(_NewEntity);
        }
    }
}
