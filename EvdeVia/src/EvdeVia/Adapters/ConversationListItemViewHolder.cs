/*
 * Fills a conversation list row with a relative time stamp, the subject (bold when unread), an
 * optional message preview, and the author's photo and name. The row may also carry a selection
 * checkbox. Clicks on it go to the nested CheckedChangeListener, which flips the conversation's
 * IsChecked flag, redraws the check mark and reports the new state to the ICheckableAdapter by
 * conversation id. Layouts without the preview text or the checkbox are handled by null checks on
 * those views.
 */
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.Utils;
using EvdeVia.Utils;
using EvdeVia.Views;

namespace EvdeVia.Adapters
{
    public class ConversationListItemViewHolder : AbstractViewHolder<ConversationHeader>
    {
        /// <summary>
        /// Receives tick changes; only the four-argument constructor sets it.
        /// </summary>
        private readonly ICheckableAdapter checkableAdapter;
        private UserImageView userImageView;
        private UserTextView userTextView;
        private TextView timeStampView;
        private TextView contentView;
        private TextView messageContent;
        private CheckedTextView selectorCheckBox;

        public ConversationListItemViewHolder(Activity context, ConversationHeader data, View view,
            ICheckableAdapter checkableAdapter)
            : base(context, data)
        {
            this.checkableAdapter = checkableAdapter;
        }

        /// <summary>
        /// Leaves checkableAdapter unset, so no adapter receives the checkbox's ticks.
        /// </summary>
        public ConversationListItemViewHolder(Activity context, ConversationHeader data, View view)
            : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            userImageView = view.FindViewById<UserImageView>(Resource.Id.imageViewPosterIcon);
            userTextView = view.FindViewById<UserTextView>(Resource.Id.textViewPosterName);
            timeStampView = view.FindViewById<TextView>(Resource.Id.textViewTimeStamp);
            contentView = view.FindViewById<TextView>(Resource.Id.textViewContent);
            messageContent = view.FindViewById<TextView>(Resource.Id.textViewMessageContent);
            selectorCheckBox = view.FindViewById<CheckedTextView>(Resource.Id.selector_checkbox);
        }

        /// <summary>
        /// Listener for one conversation's checkbox. BindViewData creates and attaches a new one on
        /// every bind, so a reused row always acts on the item it currently shows.
        /// </summary>
        public class CheckedChangeListener : Java.Lang.Object, View.IOnClickListener
        {
            private readonly ICheckableAdapter checkableAdapter;
            private readonly ConversationHeader conversation;

            public CheckedChangeListener(ConversationHeader conversation, ICheckableAdapter checkableAdapter)
            {
                this.checkableAdapter = checkableAdapter;
                this.conversation = conversation;
            }

            /// <summary>
            /// Stores a given state instead of toggling, then forwards it to the adapter by id.
            /// </summary>
            public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
            {
                conversation.IsChecked = isChecked;
                checkableAdapter.SetChecked(conversation.Id, isChecked);
            }

            /// <summary>
            /// The conversation's flag leads: it is toggled first, then the view's Checked state
            /// and drawable are set from it, and finally the adapter's id list is updated.
            /// </summary>
            public void OnClick(View v)
            {
                conversation.IsChecked = !conversation.IsChecked;
                // The cast holds because BindViewData attaches this listener only to the
                // CheckedTextView.
                var checkbox = (CheckedTextView) v;
                checkbox.Checked = conversation.IsChecked;
                SetCheckMark(checkbox, conversation);
                checkableAdapter.SetChecked(conversation.Id, conversation.IsChecked);
            }
        }

        public override void BindViewData(ConversationHeader data)
        {
            // A conversation without a preview shows its start date and no message text.
            timeStampView.Text = DateUtils.GetRelativeFormattedTime(data.Preview != null ? data.Preview.Date : data.StartDate);
            // The subject is converted as HTML, like the preview below.
            contentView.TextFormatted = Html2SpanConverter.FromHtml(Context, data.Subject);
            if ( messageContent != null )
            {
                messageContent.TextFormatted = Html2SpanConverter.FromHtml(Context, data.Preview != null ? data.Preview.Content : null);
            }
           
            // Unread conversations get the bold style; a reused row is reset to the normal style
            // when read.
            contentView.SetTextAppearance(Context, (!data.IsRead) ? Resource.Style.SelectableItemBold : Resource.Style.SelectableItem);
            
            // The preview's author is shown when there is one; otherwise the row falls back to the
            // conversation's starter.
            if ( data.Preview != null && data.Preview.Author != null)
            {
                BindMemberFields(data.Preview.Author, userImageView, userTextView);
            }
            else
            {
                BindMemberFields(data.Starter, userImageView, userTextView);
            }
            
            if ( selectorCheckBox != null )
            {
                // The checked state comes from the data item, so ticks survive row reuse while
                // scrolling.
                selectorCheckBox.Checked = data.IsChecked;
                SetCheckMark(selectorCheckBox, data);
                selectorCheckBox.SetOnClickListener(new CheckedChangeListener(data,checkableAdapter));
            }
        }

        /// <summary>
        /// The drawable follows the data flag, not the view's Checked state.
        /// </summary>
        private static void SetCheckMark(CheckedTextView checkedTextView, ConversationHeader data)
        {
            checkedTextView.SetCheckMarkDrawable(data.IsChecked ? Resource.Drawable.selector_checkbox_selected : Resource.Drawable.selector_checkbox);
        }
    }
}
