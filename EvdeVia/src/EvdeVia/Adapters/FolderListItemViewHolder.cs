/*
 * Caches three text views of a folder row once in InitViewHolder, then each BindViewData call
 * overwrites the name and both counts, so a recycled row keeps nothing from its previous folder.
 */
using System.Globalization;
using Android.App;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters
{
    /// <summary>
    /// Folder row showing name, total and unread counts.
    /// </summary>
    public class FolderListItemViewHolder : AbstractViewHolder<Folder>
    {
        private TextView nameField;
        private TextView newMessages;
        private TextView totalMessages;

        public FolderListItemViewHolder(Activity context, Folder data, View view) : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            nameField = view.FindViewById<TextView>(Resource.Id.nameField);
            newMessages = view.FindViewById<TextView>(Resource.Id.folder_new_count);
            totalMessages = view.FindViewById<TextView>(Resource.Id.folder_total_count);
        }

        /// <summary>
        /// A folder with 12 conversations and 3 unread shows "12" and "3"; zero counts still show
        /// "0", with no padding or hiding.
        /// </summary>
        public override void BindViewData(Folder data)
        {
            nameField.Text = data.Name;
            // Invariant culture keeps counts as plain digits whatever the device locale.
            totalMessages.Text = data.TotalConversations.ToString(CultureInfo.InvariantCulture);
            newMessages.Text = data.TotalUnread.ToString(CultureInfo.InvariantCulture);
        }
    }
}
