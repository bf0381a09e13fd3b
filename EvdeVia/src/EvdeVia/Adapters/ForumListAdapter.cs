/*
 * Supplies forum rows in one of two modes: the forums of a category, read from ForumRepository, or
 * the sub-forums of a parent forum, fetched from the service. In both modes each forum's first
 * sub-forum is then fetched by id before the rows are returned, and LoadFirstSubForums is also
 * used by BoardIndexAdapter. SetCategory switches back to category mode and reloads. The static
 * follow and unfollow helpers run the request on a background task. On success they update the
 * forum's IsFollowing, then show a toast, refresh the given adapter and run the callback on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using JalleNia.Mobile.SharedCode.ServiceContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using EvdeVia.Fragments;
using EvdeVia.Activities;
using Android.App;
using Android.Content;
using Java.Lang;

namespace EvdeVia.Adapters
{
    public class ForumListAdapter : AbstractNorrimexAdapter<Forum>
    {
        /// <summary>
        /// Used only while subForumParent is null; it picks which category's forums InitDataImpl
        /// loads.
        /// </summary>
        private int categoryId;
        /// <summary>
        /// When set, InitDataImpl loads this forum's sub-forums from the service instead of a
        /// category's forums.
        /// </summary>
        private ForumHeader subForumParent;

        public ForumListAdapter(FragmentActivity context, int categoryId) : base(context)
        {
            this.categoryId = categoryId;
        }

        public ForumListAdapter(FragmentActivity context, ForumHeader rootForum) : base(context)
        {
            this.subForumParent = rootForum;
        }

        public void SetCategory(int newCategoryId)
        {
            // An unchanged id returns without reloading; otherwise the parent is cleared so
            // InitDataImpl takes the category branch, and ReinitData(true) reloads.
            if (newCategoryId == categoryId)
            {
                return;
            }
            categoryId = newCategoryId;
            subForumParent = null;
            ReinitData(true);
        }

        public override void CloneAdapter(AbstractNorrimexAdapter<Forum> newAdapter)
        {
            base.CloneAdapter(newAdapter);
            // Both mode fields are copied so the clone loads the same category or sub-forum list.
            ForumListAdapter castedAdapter = (ForumListAdapter) newAdapter;
            castedAdapter.categoryId = this.categoryId;
            castedAdapter.subForumParent = this.subForumParent;
        }

        protected override IViewHolder CreateViewHolder(View view, Forum viewData)
        {
            return new ForumListItemViewHolder((FragmentActivity)Context, viewData, view);
        }

        public static void UnfollowForum(ForumHeader forum, INorrimexAdapter adapter, Action<ForumHeader> callback = null)
        {
            var builder = new AlertDialog.Builder(adapter.Context);
            // Declared before the button handlers so their lambdas can capture it; it is assigned
            // by builder.Show below, before any button can be clicked.
            AlertDialog confirmDialog = null;
            builder.SetTitle("Confirm un-follow").SetMessage("Are you sure you want to stop following this forum?").SetPositiveButton("Yes", (sender, args) =>
                {
                    TaskFactory.StartNew(() =>
                        {
                            var unfollow = JalleNiaServiceClient.Factory.Create().UnfollowForum(forum.Id);
                            // A false result leaves IsFollowing unchanged and shows no toast.
                            if (!unfollow)
                            {
                                return;
                            }
                            var analytics = new AnalyticsService(adapter.Context);
                            analytics.AnalyticsTracker.SendEvent("UserActivity", "UmFollow", "Forum", null);
                            // The forum object is changed before NotifyDataSetChanged, so the
                            // rebind draws the follow icon in place of the unfollow one.
                            forum.IsFollowing = false;
                            adapter.Context.RunOnUiThread(() =>
                                {
                                    var toast = Toast.MakeText(adapter.Context, "You are no longer following this forum", ToastLength.Short);
                                    toast.Show();
                                    adapter.NotifyDataSetChanged();
                                    if (callback != null)
                                    {
                                        callback(forum);
                                    }
                                });
                            confirmDialog.Dismiss();
                        }, adapter.Context);
                    
                }).SetNegativeButton("No", (o, eventArgs) => confirmDialog.Dismiss());
            confirmDialog = builder.Show();
        }

        public static FollowDialogFragment CreateFollowForumDialog(ForumHeader forum, INorrimexAdapter adapter, Action<ForumHeader> callBack = null)
        {
            // Passed to the dialog as its follow action; selectedFrequency is an int key like
            // those in notificationFrequency below and is cast back to the enum.
            Action<int, bool> doFollow = (selectedFrequency, isAnonymous) => TaskFactory.StartNew(() =>
                {
                    var frequency = (NotificationFrequency) selectedFrequency;
                    var doFollowResult = JalleNiaServiceClient.Factory.Create().FollowForum(forum.Id, frequency, isAnonymous);
                    var analytics = new AnalyticsService(adapter.Context);
                    analytics.AnalyticsTracker.SendEvent("UserActivity", "Follow", "Forum", null);
                    if (!doFollowResult)
                    {
                        return;
                    }
                    // Only a successful follow marks the forum as followed and refreshes the list;
                    // the callback runs after the notify, on the UI thread.
                    forum.IsFollowing = true;
                    adapter.Context.RunOnUiThread(() =>
                        {
                            var toast = Toast.MakeText(adapter.Context, "You are now following this forum", ToastLength.Short);
                            toast.Show();
                            adapter.NotifyDataSetChanged();
                            if (callBack != null)
                            {
                                callBack(forum);
                            }
                        });
                }, adapter.Context);
            // Maps each frequency's enum value to its name, so the dialog's choices are keyed by
            // ints that doFollow casts back to NotificationFrequency.
            var notificationFrequency = new Dictionary<int, string>
                {
                    {(int)NotificationFrequency.None, NotificationFrequency.None.ToString()},
                    {(int)NotificationFrequency.Daily, NotificationFrequency.Daily.ToString()},
                    {(int)NotificationFrequency.Immediate, NotificationFrequency.Immediate.ToString()},
                    {(int)NotificationFrequency.Offline, NotificationFrequency.Offline.ToString()},
                    {(int)NotificationFrequency.Weekly, NotificationFrequency.Weekly.ToString()}
                };
            return new FollowDialogFragment(doFollow, notificationFrequency);
        }

        public override int GetResourceLayout(Forum dataItem)
        {
            return Resource.Layout.board_item;
        }

        protected override PagedData<Forum> InitDataImpl()
        {
            // Category mode copies the repository's forums into a new list wrapped in PagedData,
            // while sub-forum mode returns the service's PagedData as it is; both get their first
            // sub-forums filled in first.
            if (subForumParent == null)
            {
                var pagedResult = new PagedData<Forum>();
                pagedResult.Data = new List<Forum>(new ForumRepository().GetCategoryForums(categoryId));
                LoadFirstSubForums(pagedResult.Data);
                return pagedResult;
            }
            else
            {
                var result = JalleNiaServiceClient.Factory.Create().GetSubForums(subForumParent.Id);
                LoadFirstSubForums(result.Data);
                return result;
            }
        }

        /// <summary>
        /// The service sends only FirstSubForumId, so the first sub-forum that a row names is
        /// fetched by that id.
        /// </summary>
        public static void LoadFirstSubForums(IEnumerable<Forum> forums)
        {
            // Forums with a null FirstSubForumId keep whatever FirstSubForum they already had;
            // each other forum costs one synchronous service call.
            foreach (var forum in forums)
            {
                if (forum.FirstSubForumId != null)
                {
                    forum.FirstSubForum = JalleNiaServiceClient.Factory.Create().GetForum(forum.FirstSubForumId.Value);
                }
            }
        }
    }
}
