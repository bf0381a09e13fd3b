/*
 * Lists one folder's conversation headers in pages, fetched from the service by folder key, or by
 * "new" when no folder is set. It also tracks ticked conversation ids. Row checkboxes report
 * through SetChecked, which updates the id list and calls an optional callback; UncheckAll and
 * RemoveIds clear it. Setting Folder reloads the data, and every reload clears the ticks and shows
 * a progress dialog while the base class loads. CloneAdapter hands the folder, the same id list
 * and the callback to the new adapter.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace EvdeVia.Adapters
{
    public class ConversationsAdapter : AbstractNorrimexAdapter<ConversationHeader>, ICheckableAdapter
    {
        /// <summary>
        /// Writing this field directly bypasses the Folder setter, so no reload happens.
        /// </summary>
        public Folder folder;


        public Folder Folder
        {
            get { return folder; }
            set
            {
                // The comparison is by reference, so assigning the current folder again does not
                // reload.
                if (value == folder) return;
                folder = value;
                ReinitData();
            }
        }

        /// <summary>
        /// Add doesn't check for an existing id, so ticking an id twice stores it twice, and one
        /// untick removes only one copy.
        /// </summary>
        private List<long> checkedIds = new List<long>();
        private Action<long, bool> onItemCheckChangedAction;

        public ConversationsAdapter(Activity context, ConversationsAdapter adapter, Action<long, bool> onItemCheckChangedAction = null, Folder folder = null)
            : base(context, adapter)
        {
            this.folder = folder;
            this.onItemCheckChangedAction = onItemCheckChangedAction;
        }

        public IEnumerable<long> CheckedIds
        {
            // A read-only wrapper over the live list: callers can't change it, but they see later
            // changes.
            get { return this.checkedIds.AsReadOnly(); }
        }

        public bool HasCheckedItems
        {
            get { return this.checkedIds.Count > 0; }
        }

        protected override IViewHolder CreateViewHolder(View view, ConversationHeader viewData)
        {
            return new ConversationListItemViewHolder(this.Context, viewData, view,this);
        }

        public override int GetResourceLayout(ConversationHeader dataItem)
        {
            return Resource.Layout.listitem_conversation;
        }

        /// <summary>
        /// The dialog is shown and dismissed on the UI thread, while loading runs on the calling
        /// thread. Both actions are queued in order, so the dismiss lambda reads the dialog after
        /// the show lambda has set it. The finally block dismisses it even when loading throws.
        /// </summary>
        public override void ReinitData(bool clearDataBeforeRefresh = true)
        {
            ProgressDialog progressDialog = null;
            this.Context.RunOnUiThread(() =>
            {
                progressDialog = ProgressDialog.Show(Context, "Please wait", "Loading conversations...");
            });
            // Ticks are cleared before reloading, since the ticked ids may not be in the new data.
            this.checkedIds.Clear();
            try
            {
                base.ReinitData(clearDataBeforeRefresh);
            }
            finally
            {
                this.Context.RunOnUiThread(() =>
                {
                    progressDialog.Dismiss();
                });
            }
            
        }

        public override void CloneAdapter(AbstractNorrimexAdapter<ConversationHeader> newAdapter)
        {
            base.CloneAdapter(newAdapter);
            var conversationsAdapter = (ConversationsAdapter) newAdapter;
            conversationsAdapter.folder = this.folder;
            // Shares the same list instance, so ticks made through either adapter show in both.
            conversationsAdapter.checkedIds = this.checkedIds;
            conversationsAdapter.onItemCheckChangedAction = this.onItemCheckChangedAction;
            
        }

        protected override PagedData<ConversationHeader> InitDataImpl()
        {
            // "new" is the folder key used when no folder is set.
            return JalleNiaServiceClient.Factory.Create().GetConversations(folder != null ? folder.Key : "new", null);
        }

        protected override PagedData<ConversationHeader> LoadMoreData(int? pageNumber)
        {
            return
                JalleNiaServiceClient.Factory.Create().GetConversations(
                    folder != null ? folder.Key : "new", pageNumber ?? this.data.Pages.NextPage);
        }

        /// <summary>
        /// Reached from row checkboxes through ICheckableAdapter; the callback runs after the list
        /// has been updated.
        /// </summary>
        public void SetChecked(long itemId, bool isChecked)
        {
            if (isChecked)
            {
                this.checkedIds.Add(itemId);
            }
            else
            {
                this.checkedIds.Remove(itemId);
            }
            if ( onItemCheckChangedAction != null ) onItemCheckChangedAction(itemId,isChecked);
            
        }

        /// <summary>
        /// Clears the flag on loaded items and the ticked ids, and redraws.
        /// </summary>
        public void UncheckAll()
        {
            // Skips the pass and the redraw when no id is ticked; this relies on the id list
            // matching the items' IsChecked flags.
            if ( !HasCheckedItems) return;
            this.Data.ForEach(d => d.IsChecked = false);
            this.checkedIds.Clear();
            this.NotifyDataSetChanged();
        }

        /// <summary>
        /// Removes the rows with the given ids and clears the ticks. The ids are copied first,
        /// because CheckedIds is a live view of the list cleared here.
        /// </summary>
        public void RemoveIds(IEnumerable<long> ids)
        {
            var removedIds = new List<long>(ids);
            // The data change and the redraw are posted to the UI thread together, so the list
            // never sees removed rows without a redraw.
            this.Context.RunOnUiThread(() =>
            {
                this.Data.RemoveAll(d => removedIds.Contains(d.Id));
                this.checkedIds.Clear();
                this.NotifyDataSetChanged();
            });
        }
    }
}
