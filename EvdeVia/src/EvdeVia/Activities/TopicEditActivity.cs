using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using EvdeVia.Fragments;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace EvdeVia.Activities
{
    /// <summary>
    /// Writes a new topic in a forum, or edits a topic when its id is given. The result carries the
    /// topic id.
    /// </summary>
    [Activity(Label = "New Topic", UiOptions = UiOptions.None,
        ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenLayout)]
    public class TopicEditActivity : AbstractAttachmentEditActivity
    {
        /// <summary>
        /// Intent keys: a new topic passes only the forum id, while an edit passes the topic, its
        /// title, first post id and follow state.
        /// </summary>
        public const string ForumIdKey = "ForumId";
        public const string TopicIdKey = "TopicId";
        public const string TopicTitleKey = "TopicTitle";
        public const string TopicPostIdKey = "TopicPostId";
        public const string TopicIsFollowKey = "TopicIsFollow";

        /// <summary>
        /// All three ids stay -1 when their extras are missing, which marks a new topic.
        /// </summary>
        private int forumId;
        private int topicId;
        private int topicPostId;
        private bool isFollow;
        private EditText titleEditText;
        private EditText postEditText;
        private ImageButton followButton;

        /// <summary>
        /// Attachments belong to the topic's first post.
        /// </summary>
        protected override int EntityId { get { return topicPostId; } }
        protected override string EntityType { get { return "post"; } }
        protected override int ContentViewLayout { get { return Resource.Layout.TopicEditView; } }

        /// <summary>
        /// Creates or edits a forum topic together with its first post and attachments. OnCreate
        /// reads the intent extras, fills the title and wires the buttons. For an edit it loads the
        /// first post's text and attachments on a worker task. The follow button flips isFollow,
        /// which is sent with the topic. SendTopic checks the form, updates or creates the topic on
        /// a worker task, stores attachments under the first post and returns the topic id.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Only an edit passes the topic, its title, first post and follow state.
            forumId = Intent.GetIntExtra(ForumIdKey, -1);
            topicId = Intent.GetIntExtra(TopicIdKey, -1);
            topicPostId = Intent.GetIntExtra(TopicPostIdKey, -1);
            isFollow = Intent.GetBooleanExtra(TopicIsFollowKey, false);

            titleEditText = FindViewById<EditText>(Resource.Id.editTextTopicName);
            // A missing title extra gives an empty field.
            titleEditText.Text = Intent.GetStringExtra(TopicTitleKey) ?? string.Empty;
            postEditText = FindViewById<EditText>(Resource.Id.TopicPostEdit);

            FindViewById<ImageButton>(Resource.Id.BackButton).Click += delegate { Cancel(); };
            FindViewById<ImageButton>(Resource.Id.PostButton).Click += delegate { SendTopic(); };
            FindViewById<ImageButton>(Resource.Id.AddAttachmentButton).Click += delegate { AddAttachment(); };

            followButton = FindViewById<ImageButton>(Resource.Id.FollowTopicButton);
            SetFollowButton();
            // Only the local flag and the icon change here; the service learns the follow state
            // when the topic is sent.
            followButton.Click += delegate
                {
                    isFollow = !isFollow;
                    SetFollowButton();
                };

            // An edit starts with the first post's text and attachments.
            if (topicPostId > 0)
            {
                // Only an edit has a first post to load; a new topic starts empty.
                TaskFactory.StartNew(() =>
                    {
                        var post = JalleNiaServiceClient.Factory.Create().GetPost(topicPostId);
                        RunOnUiThread(() =>
                            {
                                // The raw text is preferred so the member edits the source, with
                                // the rendered content as a fallback.
                                postEditText.Text = post.RawContent ?? post.PostContent;
                                // Attachments already on the post are shown in the list; a null
                                // list adds none.
                                foreach (var attachment in post.Attachments ?? new List<Attachment>())
                                {
                                    AddAttachment(attachment);
                                }
                            });
                    }, this);
            }
        }

        private void SetFollowButton()
        {
            // Star icon while not following, favorite icon while following.
            followButton.SetImageResource(!isFollow ? Resource.Drawable.ic_action_star_dark : Resource.Drawable.ic_menu_favorite_dark);
        }

        private void SendTopic()
        {
            var title = titleEditText.Text;
            var text = postEditText.Text;
            // Both the title and the message must have non-blank text before anything is sent.
            if (string.IsNullOrWhiteSpace(title) || string.IsNullOrWhiteSpace(text))
            {
                Toast.MakeText(this, "Please enter a title and a message", ToastLength.Long).Show();
                return;
            }

            var dialog = ProgressDialog.Show(this, "Please wait", "Posting the topic...");
            TaskFactory.StartNew(() =>
                {
                    var svc = JalleNiaServiceClient.Factory.Create();
                    // A positive topicId updates that topic; otherwise a topic is created in
                    // forumId.
                    var topic = topicId > 0
                        ? svc.UpdateTopic(topicId, title, text, isFollow, GetNewAttachmentNames())
                        : svc.CreateTopic(forumId, title, text, isFollow, GetNewAttachmentNames());

                    // An edit uses the first post id from the intent; a new topic has -1 there, so
                    // the new topic's FirstPostId is used.
                    StoreAttachments(svc, topicPostId > 0 ? topicPostId : topic.FirstPostId, new List<Attachment>());

                    RunOnUiThread(() =>
                        {
                            dialog.Dismiss();
                            // The caller gets the topic's id from either the updated or the new
                            // topic.
                            SetResult(Result.Ok, new Intent().PutExtra(TopicIdKey, topic.Id));
                            Finish();
                        });
                }, this, () => dialog.Dismiss());
        }

        private void Cancel()
        {
            // Only the message text decides whether to confirm; a typed title alone is dropped
            // without asking.
            if (string.IsNullOrWhiteSpace(postEditText.Text))
            {
                Finish();
            }
            else
            {
                NorrimexDialog.Confirmation(this, "Confirm cancel", "Are you sure you want to cancel this topic?", () => Finish());
            }
        }
    }
}
