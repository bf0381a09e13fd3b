/*
 * Builds the board index list: categories come from CategoryRepository, each category's forums get
 * their first sub-forum fetched, and the result is flattened into one list where a category row is
 * followed by its forum rows. Each row's TypeDiscriminator picks its layout, view type and view
 * holder. The constructor creates a callback that is handed to the repository; it rebuilds the
 * flattened list on the UI thread and notifies the list, and CloneAdapter passes the same callback
 * to a copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using EvdeVia.Fragments;
using EvdeVia.Activities;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using View = Android.Views.View;

namespace EvdeVia.Adapters
{
    public class BoardIndexAdapter : AbstractNorrimexAdapterUnion<BoardIndexItem<IHasTypeDiscriminator>>
    {
        private Action<IEnumerable<Category>> dataUpdatedCallback;

        public BoardIndexAdapter(Activity activity, BoardIndexAdapter adapter) : base(activity, adapter)
        {
            // The data swap and the notify both run on the UI thread, where the list reads the
            // data, whatever thread the repository calls back on.
            this.dataUpdatedCallback = categories =>
                {
                    Context.RunOnUiThread(() =>
                        {
                            this.data = GetBoardItems(categories);
                            NotifyDataSetChanged();
                        });
                };
        }

        /// <summary>
        /// Android expects GetItemViewType to return values from 0 to ViewTypeCount - 1, so the
        /// Category and Forum discriminators returned below have to be 0 and 1.
        /// </summary>
        public override int ViewTypeCount
        {
            get { return 2; }
        }

        protected override IViewHolder CreateViewHolder(View view, BoardIndexItem<IHasTypeDiscriminator> viewData)
        {
            if (viewData.Data.Discriminator == TypeDiscriminator.Category)
            {
                return new CategoryListItemViewHolder(Context, (Category) viewData.Data, view);
            }
            if (viewData.Data.Discriminator == TypeDiscriminator.Forum)
            {
                return new ForumListItemViewHolder((FragmentActivity) Context, (Forum) viewData.Data, view);
            }
            throw new NorrimexException(string.Format("Not supported board data type {0}", viewData.Data.Discriminator));
        }

        public override int GetResourceLayout(BoardIndexItem<IHasTypeDiscriminator> dataItem)
        {
            if (dataItem.Data.Discriminator == TypeDiscriminator.Category)
            {
                return Resource.Layout.board_item_category;
            }
            if (dataItem.Data.Discriminator == TypeDiscriminator.Forum)
            {
                return Resource.Layout.board_item;
            }
            throw new NorrimexException(string.Format("Not supported board data type {0}", dataItem.Data.Discriminator));
        }

        protected override PagedData<BoardIndexItem<IHasTypeDiscriminator>> InitDataImpl()
        {
            var repository = new CategoryRepository(dataUpdatedCallback);
            var categories = new List<Category>(repository.GetAll().Data);
            // Only forums of categories with a non-null Forums list are visited, and each one with
            // a FirstSubForumId costs one service call before the list is built.
            ForumListAdapter.LoadFirstSubForums(categories.Where(c => c.Forums != null).SelectMany(c => c.Forums));
            return GetBoardItems(categories);
        }

        /// <summary>
        /// Example: category A with forums f1 and f2, then category B with none, gives [A, f1, f2,
        /// B]; f2 is flagged IsDividerHidden, so the forum view holder draws no divider under the
        /// last forum of A.
        /// </summary>
        private static PagedData<BoardIndexItem<IHasTypeDiscriminator>> GetBoardItems(IEnumerable<Category> categories)
        {
            var newData = new List<BoardIndexItem<IHasTypeDiscriminator>>();
            foreach (var category in categories)
            {
                newData.Add(new BoardIndexItem<IHasTypeDiscriminator>(category));
                if (category.Forums != null && category.Forums.Any())
                {
                    newData.AddRange(category.Forums.Select(f => new BoardIndexItem<IHasTypeDiscriminator>(f)));
                    ((Forum)newData[newData.Count - 1].Data).IsDividerHidden = true;
                }
            }
            return new PagedData<BoardIndexItem<IHasTypeDiscriminator>>()
                {
                    Data = newData
                };
        }

        /// <summary>
        /// The discriminator's numeric value is the view type, so recycled views are only reused
        /// for rows of the same kind.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var item = Data[position];
            return (int) item.Data.Discriminator;
        }

        public override void CloneAdapter(AbstractNorrimexAdapter<BoardIndexItem<IHasTypeDiscriminator>> newAdapter)
        {
            // The copy shares the same delegate, which still assigns data and notifies on the
            // adapter that created it.
            base.CloneAdapter(newAdapter);
            ((BoardIndexAdapter)newAdapter).dataUpdatedCallback = this.dataUpdatedCallback;
        }
    }
}
