/*
 * Loads the messages of one conversation page by page, each row using the message layout and a
 * ConversationMessageViewHolder. The first page is requested with no page number; later pages use
 * the given number or the next page recorded in the loaded data. CloneAdapter carries the
 * conversation id over to the new adapter.
 */
using Android.App;
using Android.Views;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace EvdeVia.Adapters
{
    public class ConversationMessageAdapter : AbstractNorrimexAdapter<ConversationMessage>
    {
        private int conversationId;

        public ConversationMessageAdapter(Activity context, ConversationMessageAdapter adapter, int conversationId) 
            : base(context, adapter)
        {
            this.conversationId = conversationId;
        }

        public override void CloneAdapter(AbstractNorrimexAdapter<ConversationMessage> newAdapter)
        {
            // The id is copied after the base clone, so the new adapter fetches the same
            // conversation.
            base.CloneAdapter(newAdapter);
            ((ConversationMessageAdapter) newAdapter).conversationId = this.conversationId;
        }

        public override int GetResourceLayout(ConversationMessage dataItem)
        {
            return Resource.Layout.listitem_conversationmessage;
        }

        protected override PagedData<ConversationMessage> InitDataImpl()
        {
            // A null page number asks the service for the first page.
            return JalleNiaServiceClient.Factory.Create().GetConversationMessages(conversationId, null);
        }

        protected override PagedData<ConversationMessage> LoadMoreData(int? pageNumber)
        {
            // Without a page number it reads NextPage from data already loaded, so InitDataImpl
            // must have filled data first.
            return JalleNiaServiceClient.Factory.Create().GetConversationMessages(conversationId, pageNumber ?? this.data.Pages.NextPage);
        }

        protected override IViewHolder CreateViewHolder(View view, ConversationMessage viewData)
        {
            return new ConversationMessageViewHolder(Context, viewData, view);
        }
    }
}
