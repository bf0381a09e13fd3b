using Android.App;
using Android.Content;

namespace EvdeVia.Adapters
{
    /// <summary>
    /// Creates the shared list adapters and keeps the latest of each, so other screens can update
    /// a list they did not create. Callers run Init themselves.
    /// </summary>
    public static class AdapterFactory
    {
        public static BoardIndexAdapter BoardIndexAdapter { get; private set; }

        public static TopicAdapter TopicAdapter { get; private set; }

        public static FolderAdapter FolderAdapter { get; private set; }

        public static ConversationMessageAdapter ConversationMessagesAdapter { get; private set; }

        public static BoardIndexAdapter CreateBoardIndexAdapter(Activity context, BoardIndexAdapter currentAdapter)
        {
            return BoardIndexAdapter = new BoardIndexAdapter(context, currentAdapter);
        }

        /// <summary>
        /// Without a forum id the adapter only stands in for the topic list until one is shown.
        /// </summary>
        public static TopicAdapter CreateTopicAdapter(Activity context, TopicAdapter currentAdapter = null, int forumId = 0)
        {
            return TopicAdapter = new TopicAdapter(context, currentAdapter, forumId);
        }

        public static ConversationMessageAdapter CreateConversationMessagesAdapter(Activity context, ConversationMessageAdapter currentAdapter, int conversationId)
        {
            return ConversationMessagesAdapter = new ConversationMessageAdapter(context, currentAdapter, conversationId);
        }

        public static FolderAdapter CreateFolderAdapter(Activity context, FolderAdapter currentAdapter, int layoutId, Context inflaterContext = null)
        {
            return FolderAdapter = new FolderAdapter(context, currentAdapter, layoutId, inflaterContext);
        }

        public static NotificationAdapter CreateNotificationAdapter(Activity context, NotificationAdapter currentAdapter)
        {
            return new NotificationAdapter(context, currentAdapter);
        }

        public static MenuListAdapter CreateMenuListAdapter(Activity context, MenuListAdapter currentAdapter)
        {
            return new MenuListAdapter(context, currentAdapter);
        }
    }
}
