/*
 * Fetches one page of a topic's posts from the remote service, bypassing local storage; a null
 * page leaves the page choice to the service client.
 */
using SQLite;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public class PostRepository : AbstractDbRepository<Post>
    {
        private readonly IJalleNiaServiceClient restClient = JalleNiaServiceClient.Factory.Create();

        public PagedData<Post> GetPosts(int topicId, int? page = null)
        {
            return restClient.GetPosts(topicId, page);
        }
    }
}
