/*
 * Fills a folder spinner row with the folder's name and its conversation count. The folder keyed
 * "new" shows its count in the new-messages view and hides the total view. Every other folder does
 * the reverse, so exactly one count view is visible.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters
{
    public class FolderDropDownListItemViewHolder : AbstractViewHolder<Folder>
    {
        private TextView nameField;
        private TextView newMessages;
        private TextView totalMessages;

        public FolderDropDownListItemViewHolder(Activity context, Folder data, View view) : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            nameField = view.FindViewById<TextView>(Resource.Id.nameField);
            newMessages = view.FindViewById<TextView>(Resource.Id.folder_new_count);
            totalMessages = view.FindViewById<TextView>(Resource.Id.folder_total_count);
        }

        public override void BindViewData(Folder data)
        {
            nameField.Text = data.Name;
            if (data.Key ==  "new")
            {
                newMessages.Visibility = ViewStates.Visible;
                // A count of zero or less shows empty text; a count of 3 shows " 3  ", padded with
                // spaces.
                newMessages.Text = data.TotalConversations <= 0 ? string.Empty : string.Format(" {0}  ", data.TotalConversations);
                totalMessages.Visibility = ViewStates.Gone;
            }
            else
            {
                totalMessages.Visibility = ViewStates.Visible;
                // Padded with one space on each side, so 12 shows as " 12 ".
                totalMessages.Text = data.TotalConversations <= 0 ? string.Empty : string.Format(" {0} ", data.TotalConversations);
                newMessages.Visibility = ViewStates.Gone;
            }
        }
    }
}
