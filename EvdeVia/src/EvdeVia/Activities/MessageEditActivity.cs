/*
 * Lets the user write a reply in a conversation, and optionally delete or report the quoted
 * message. OnCreate reads the conversation id, quoted message id, delete flag and starting text
 * from the launching Intent. The options menu is built from those values, and each selection is
 * sent to a handler. Sending and deleting call the service client in a background task, then
 * switch back with RunOnUiThread to update the UI, set the result for the caller and finish.
 * Attachment handling comes from the base class, keyed by the quoted message id and the type
 * "msg".
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Actionbarsherlock.View;
using EvdeVia.Activities;
using EvdeVia.Adapters;
using EvdeVia.Fragments;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using IMenu = Com.Actionbarsherlock.View.IMenu;
using IMenuItem = Com.Actionbarsherlock.View.IMenuItem;

namespace EvdeVia.Activities
{
    /// <summary>
    /// Handles orientation and keyboard changes itself, so the edit text survives without
    /// restarting the activity.
    /// </summary>
    [Activity(Label = "Message Edit Activity", UiOptions = UiOptions.None, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden)]
    public class MessageEditActivity : AbstractAttachmentEditActivity
    {
        /// <summary>
        /// Intent extra keys that callers use to pass the starting text, the delete permission and
        /// the quoted message id; the conversation id is read under its own literal key.
        /// </summary>
        public const string MessageContent = "MessageContent";
        public const string CanDelete = "CanDelete";
        public const string QuotedMessageId = "QuotedMessageId";

        /// <summary>
        /// Attachments are tied to the quoted message id; -1 means there is no quoted message.
        /// </summary>
        protected override int EntityId { get { return quotedMessageId;} }
        /// <summary>
        /// Together with EntityId, this names the entity the base class attaches files to.
        /// </summary>
        protected override string EntityType { get { return "msg"; } }
        protected override int ContentViewLayout { get { return Resource.Layout.messageeditactivity; } }

        private int conversationId;
        /// <summary>
        /// Starts at -1, the no-quoted-message value, and OnCreate falls back to the same value
        /// when the extra is absent.
        /// </summary>
        private int quotedMessageId = -1;
        private TextView messageTextEdit;
        private bool canDelete;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Absent extras fall back to -1, -1 and false, so a plain launch shows only Attachment
            // and Send in the menu.
            conversationId = Intent.GetIntExtra("ConversationId", -1);
            quotedMessageId = Intent.GetIntExtra(QuotedMessageId, -1);
            canDelete = Intent.GetBooleanExtra(CanDelete, false);
            messageTextEdit = FindViewById<TextView>(Resource.Id.contentEditText);
            // A missing text extra becomes an empty string, so Append never receives null.
            messageTextEdit.Append(Intent.GetStringExtra(MessageContent) ?? string.Empty);
        }

        /// <summary>
        /// Delete appears only when canDelete is set and Report only with a quoted message; the
        /// numbers set menu order.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu p0)
        {
            NorrimexActionBarMenu.Add(p0, NorrimexActionMenuItem.Attachment, 5);
            NorrimexActionBarMenu.Add(p0, NorrimexActionMenuItem.Send, 7);
            if (canDelete)
                NorrimexActionBarMenu.Add(p0, NorrimexActionMenuItem.Delete, 10);
            if (quotedMessageId > -1)
            {
                NorrimexActionBarMenu.Add(p0, NorrimexActionMenuItem.Report, 20);
            }
            return true;
        }

        /// <summary>
        /// Delete, Send and Report return false after acting; any unknown id other than Home
        /// throws.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem menuItem)
        {
            switch ((NorrimexActionMenuItemId)menuItem.ItemId)
            {
                case NorrimexActionMenuItemId.Delete:
                    DeleteMessage();
                    break;
                case NorrimexActionMenuItemId.Send:
                    SendMessage();
                    break;
                case NorrimexActionMenuItemId.AddAttachment:
                    AddAttachment();
                    return true;
                case NorrimexActionMenuItemId.Report:
                    ReportMessage(quotedMessageId);
                    break;
                default:
                    // Home, the action bar's up button, leaves with Canceled and asks for no
                    // confirmation, even when text has been typed.
                    if (menuItem.ItemId == Android.Resource.Id.Home)
                    {
                        SetResult(Result.Canceled);
                        Finish();
                        return true;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException();
                    }
            }

            return false;
        }

        #region Event methods

        private void DeleteMessage()
        {
            // The id deleted is quotedMessageId, and nothing is removed until the user confirms.
            NorrimexDialog.Confirmation(this, "Confirm delete", "Are you sure you want to delete this message?", () => DeleteMessage(quotedMessageId));
        }

        private void Cancel()
        {
            // Empty or whitespace text closes at once; any other text needs confirmation first, so
            // a typed reply is not dropped by one tap.
            if (string.IsNullOrWhiteSpace(messageTextEdit.Text))
            {
                Finish();
            }
            else
            {
                NorrimexDialog.Confirmation(this, "Confirm cancel", "Are you sure you want to cancel this reply?", () => Finish());
            }
        }

        private void ReportMessage(int messageId)
        {
            // The report screen receives the message id under the extra key MessageId.
            var intent = new Intent(this, typeof(MessageReportActivity));
            intent.PutExtra("MessageId", messageId);
            StartActivity(intent);
        }

        #endregion

        /// <summary>
        /// Optimistic removal: the message leaves the list at once and UndoRemove restores it if
        /// the service call fails or throws.
        /// </summary>
        private void DeleteMessage(int messageId)
        {
            AdapterFactory.ConversationMessagesAdapter.RemoveById(messageId);

            // The service call runs off the UI thread; the list change above has already been made
            // on it.
            TaskFactory.StartNew(() =>
            {
                // result stays false when the call throws, so an exception takes the same restore
                // path as a refused delete; the error is only logged.
                var result = false;
                try
                {
                    result = JalleNiaServiceClient.Factory.Create().DeleteConversationMessage(messageId);
                }
                catch (Exception e)
                {
                    Log.Error("MessageEditActivity", e.Message);
                }

                // Toasts, the result and the adapter are touched on the UI thread, so the outcome
                // is handled inside RunOnUiThread.
                RunOnUiThread(() =>
                    {
                        if (result)
                        {
                            Toast.MakeText(this, "Message has been deleted...", ToastLength.Short).Show();
                            // Only success sets Ok and finishes; on failure the activity stays
                            // open and the message reappears in the list.
                            SetResult(Result.Ok);
                            Finish();
                        }
                        else
                        {
                            AdapterFactory.ConversationMessagesAdapter.UndoRemove();
                            Toast.MakeText(this, "Failed to delete this message!", ToastLength.Long).Show();
                        }
                    });
            }, this, null);
        }

        /// <summary>
        /// Empty or whitespace text is rejected before any call. Attachments are stored after the
        /// message exists, because they need its Id.
        /// </summary>
        private void SendMessage()
        {
            // The text is read here on the UI thread, and the background task uses this captured
            // string rather than the view.
            var messageText = messageTextEdit.Text;
            if (string.IsNullOrWhiteSpace(messageText))
            {
                Toast.MakeText(this, "Please enter a message", ToastLength.Long).Show();
                return;
            }

            // The dialog is dismissed both in the success path and in the callback passed as the
            // last argument to StartNew.
            var dialog = ProgressDialog.Show(this, "Please wait", "Posting a reply...");
            TaskFactory.StartNew(() =>
                {
                    var svc = JalleNiaServiceClient.Factory.Create();
                    // Posts to conversationId; the quoted message id plays no part in the create
                    // call.
                    var res = svc.CreateConversationMessage(conversationId, messageText, GetNewAttachmentNames());
                    // A null attachment list is replaced with an empty one, so StoreAttachments
                    // always receives a list.
                    if (res.Attachments == null)
                        res.Attachments = new System.Collections.Generic.List<Attachment>();

                    // The same service client instance stores the attachments against res.Id.
                    StoreAttachments(svc, res.Id, res.Attachments);

                    RunOnUiThread(() =>
                                      {
                                          dialog.Dismiss();
                                          SetResult(Result.Ok);
                                          Finish();
                                      });
                }, this, () =>
                    {
                        dialog.Dismiss();
                        SetResult(Result.Canceled);
                    });
        }
    }
}
