/*
 * Reads a conversation from the local database. On a miss it fetches the conversation from the
 * remote service and saves it locally, so later reads of that id come from storage.
 */
using SQLite;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
	public class ConversationRepository : AbstractDbRepository<Conversation>
	{
        public override Conversation Get(int id)
		{
            var conversation = base.Get(id);

            if (conversation != null)
            {
                return conversation;
            }

            conversation = JalleNiaServiceClient.Factory.Create().GetConversation(id);

            Save(conversation);

            return conversation;
		}
	}
}
