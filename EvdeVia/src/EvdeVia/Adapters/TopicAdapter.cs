/*
 * Lists a forum's announcements followed by its topics, both wrapped as TopicAnnouncement rows
 * with their own layouts and view holders. The first load combines announcements from the service
 * client with the first topic page. Paging details come from the topics alone, so later pages add
 * topics only. Single topics can be refreshed or inserted by id. Two static helpers follow or
 * unfollow a topic through a dialog: each runs the service call on a background task, then updates
 * the topic's flag, shows a toast and refreshes the given adapter on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Object = Java.Lang.Object;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using EvdeVia.Fragments;

namespace EvdeVia.Adapters
{
    public class TopicAdapter : AbstractNorrimexAdapterUnion<TopicAnnouncement>
    {
        private int forumId;

        public TopicAdapter(Activity context, TopicAdapter currentAdapter, int forumId)
            : base(context, currentAdapter)
        {
            this.forumId = forumId;
        }

        public override int ViewTypeCount
        {
            get
            {
                // One view type for each row kind, topic and announcement.
                return 2;
            }
        }

        public override void CloneAdapter(AbstractNorrimexAdapter<TopicAnnouncement> newAdapter)
        {
            // forumId is copied so the clone keeps loading the same forum.
            base.CloneAdapter(newAdapter);
            ((TopicAdapter)newAdapter).forumId = forumId;
        }

        protected override IViewHolder CreateViewHolder(View view, TopicAnnouncement viewData)
        {
            if (viewData.HasTopic)
            {
                return new TopicListItemViewHolder(Context, viewData.Topic, view, this);
            }

            // Any row without a topic is treated as an announcement.
            return new AnnouncementListItemViewHolder(Context, viewData.Announcement, view);
        }

        public override int GetResourceLayout(TopicAnnouncement dataItem)
        {
            return dataItem.HasTopic
                ? Resource.Layout.list_item_topic
                : Resource.Layout.list_item_annoucement;
        }

        protected override PagedData<TopicAnnouncement> InitDataImpl()
        {
            var announcements = JalleNiaServiceClient.Factory.Create().GetAnnouncements(forumId);
            var topics = new TopicRepository().GetTopics(forumId);

            var topicAnnouncements = announcements.Select(a => new TopicAnnouncement(a)).ToList();
            // Only the edge announcements are flagged: with three, index 0 gets IsFirst and index
            // 2 gets IsLast, and a single one gets both. The check skips an empty list, where
            // indexing would throw.
            if (topicAnnouncements.Count > 0)
            {
                topicAnnouncements[topicAnnouncements.Count - 1].Announcement.IsLast = true;
                topicAnnouncements[0].Announcement.IsFirst = true;
            }
            // Union appends the topics after the announcements and drops any element equal, by
            // default equality, to one already present.
            topicAnnouncements = topicAnnouncements.Union(topics.Data.Select(t => new TopicAnnouncement(t))).ToList();

            return new PagedData<TopicAnnouncement>
            {
                Data = topicAnnouncements,
                Pages = topics.Pages
            };
        }

        protected override PagedData<TopicAnnouncement> LoadMoreData(int? pageNumber)
        {
            // Later pages hold topics only; null means the page after the current one.
            var topics = new TopicRepository().GetTopics(forumId, pageNumber ?? this.data.Pages.NextPage);
            return new PagedData<TopicAnnouncement>()
            {
                Data = topics.Data.Select(t => new TopicAnnouncement(t)).ToList(),
                Pages = topics.Pages
            };
        }

        public void LoadNewTopic(int topicId)
        {
            // The topic is fetched fresh from the service client on the calling thread; only the
            // list change moves to the UI thread.
            var topic = JalleNiaServiceClient.Factory.Create().GetTopic(topicId);
            // A topic already listed is updated in place; otherwise it is treated as new. Only topic
            // rows are matched, since an announcement row may share its id with a topic.
            var oldTopicAnnouncement = this.Data.Find( t => t.HasTopic && t.Id == topicId );
            var isNewTopic = oldTopicAnnouncement == null;
            
            SetTopic(topic, isNewTopic);
        }

        public void SetTopic(Topic topic, bool isNewTopic = true)
        {
            Context.RunOnUiThread(() =>
            {
                if (isNewTopic)
                {
                    // A new topic goes before the first unpinned topic, which is after the
                    // announcements and pinned topics. For example, rows [announcement, pinned,
                    // T1] put it at index 2, before T1. With no unpinned topic it is appended at
                    // the end.
                    var firstNotPinnedIndex = Data.FindIndex(t => t.HasTopic && !t.Topic.IsPinned);
                    if (firstNotPinnedIndex < 0)
                    {
                        Data.Add(new TopicAnnouncement(topic));
                    }
                    else
                    {
                        Data.Insert(firstNotPinnedIndex, new TopicAnnouncement(topic));
                    }
                }
                else
                {
                    // An update whose topic is no longer listed is placed at the very top, ahead
                    // of the announcements.
                    var topicInDataIndex = Data.FindIndex(t => t.HasTopic && t.Id == topic.Id);

                    if (topicInDataIndex >= 0)
                    {
                        Data[topicInDataIndex] = new TopicAnnouncement(topic);
                    }
                    else
                    {
                        Data.Insert(0, new TopicAnnouncement(topic));
                    }
                }
                NotifyDataSetChanged();
            });
        }

        public static void FollowTopic(ITopic topic, Android.Support.V4.App.FragmentManager fragmentManager, INorrimexAdapter topicAdapter, Action callback = null)
        {
            // Maps each frequency's numeric value to its enum name for the dialog; the selection
            // comes back as that number and is cast back to NotificationFrequency.
            var frequencies	= new Dictionary<int, string>() {
					          	                                { (int)NotificationFrequency.None, NotificationFrequency.None.ToString()},
					          	                                { (int)NotificationFrequency.Daily, NotificationFrequency.Daily.ToString()},
					          	                                { (int)NotificationFrequency.Immediate, NotificationFrequency.Immediate.ToString()},
					          	                                { (int)NotificationFrequency.Offline, NotificationFrequency.Offline.ToString()},
					          	                                { (int)NotificationFrequency.Weekly, NotificationFrequency.Weekly.ToString()},
                                                             };

            var followDialog = new FollowDialogFragment(((selectedFrequency, isAnonymous) =>
                {
                    // The service call runs off the UI thread; a false result returns quietly,
                    // leaving IsFollowing unchanged and showing no toast.
                    TaskFactory.StartNew(() =>
                    {
                         var freq = (NotificationFrequency)selectedFrequency;
                         var result = JalleNiaServiceClient.Factory.Create().FollowTopic(topic.Id, freq, isAnonymous);
                         if (!result)
                         {
                             return;
                         }

                        // The follow analytics event is sent only after the service reports
                        // success.
                        var analyticsService = new AnalyticsService(topicAdapter.Context);
                        analyticsService.AnalyticsTracker.SendEvent("UserActivity", "Follow", "Topic", null);

                        // The flag is set before the UI refresh so NotifyDataSetChanged rebinds
                        // rows with the followed state; the optional callback runs on the UI
                        // thread before the toast.
                        topic.IsFollowing = true;
                        topicAdapter.Context.RunOnUiThread(() =>
                            {
                                if (callback != null)
                                {
                                    callback();
                                }
                                var message = Toast.MakeText(topicAdapter.Context, "You are now following this topic", ToastLength.Short);
                                message.Show();
                                topicAdapter.NotifyDataSetChanged();
                            });
                    }, topicAdapter.Context);
                }), frequencies);
            // Following starts only from the dialog's callback; showing the dialog returns at
            // once.
            followDialog.Show(fragmentManager, "Follow Topic");
        }

        public static void UnfollowTopic(ITopic topic, INorrimexAdapter adapter, Action callBack = null)
        {
            var dialogBuilder = new AlertDialog.Builder(adapter.Context);
            // Declared before the builder so both button handlers capture the variable, which Show
            // then assigns; the No button only dismisses.
            AlertDialog confirmDialog = null;
            dialogBuilder.SetTitle("Confirm un-follow").SetMessage("Are you sure you want to stop following this topic?").SetPositiveButton("Yes",
                  new EventHandler<DialogClickEventArgs>((sender, args) =>
                      {
                          // Unfollowing runs on a background task; on a false result nothing
                          // changes and this handler does not dismiss the dialog.
                          TaskFactory.StartNew(() =>
                              {
                                  var result = JalleNiaServiceClient.Factory.Create().UnfollowTopic(topic.Id);
                                  if (!result)
                                  {
                                      return;
                                  }

                                  // Cleared only after the service confirms, so the UI refresh
                                  // shows the confirmed state.
                                  topic.IsFollowing = false;

                                  var analyticsService = new AnalyticsService(adapter.Context);
                                  analyticsService.AnalyticsTracker.SendEvent("UserActivity", "UnFollow", "Topic", null);
                                  
                                  adapter.Context.RunOnUiThread(() =>
                                  {
                                      if (callBack != null)
                                      {
                                          callBack();
                                      }
                                      var message = Toast.MakeText(adapter.Context, "You are no longer following this topic", ToastLength.Short);
                                      message.Show();
                                      adapter.NotifyDataSetChanged();
                                  });
                                  if (confirmDialog != null)
                                  {
                                      confirmDialog.Dismiss();
                                  }
                              }, adapter.Context);
            })).SetNegativeButton("No", new EventHandler<DialogClickEventArgs>((o, eventArgs) => confirmDialog.Dismiss()));
            confirmDialog = dialogBuilder.Show();
        }
    }
}
