/*
 * Loads a category's forums from the remote service rather than from the local database.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public class ForumRepository : AbstractDbRepository<Forum>
    {
        private readonly IJalleNiaServiceClient restClient = JalleNiaServiceClient.Factory.Create();

        public IEnumerable<Forum> GetCategoryForums(int categoryId)
        {
            var data = restClient.GetBoardIndex(categoryId).Data;
            // Single throws unless exactly one returned category has the requested id.
            return data.Single(c => c.Id == categoryId).Forums;
        }
    }
}
