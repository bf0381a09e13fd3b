/*
 * Sends or discards a post written in PostEditActivity. SendPost checks the text, then on a worker
 * task either updates the edited post or creates a reply in the topic. It uploads the new
 * attachments, saves the post to the repository and returns its id in the result. CancelPost asks
 * for confirmation only when there is text to lose.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;
using EvdeVia.Fragments;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace EvdeVia.Activities
{
    public partial class PostEditActivity
    {
        /// <summary>
        /// Creates the reply, or updates the post when one is edited, then uploads the attachments.
        /// The post is saved locally, since the caller loads it from there by the returned id.
        /// </summary>
        private void SendPost()
        {
            var postText = postEditText.Text;
            // Blank text stops here, before the wait dialog opens.
            if (string.IsNullOrWhiteSpace(postText))
            {
                Toast.MakeText(this, "Please enter a message", ToastLength.Long).Show();
                return;
            }

            var dialog = ProgressDialog.Show(this, "Please wait", "Posting a reply...");
            TaskFactory.StartNew(() =>
                {
                    var svc = JalleNiaServiceClient.Factory.Create();
                    // A positive postId means an existing post is edited; otherwise a reply is
                    // created in topicId with the chosen follow state.
                    var post = postId > 0
                        ? svc.UpdatePost(postId, postText, GetNewAttachmentNames())
                        : svc.CreatePost(topicId, postText, isFollow, GetNewAttachmentNames());
                    // StoreAttachments and the saved post always get a list, even when the service
                    // sends none.
                    if (post.Attachments == null)
                        post.Attachments = new List<Attachment>();

                    StoreAttachments(svc, post.Id, post.Attachments);
                    postRepository.Save(post);

                    RunOnUiThread(() =>
                        {
                            dialog.Dismiss();
                            SetResult(Result.Ok, new Intent().PutExtra(PostIdKey, post.Id));
                            Finish();
                        });
                }, this, () => dialog.Dismiss());
        }

        private void CancelPost()
        {
            // Blank text closes the screen without asking.
            if (string.IsNullOrWhiteSpace(postEditText.Text))
            {
                Finish();
            }
            else
            {
                NorrimexDialog.Confirmation(this, "Confirm cancel", "Are you sure you want to cancel this reply?", () => Finish());
            }
        }
    }
}
