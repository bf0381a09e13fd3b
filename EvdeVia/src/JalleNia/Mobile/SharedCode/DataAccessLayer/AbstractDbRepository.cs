/*
 * Gives every entity repository the common create, read, update and delete operations by
 * forwarding each call to one database object. That object is created on the first use of Db and
 * then shared by the repository instance. Subclasses may override Db or the virtual Get, GetAll
 * and Save to add remote fetching.
 */
using System;
using System.Collections.Generic;
using JalleNia.Mobile.SharedCode.DataContract;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public abstract class AbstractDbRepository<T> : IRepository<T> where T : class, IEntity, new()
    {
        private readonly Lazy<IJalleNiaDb> lazyDb = new Lazy<IJalleNiaDb>(() => new JalleNiaDb());

        protected AbstractDbRepository()
        {
        }

        public virtual IJalleNiaDb Db
        {
            get { return lazyDb.Value; }
        }

        public virtual T Get(int id)
        {
            return Db.Get<T>(id);
        }

        public virtual PagedData<T> GetAll()
        {
            // All rows come back as a single page, so TotalItems equals the number of rows loaded.
            var list = new List<T>(Db.GetAll<T>());
            return new PagedData<T>
                {
                    Data = list,
                    Pages = new PagingParams {TotalItems = list.Count}
                };
        }

        public virtual int Save(T entity)
        {
            return Db.Save(entity);
        }

        public int Delete(int id)
        {
            return Db.Delete<T>(id);
        }

        public int Delete(T entity)
        {
            return Db.Delete(entity);
        }

        public int DeleteAll()
        {
            return Db.DeleteAll<T>();
        }
    }
}
