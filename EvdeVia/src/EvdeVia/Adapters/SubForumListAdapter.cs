/*
 * Shows the sub-forums of one forum. The rows come either from a supplied list, set on the UI
 * thread, or, when none is given, from the service client when the base class loads data. Each
 * row's forum name is rendered as HTML.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace EvdeVia.Adapters
{
    public class SubForumListAdapter : AbstractNorrimexAdapter<Forum>
    {
        private int forumId;

        public SubForumListAdapter(Activity context, int forumId, List<Forum> subForums = null)
            : base(context)
        {
            this.forumId = forumId;
            SetSubForums(subForums);
        }

        public void SetSubForums(List<Forum> subForums)
        {
            // Null leaves the data untouched, so the service load in InitDataImpl supplies the
            // rows.
            if (subForums == null)
            {
                return;
            }

            // The data swap and the notification happen together on the UI thread, so the list
            // view does not see the swap mid-layout.
            Context.RunOnUiThread(() =>
            {
                data = new PagedData<Forum> { Data = subForums };
                NotifyDataSetChanged();
            });
        }

        public override void CloneAdapter(AbstractNorrimexAdapter<Forum> newAdapter)
        {
            // forumId is carried over so the clone loads the same forum's sub-forums.
            base.CloneAdapter(newAdapter);
            ((SubForumListAdapter)newAdapter).forumId = forumId;
        }

        protected override IViewHolder CreateViewHolder(View view, Forum viewData)
        {
            return new ViewHolder(Context, viewData);
        }

        public override int GetResourceLayout(Forum dataItem)
        {
            return Resource.Layout.list_item_subforum;
        }

        protected override JalleNia.Mobile.SharedCode.DataContract.PagedData<Forum> InitDataImpl()
        {
            return JalleNiaServiceClient.Factory.Create().GetSubForums(forumId);
        }

        private sealed class ViewHolder : AbstractViewHolder<Forum>
        {
            private TextView Name { get; set; }

            public ViewHolder (Activity context, Forum data)
                : base(context, data)
            {
            }

            public override void InitViewHolder(View view)
            {
                Name = view.FindViewById<TextView>(Resource.Id.subforum_name);
            }

            public override void BindViewData(Forum data)
            {
                // Html.FromHtml turns markup in the name into styled text instead of showing the
                // tags.
                this.Name.TextFormatted = Android.Text.Html.FromHtml(data.Name);
            }
        }
    }
}
