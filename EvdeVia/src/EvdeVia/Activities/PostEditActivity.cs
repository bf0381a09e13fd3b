/*
 * Opens a reply editor for one topic. It reads the topic id, post id, follow flag and quoted text
 * from the intent, and it refuses to start without a topic id. The on-screen image buttons and the
 * action-bar items lead to the same cancel, send and attachment actions. The follow state is a
 * single bool that is drawn on both the image button and the menu item. When an existing post id
 * is passed, that post's attachments are loaded from the repository and added back to the editor.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using Java.IO;
using Android.Widget;
using Com.Actionbarsherlock.View;

namespace EvdeVia.Activities
{
    [Activity(Label = "Reply", UiOptions = UiOptions.None,
        ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenLayout)]
    public partial class PostEditActivity : AbstractAttachmentEditActivity
    {
        /// <summary>
        /// Callers use these intent extra keys to pass data into this activity. OnCreate reads
        /// them.
        /// </summary>
        public const string TopicIdKey = "TopicId";
        public const string PostIdKey = "PostId";
        public const string IsFollowKey = "IsFollow";
        public const string QuotedPostKey = "QuotedPost";

        private readonly PostRepository postRepository = new PostRepository();

        /// <summary>
        /// This is -1 when the intent has no PostId. A value above zero means an existing post,
        /// whose attachments OnCreate loads.
        /// </summary>
        private int postId;
        private int topicId;
        /// <summary>
        /// Both the image button and the menu item take their look from this flag. Both toggle
        /// paths flip it and then redraw from it.
        /// </summary>
        private bool isFollow;
        private EditText postEditText;
        private ImageButton followButton;
        private string quotedPost;

        protected override int EntityId
        {
            // This tells the base class which post the attachments belong to. Without a PostId
            // extra it is -1.
            get { return postId; }
        }

        protected override string EntityType
        {
            get { return "post"; }
        }

        protected override int ContentViewLayout
        {
            get { return Resource.Layout.PostEdit; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.Title = "Topic Reply";

            // Missing extras fall back to -1, -1, false and null. Only topicId is checked
            // afterwards.
            topicId = Intent.GetIntExtra(TopicIdKey, -1);
            postId = Intent.GetIntExtra(PostIdKey, -1);
            isFollow = Intent.GetBooleanExtra(IsFollowKey, false);
            quotedPost = Intent.GetStringExtra(QuotedPostKey);

            // Example: with no TopicId extra, topicId is -1 and this throws before any view of the
            // layout is looked up.
            if (topicId < 0)
            {
                throw new NorrimexException("A topic identifier should be supplied to the PostEditActivity!");
            }

            postEditText = FindViewById<EditText>(Resource.Id.TopicPostEdit);

            // Cancel posting button
            var backButton = FindViewById<ImageButton>(Resource.Id.BackButton);
            backButton.Click += delegate
                {
                    CancelPost();
                };

            var postButton = FindViewById<ImageButton>(Resource.Id.PostButton);
            postButton.Click += delegate
                {
                    SendPost();
                };

            var addAttachmentButton = FindViewById<ImageButton>(Resource.Id.AddAttachmentButton);
            addAttachmentButton.Click += delegate
                {
                    AddAttachment();
                };

            followButton = FindViewById<ImageButton>(Resource.Id.FollowTopicButton);
            // The icon is set before the Click handler is attached, so the button first shows the
            // follow state passed in the intent.
            SetFollowButton(followButton);
            followButton.Click += delegate
                {
                    ToggleFollow();
                };

            // Null, empty or whitespace-only quoted text is skipped. Otherwise it is appended
            // after whatever the edit box already holds.
            if (!String.IsNullOrWhiteSpace(quotedPost))
            {
                postEditText.Append(quotedPost);
            }

            // A postId of 0 or -1 skips the load. A post with null or empty Attachments adds
            // nothing.
            if (postId > 0)
            {
                var post = postRepository.Get(postId);

                if (post.Attachments != null && post.Attachments.Count > 0)
                {
                    foreach (var attachment in post.Attachments)
                    {
                        AddAttachment(attachment);
                    }
                }
            }
        }

        /// <summary>
        /// Tapping the follow button rebuilds this menu through SupportInvalidateOptionsMenu.
        /// Calling SetFollowButton on the new item makes its icon and title match isFollow again.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu p0)
        {
            NorrimexActionBarMenu.Add(p0, NorrimexActionMenuItem.Attachment, (int)NorrimexActionMenuItemId.AddAttachment);
            NorrimexActionBarMenu.Add(p0, NorrimexActionMenuItem.Send, (int)NorrimexActionMenuItemId.Send);

            var followItem = NorrimexActionBarMenu.Add(p0, NorrimexActionMenuItem.Follow, (int)NorrimexActionMenuItemId.Follow);
            SetFollowButton(followItem);

            NorrimexActionBarMenu.Add(p0, NorrimexActionMenuItem.Cancel, (int)NorrimexActionMenuItemId.Cancel);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem menuItem)
        {
            // Each handled id returns true. Any other id is passed to the base class.
            switch ((NorrimexActionMenuItemId)menuItem.ItemId)
            {
                case NorrimexActionMenuItemId.Send:
                    SendPost();
                    return true;
                case NorrimexActionMenuItemId.Cancel:
                    CancelPost();
                    return true;
                case NorrimexActionMenuItemId.AddAttachment:
                    AddAttachment();
                    return true;
                case NorrimexActionMenuItemId.Follow:
                    ToggleFollow(menuItem);
                    return true;
                default:
                    return base.OnOptionsItemSelected(menuItem);
            }
        }

        /// <summary>
        /// Button path: sends an analytics event, flips the flag and redraws the image button and
        /// the menu. The menu path below flips the flag and updates the menu item and the button.
        /// </summary>
        private void ToggleFollow()
        {
            AnalyticsTracker.SendEvent("Post", "Click", "Follow", null);
            isFollow = !isFollow;
            SetFollowButton(followButton);
            SupportInvalidateOptionsMenu();
        }

        private void SetFollowButton(ImageButton button)
        {
            // The star drawable is shown while not following, and the favorite drawable while
            // following.
            button.SetImageResource(!isFollow ? Resource.Drawable.ic_action_star_dark : Resource.Drawable.ic_menu_favorite_dark);
        }

        /// <summary>
        /// Unlike the button path, no analytics event is sent here. The item is updated in place
        /// instead of rebuilding the menu.
        /// </summary>
        private void ToggleFollow(IMenuItem menuItem)
        {
            isFollow = !isFollow;
            SetFollowButton(menuItem);
            SetFollowButton(followButton);
        }

        private void SetFollowButton(IMenuItem menuItem)
        {
            // The title names what the next tap will do. While not following it reads "Follow".
            menuItem.SetIcon(!isFollow ? Resource.Drawable.Follow : Resource.Drawable.UnFollow);
            menuItem.SetTitle(!isFollow ? "Follow" : "Un-follow");
        }
    }
}
