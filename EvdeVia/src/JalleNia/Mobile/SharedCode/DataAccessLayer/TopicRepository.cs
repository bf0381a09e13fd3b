using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public class TopicRepository : AbstractDbRepository<Topic>
    {
        private readonly IJalleNiaServiceClient restClient = JalleNiaServiceClient.Factory.Create();

        /// <summary>
        /// Always goes to the service, as PostRepository does. A null page leaves the choice to the
        /// service.
        /// </summary>
        public PagedData<Topic> GetTopics(int forumId, int? page = null)
        {
            return restClient.GetTopics(forumId, page);
        }
    }
}
