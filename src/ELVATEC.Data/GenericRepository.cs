using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using LinqKit.Core;

namespace ELVATEC.Data
{
    /// <summary>
    /// Base repository: reads and writes the entities of one entity set of the context.
    /// </summary>
    /// <typeparam name="T">The entity type.</typeparam>
    public class GenericRepository<T> where T : class
    {
        #region Fields

        /// <summary>
        /// Protected, so derived repositories can query other sets; FileAndFolderRepository reads
        /// FilesAndFolders through it.
        /// </summary>
        protected Entities _context;

        private readonly ObjectSet<T> _objectSet;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericRepository{T}" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public GenericRepository(Entities context)
        {
            this._context = context;
            // Created once per repository. A MergeOption set on it, as MenuItemRepository does,
            // applies to every read.
            this._objectSet = context.ObjectContext.CreateObjectSet<T>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The entity set (its MergeOption applies to Get and GetEnumerable).
        /// </summary>
        public ObjectSet<T> ObjectSet
        {
            get { return this._objectSet; }
        }

        /// <summary>
        /// All the entities, already read.
        /// </summary>
        public IQueryable<T> Items
        {
            // Every read of this property queries the whole table again.
            get { return this.Get(); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Reads the entities matching the filter, in the given order. The rows are read before returning
        /// (the connection holds one open reader at a time), so the result may be queried again freely.
        /// </summary>
        public virtual IQueryable<T> Get(Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, string includeProperties = "")
        {
            // The rows are already in memory, so LINQ applied to the result runs there, not in the
            // database.
            return this.Read(this.Query(includeProperties), filter, orderBy).AsQueryable();
        }

        /// <summary>
        /// As Get, for filters built with the PredicateBuilder (expanded by LinqKit).
        /// </summary>
        public virtual IEnumerable<T> GetEnumerable(Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, string includeProperties = "")
        {
            // AsExpandable lets LinqKit inline the Invoke calls that PredicateBuilder filters
            // contain.
            return this.Read(this.Query(includeProperties).AsExpandable(), filter, orderBy);
        }

        /// <summary>
        /// Gets the entity with the given key, or null.
        /// </summary>
        public virtual T GetByID(object id)
        {
            // Find looks among the entities the context already tracks before it queries.
            return this._context.Set<T>().Find(id);
        }

        /// <summary>
        /// Adds a new entity; it is written by the next Save.
        /// </summary>
        public virtual void Insert(T entity)
        {
            this._objectSet.AddObject(entity);
        }

        /// <summary>
        /// Marks an entity as changed; it may come from another unit of work.
        /// </summary>
        public virtual void Update(T entityToUpdate)
        {
            ObjectStateEntry entry = this.Track(entityToUpdate);
            // A different instance with the same key is already tracked. Its values are
            // overwritten from the passed object, which stays detached.
            if (entry.Entity != entityToUpdate)
                this._context.Entry(entry.Entity).CurrentValues.SetValues(entityToUpdate);
            // An Added entity keeps that state, so Save still inserts it.
            if (entry.State != EntityState.Added)
                entry.ChangeState(EntityState.Modified);
        }

        /// <summary>
        /// Deletes an entity; it may come from another unit of work.
        /// </summary>
        public virtual void Delete(T entityToDelete)
        {
            // Deletes the tracked instance. DeleteObject only accepts entities in the context.
            this._objectSet.DeleteObject((T)this.Track(entityToDelete).Entity);
        }

        /// <summary>
        /// The state entry of the entity, or of the tracked one with the same key; attaches the entity if neither is tracked.
        /// </summary>
        private ObjectStateEntry Track(T entity)
        {
            ObjectStateManager manager = this._context.ObjectContext.ObjectStateManager;
            ObjectStateEntry entry;
            if (manager.TryGetObjectStateEntry(entity, out entry))
                return entry;
            // The key is built from "Container.Set" and the entity's key values.
            EntityKey key = this._context.ObjectContext.CreateEntityKey(this._objectSet.EntitySet.EntityContainer.Name + "." + this._objectSet.EntitySet.Name, entity);
            if (manager.TryGetObjectStateEntry(key, out entry))
                return entry;
            // Attached as Unchanged. The caller then sets the state it needs.
            this._objectSet.Attach(entity);
            return manager.GetObjectStateEntry(entity);
        }

        private IQueryable<T> Query(string includeProperties)
        {
            IQueryable<T> query = this._objectSet;
            // A comma-separated list; null and blanks are skipped. Example: "Parent, Children"
            // gives Include("Parent") and then Include("Children").
            foreach (string includeProperty in (includeProperties ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                query = query.Include(includeProperty.Trim());
            return query;
        }

        private List<T> Read(IQueryable<T> query, Expression<Func<T, bool>> filter, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy)
        {
            if (filter != null)
                query = query.Where(filter);
            // The filter is applied before the order. The query runs at ToList.
            return (orderBy != null ? orderBy(query) : query).ToList();
        }

        #endregion Methods
    }
}
