/*
 * Click handler for a topic's follow control: it toggles following through TopicAdapter's static
 * helpers, unfollowing when the topic is already followed and following it otherwise.
 */
using Android.Runtime;
using Android.Views;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters
{
    public class FollowOnClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private readonly INorrimexAdapter adapter;
        private readonly ITopic topic;
        public FollowOnClickListener(INorrimexAdapter adapter, ITopic topic)
        {
            this.adapter = adapter;
            this.topic = topic;
        }

        public void OnClick(View v)
        {
            if (topic.IsFollowing)
            {
                TopicAdapter.UnfollowTopic(topic, adapter);
                return;
            }
            // The adapter's Context must be a support FragmentActivity, or this cast throws.
            TopicAdapter.FollowTopic(topic, ((Android.Support.V4.App.FragmentActivity)this.adapter.Context).SupportFragmentManager, adapter);
        }
    }
}
