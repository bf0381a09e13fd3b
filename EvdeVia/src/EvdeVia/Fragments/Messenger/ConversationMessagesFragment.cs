/*
 * Shows the messages of one conversation in a list. When replies are allowed, it opens the message
 * editor for a plain reply from the Compose menu item, or for a reply quoting a tapped message.
 * The conversation id, subject and reply flag are fixed at construction. The id selects the
 * adapter's data and is passed to the editor, and the subject becomes the header text. When the
 * editor returns Ok, the adapter reloads its data.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Content;
using JalleNia.Mobile.SharedCode.DataContract;
using EvdeVia.Activities;
using Activity = Android.App.Activity;
using EvdeVia.Adapters;

namespace EvdeVia.Fragments.Messenger
{
    public class ConversationMessagesFragment : AbstractListFragment<ConversationMessageAdapter, ConversationMessage>
    {
        /// <summary>
        /// Both reply paths use this request code, so OnActivityResult can recognise the editor's
        /// result.
        /// </summary>
        private const int WriteCommentRequestCode = 0;

        private readonly int conversationId;
        private readonly string conversationSubj;
        private bool canReply;

        /// <summary>
        /// Leaves the id at 0, the subject null and replies disabled.
        /// </summary>
        public ConversationMessagesFragment()
        {
        }

        public ConversationMessagesFragment(int conversationId, string conversationSubj, bool canReply = false)
        {
            this.conversationId = conversationId;
            this.conversationSubj = conversationSubj;
            this.canReply = canReply;
        }

        public override void OnCreate(Bundle p0)
        {
            base.OnCreate(p0);

            // Without this, the options menu callbacks below are not called for this fragment.
            SetHasOptionsMenu(true);
        }

        public override View OnCreateView(LayoutInflater p0, ViewGroup p1, Bundle p2)
        {
            // attachToRoot is false because the fragment framework attaches the returned view
            // itself.
            return p0.Inflate(Resource.Layout.AppList, p1, false);
        }

        public override void OnViewCreated(View p0, Bundle p1)
        {
            base.OnViewCreated(p0, p1);

            // To avoid list divider.
            ListView.Divider = null;
            ListView.DividerHeight = 0;
            SetViewHeaderText(conversationSubj);

            SetViewHeaderImage(Resource.Drawable.ic_messenger);
        }

        protected override ConversationMessageAdapter CreateAdapter(Activity context,
            ConversationMessageAdapter currentAdapter)
        {
            return AdapterFactory.CreateConversationMessagesAdapter(context, currentAdapter,
                conversationId);
        }

        public override void OnCreateOptionsMenu(Com.Actionbarsherlock.View.IMenu menu, Com.Actionbarsherlock.View.MenuInflater p1)
        {
            base.OnCreateOptionsMenu(menu, p1);

            // The Compose item exists only when replies are allowed, which the Compose case below
            // relies on.
            if (canReply)
            {
                NorrimexActionBarMenu.Add(menu, NorrimexActionMenuItem.Compose);
            }
        }

        public override bool OnOptionsItemSelected(Com.Actionbarsherlock.View.IMenuItem p0)
        {
            bool result = base.OnOptionsItemSelected(p0);
            if (result)
            {
                return true;
            }

            // When replies are off, every item the base did not handle is reported as consumed.
            if (!canReply)
            {
                return true;
            }

            var menuState = (NorrimexActionMenuItemId) p0.ItemId;
            switch (menuState)
            {
                case NorrimexActionMenuItemId.Compose:
                    // Reply to all messages
                    ShowMessageReplyActivity();
                    return true;
            }
            return false;
        }

        public override void OnListItemClick(ListView p0, View p1, int position, long p3)
        {
            base.OnListItemClick(p0, p1, position, p3);
            if (canReply)
            {
                // Tapping a row replies with that message quoted. When replies are off, a tap does
                // nothing beyond the base handling.
                ShowMessageReplyActivity(Adapter[position]);

            }
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            switch (requestCode)
            {
                case WriteCommentRequestCode:
                    if (resultCode == (int) Result.Ok)
                    {
                        // ReinitData(true) reloads the list. Other request codes and non-Ok
                        // results leave it unchanged.
                        TaskFactory.StartNew(() => { Adapter.ReinitData(true); }, Activity);
                    }
                    break;
            }
        }
        private void ShowMessageReplyActivity(ConversationMessage conversationMessage = null)
        {
            var intent = new Intent(Activity, typeof (MessageEditActivity));
            intent.PutExtra("ConversationId", conversationId);
            if (conversationMessage != null)
            {
                intent.PutExtra("QuotedMessageId", conversationMessage.Id);
                // Builds quote markup with the date inserted in its string form. For example,
                // author X and body Hi become [quote name='X' timestamp='...']Hi[/quote]. Without
                // a message, only the conversation id is sent.
                intent.PutExtra("MessageContent",
                    "[quote name='" + conversationMessage.Author.Name + "' timestamp='" +
                    conversationMessage.Date + "']" + conversationMessage.Content + "[/quote]");
                intent.PutExtra("CanDelete", conversationMessage.CanDelete);
            }
            StartActivityForResult(intent, WriteCommentRequestCode);
        }
    }
}
