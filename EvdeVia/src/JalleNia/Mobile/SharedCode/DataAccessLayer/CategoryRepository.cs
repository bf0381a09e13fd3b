/*
 * Serves the board's category list, fetched straight from the remote service on each GetAll call.
 * A background routine can compare a fresh board index with a given snapshot. When they differ, it
 * passes the new categories to the constructor's callback and replaces the locally stored
 * categories and forums.
 */
using System;
using System.Linq;
using System.Threading;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public class CategoryRepository : AbstractDbRepository<Category>
    {
        private readonly Action<System.Collections.Generic.IEnumerable<Category>> dataUpdatedCallback;
        private readonly IJalleNiaServiceClient restClient = JalleNiaServiceClient.Factory.Create();

        public CategoryRepository(Action<System.Collections.Generic.IEnumerable<Category>> dataUpdatedCallback = null)
        {
            this.dataUpdatedCallback = dataUpdatedCallback;
        }

        public override PagedData<Category> GetAll()
        {
            return UpdateLocalStorage();
        }

        private void DoBackgroundUpdateLocalStorage(PagedData<Category> currentData)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                var pd = restClient.GetBoardIndex();
                var currentCategories = currentData.Data;
                var newCategories = pd.Data;

                // The board counts as unchanged only if both sides hold the same number of
                // categories with matching Ids. Every forum on each side must also match one on
                // the other side with equal Id, FirstSubForumId and TotalSubForums. For example,
                // one forum whose TotalSubForums went from 2 to 3 makes the result false.
                var areCategoriesAndForumsEqual = currentCategories.Count == newCategories.Count;
                areCategoriesAndForumsEqual = areCategoriesAndForumsEqual && currentCategories.All(c => newCategories.Any(nc => nc.Id == c.Id));
                areCategoriesAndForumsEqual = areCategoriesAndForumsEqual && newCategories.All(nc => currentCategories.Any(c => nc.Id == c.Id));

                areCategoriesAndForumsEqual = areCategoriesAndForumsEqual && currentCategories.SelectMany(c => c.Forums)
                    .All(f => newCategories.SelectMany(nc => nc.Forums)
                                          .Any(nf => nf.Id == f.Id && nf.FirstSubForumId == f.FirstSubForumId && nf.TotalSubForums == f.TotalSubForums));

                areCategoriesAndForumsEqual = areCategoriesAndForumsEqual && newCategories.SelectMany(nc => nc.Forums)
                    .All(nf => currentCategories.SelectMany(c => c.Forums)
                                          .Any(f => nf.Id == f.Id && nf.FirstSubForumId == f.FirstSubForumId && nf.TotalSubForums == f.TotalSubForums));

                if (areCategoriesAndForumsEqual) return;

                // The callback runs on the thread-pool thread, before the new data is written.
                dataUpdatedCallback(newCategories);
                StoreBoardData(pd);
            });
        }

        private PagedData<Category> UpdateLocalStorage()
        {
            return restClient.GetBoardIndex();
        }

        private void StoreBoardData(PagedData<Category> result)
        {
            // Categories and forums are both cleared first, so no rows from the old index remain
            // beside the inserted ones.
            DeleteAll();
            Db.DeleteAll<Forum>();
            Db.InsertAll(result.Data);
        }
    }
}
