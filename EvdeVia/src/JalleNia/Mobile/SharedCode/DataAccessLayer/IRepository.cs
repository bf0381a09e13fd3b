/*
 * Per-entity repository contract: reads by id, all records as PagedData, and int results from
 * writes and deletes.
 */
using JalleNia.Mobile.SharedCode.DataContract;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public interface IRepository<T> where T : IEntity, new()
    {
        T Get(int id);

        PagedData<T> GetAll();

        int Save(T entity);
   
        int Delete(int id);

        int Delete(T entity);

        int DeleteAll();

    }
}
