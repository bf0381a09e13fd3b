/*
 * Lets the member write a conversation to other members, either new or continuing a draft whose
 * positive id arrives in the intent. OnCreate wires the buttons and, for a draft, calls LoadDraft,
 * which fetches the draft and its participants on a worker task and fills the form back on the UI
 * thread. Send checks the form on the UI thread, then resolves every typed name through
 * LookupMember on a worker task. One unresolved name stops everything before the service is asked
 * to create anything. Otherwise it saves a draft or sends the conversation, stores attachments for
 * a sent conversation's first message, and finishes with Result.Ok.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using EvdeVia.Fragments;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace EvdeVia.Activities
{
    /// <summary>
    /// Starts a new conversation, or opens a draft when its id is given; it can send the
    /// conversation or save it as a draft. Recipients are member names separated by commas, each
    /// looked up with the service before sending.
    /// </summary>
    [Activity(Label = "New Conversation", UiOptions = UiOptions.None,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden)]
    public class ConversationEditActivity : AbstractAttachmentEditActivity
    {
        /// <summary>
        /// Intent extra holding the draft's id; a missing, zero or negative value opens an empty
        /// form.
        /// </summary>
        public const string ConversationIdKey = "ConversationId";

        /// <summary>
        /// Null for a new conversation; otherwise the draft id, passed to both create calls.
        /// </summary>
        private int? conversationId;
        private EditText recipientsEditText;
        private EditText subjectEditText;
        private EditText contentEditText;

        /// <summary>
        /// Attachments belong to the conversation's message, which exists only once it is sent.
        /// </summary>
        protected override int EntityId { get { return -1; } }
        protected override string EntityType { get { return "msg"; } }
        protected override int ContentViewLayout { get { return Resource.Layout.ConversationEditLayout; } }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Missing extras read as -1, so 0 and -1 both become null, while 42 opens draft 42.
            var id = Intent.GetIntExtra(ConversationIdKey, -1);
            conversationId = id > 0 ? id : (int?)null;

            recipientsEditText = FindViewById<EditText>(Resource.Id.recipientNameAutoCompleteTextView);
            subjectEditText = FindViewById<EditText>(Resource.Id.subjectEditText);
            contentEditText = FindViewById<EditText>(Resource.Id.contentEditText);

            FindViewById<ImageButton>(Resource.Id.BackButton).Click += delegate { Cancel(); };
            // Post and Save share Send; only the isDraft flag differs.
            FindViewById<ImageButton>(Resource.Id.PostButton).Click += delegate { Send(false); };
            FindViewById<ImageButton>(Resource.Id.imageButtonSave).Click += delegate { Send(true); };
            FindViewById<ImageButton>(Resource.Id.AddAttachmentButton).Click += delegate { AddAttachment(); };

            if (conversationId != null)
            {
                LoadDraft(conversationId.Value);
            }
        }

        /// <summary>
        /// Fills the form from the draft; the recipients are its participants other than the
        /// current member.
        /// </summary>
        private void LoadDraft(int draftId)
        {
            // Service calls stay on the worker task; the edit texts are only touched inside
            // RunOnUiThread.
            TaskFactory.StartNew(() =>
                {
                    var svc = JalleNiaServiceClient.Factory.Create();
                    var draft = svc.GetConversation(draftId);
                    var currentUserId = ((NorrimexApplication)Application).CurrentUser.Id;
                    // The current member is dropped from the participants, so only the other
                    // members end up in the recipients box.
                    var recipients = svc.GetConversationParticipants(draftId).Data
                        .Where(m => m.Id != currentUserId).Select(m => m.Name);
                    var message = FirstMessage(draft);

                    RunOnUiThread(() =>
                        {
                            recipientsEditText.Text = string.Join(", ", recipients);
                            subjectEditText.Text = draft.Subject;
                            // A draft with no messages and no preview gets an empty content box.
                            contentEditText.Text = message != null ? message.Content : string.Empty;
                        });
                }, this);
        }

        private void Send(bool isDraft)
        {
            // Input "ann, , bob ," splits into "ann", " " and " bob ", and trimming plus the
            // length filter leave ["ann", "bob"].
            var names = recipientsEditText.Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(n => n.Trim()).Where(n => n.Length > 0).ToList();
            var subject = subjectEditText.Text;
            var content = contentEditText.Text;
            // Nothing is sent unless there is at least one name and both subject and content have
            // non-blank text.
            if (names.Count == 0 || string.IsNullOrWhiteSpace(subject) || string.IsNullOrWhiteSpace(content))
            {
                Toast.MakeText(this, "Please enter recipients, a subject and a message", ToastLength.Long).Show();
                return;
            }

            var dialog = ProgressDialog.Show(this, "Please wait", isDraft ? "Saving the draft..." : "Sending the conversation...");
            TaskFactory.StartNew(() =>
                {
                    var svc = JalleNiaServiceClient.Factory.Create();
                    // Each entry is the member's stored name, or null when the lookup finds
                    // nothing usable; the list keeps the order of names.
                    var recipients = names.Select(n => LookupMember(svc, n)).ToList();
                    // Pairs names and results by index: names [ann, bob] with results ["Ann",
                    // null] give unknown ["bob"].
                    var unknown = names.Where((n, i) => recipients[i] == null).ToList();
                    if (unknown.Count > 0)
                    {
                        RunOnUiThread(() =>
                            {
                                dialog.Dismiss();
                                Toast.MakeText(this, "Unknown recipient: " + string.Join(", ", unknown), ToastLength.Long).Show();
                            });
                        // Returns before the create call, so nothing is created while any name is
                        // unresolved.
                        return;
                    }

                    // Recipients are the looked-up names, not the typed text; a draft is saved
                    // without the new attachment names.
                    var conversation = isDraft
                        ? svc.CreateDraftConversation(subject, content, recipients, conversationId)
                        : svc.CreateConversation(subject, content, recipients, conversationId, GetNewAttachmentNames());

                    var message = FirstMessage(conversation);
                    // Attachments are only stored for a sent conversation, and only when a first
                    // message exists to hold them.
                    if (!isDraft && message != null)
                    {
                        StoreAttachments(svc, message.Id, new List<Attachment>());
                    }

                    RunOnUiThread(() =>
                        {
                            dialog.Dismiss();
                            SetResult(Result.Ok);
                            Finish();
                        });
                }, this, () => dialog.Dismiss());
        }

        /// <summary>
        /// The member of that name, or the only member the lookup finds; null when there is none.
        /// </summary>
        private static string LookupMember(IJalleNiaServiceClient svc, string name)
        {
            // A null lookup result counts as no members.
            var members = svc.MemberLookup(name) ?? new MemberHeader[0];
            // An exact case-insensitive name match wins; failing that, a single hit is taken.
            // "ann" finding only "Anna" gives "Anna", but finding "Anna" and "Annie" gives null.
            var member = members.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase))
                         ?? (members.Length == 1 ? members[0] : null);
            return member != null ? member.Name : null;
        }

        private static ConversationMessage FirstMessage(Conversation conversation)
        {
            // Falls back to Preview when Messages is null or empty, so the result can still be
            // null.
            return conversation.Messages != null && conversation.Messages.Count > 0 ? conversation.Messages[0] : conversation.Preview;
        }

        private void Cancel()
        {
            // Only the message text decides whether to confirm; typed recipients or a subject
            // alone are dropped without asking.
            if (string.IsNullOrWhiteSpace(contentEditText.Text))
            {
                Finish();
            }
            else
            {
                NorrimexDialog.Confirmation(this, "Confirm cancel", "Are you sure you want to cancel this conversation?", () => Finish());
            }
        }
    }
}
