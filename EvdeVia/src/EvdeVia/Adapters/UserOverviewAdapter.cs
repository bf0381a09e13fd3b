/*
 * Shows a member's profile overview as one flat list that mixes two kinds of rows. InitDataImpl
 * fetches every section in a single call and flattens each into its title row followed by its
 * field rows. GetResourceLayout picks the header or field layout from each row's discriminator,
 * and UserOverviewViewHolder fills whichever views that layout has. userId is carried over on
 * clone, so a recreated adapter loads the same member.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using EvdeVia.Utils;

namespace EvdeVia.Adapters
{
    /// <summary>
    /// A member's profile overview: each section's title row followed by one row per field. It is
    /// one request, not paged.
    /// </summary>
    public class UserOverviewAdapter : AbstractNorrimexAdapterUnion<MemberProfileOverviewUnion>
    {
        private int userId;

        public UserOverviewAdapter(Activity context, int userId, UserOverviewAdapter currentAdapter)
            : base(context, currentAdapter)
        {
            this.userId = userId;
        }

        public override int ViewTypeCount
        {
            // There is one view type for each layout GetResourceLayout can return: the section
            // header and the field row.
            get { return 2; }
        }

        public override void CloneAdapter(AbstractNorrimexAdapter<MemberProfileOverviewUnion> newAdapter)
        {
            // Copying userId keeps the clone loading this member; the cast expects a
            // UserOverviewAdapter.
            base.CloneAdapter(newAdapter);
            ((UserOverviewAdapter)newAdapter).userId = this.userId;
        }

        public override int GetResourceLayout(MemberProfileOverviewUnion dataItem)
        {
            // Any discriminator other than Overview is treated as a field row.
            return dataItem.Discriminator == MemberProfileOverviewUnion.DataDiscriminator.Overview
                ? Resource.Layout.UserProfileOverviewView
                : Resource.Layout.UserProfileOverviewFieldView;
        }

        protected override PagedData<MemberProfileOverviewUnion> InitDataImpl()
        {
            // Example: section A with two fields and section B with null Fields give the rows A,
            // A1, A2, B, in the order the service returns them.
            var rows = new List<MemberProfileOverviewUnion>();
            foreach (var overview in JalleNiaServiceClient.Factory.Create().GetMemberProfileOverview(userId))
            {
                rows.Add(new MemberProfileOverviewUnion(overview) { Id = overview.Id });
                if (overview.Fields == null)
                {
                    continue;
                }

                foreach (var field in overview.Fields)
                {
                    rows.Add(new MemberProfileOverviewUnion(field) { Id = field.Id });
                }
            }

            // Only Data is set; no page information comes with this list.
            return new PagedData<MemberProfileOverviewUnion> { Data = rows };
        }

        protected override IViewHolder CreateViewHolder(View view, MemberProfileOverviewUnion viewData)
        {
            return new UserOverviewViewHolder(Context, viewData);
        }

        /// <summary>
        /// Unlike the other mixed lists, this holder reads the union itself.
        /// </summary>
        protected override void BindViewHolder(MemberProfileOverviewUnion dataItem, IViewHolder viewHolder)
        {
            viewHolder.BindViewData(dataItem);
        }
    }

    public class UserOverviewViewHolder : AbstractViewHolder<MemberProfileOverviewUnion>
    {
        private TextView titleView;
        private TextView labelView;
        private TextView valueView;

        public UserOverviewViewHolder(Activity context, MemberProfileOverviewUnion data)
            : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            titleView = view.FindViewById<TextView>(Resource.Id.textViewHeader);
            labelView = view.FindViewById<TextView>(Resource.Id.nameTextView);
            valueView = view.FindViewById<TextView>(Resource.Id.valueTextView);
        }

        /// <summary>
        /// A recycled row is always of the same kind (the view type), so only its own views are
        /// set.
        /// </summary>
        public override void BindViewData(MemberProfileOverviewUnion data)
        {
            if (data.Discriminator == MemberProfileOverviewUnion.DataDiscriminator.Overview)
            {
                titleView.Text = data.ProfileOverview.Title;
                // A title row stops here, so the label and value views are never touched for it.
                return;
            }

            labelView.Text = data.ProfileOverviewField.Label;
            // Field values are HTML; a null value shows as empty text.
            valueView.TextFormatted = Html2SpanConverter.FromHtml(Context, data.ProfileOverviewField.Value);
        }
    }
}
