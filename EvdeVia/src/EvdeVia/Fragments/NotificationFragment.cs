/*
 * Lists the user's notifications. Clicking a row marks it read on the server when needed, updates
 * its row view and then opens the related topic, post, profile or conversation. A context menu
 * deletes one notification: the row is removed first and put back if the server does not delete
 * it. The options menu drops Search and Refresh and adds Mark All As Read, which marks the local
 * rows only after the server succeeds.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using EvdeVia.Activities;
using EvdeVia.Adapters;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using Activity = Android.App.Activity;
using ProgressDialog = Android.App.ProgressDialog;
using ListView = Android.Widget.ListView;
using Toast = Android.Widget.Toast;
using ToastLength = Android.Widget.ToastLength;
using View = Android.Views.View;

namespace EvdeVia.Fragments
{
    public class NotificationFragment : AbstractListFragment<NotificationAdapter, Notification>
    {
        /// <summary>
        /// Item id of the only context-menu entry, matched in OnContextItemSelected.
        /// </summary>
        private const int ContextMenuDelete = 0;

        public NotificationFragment()
        {
            
        }

        protected override NotificationAdapter CreateAdapter(Activity context, NotificationAdapter currentAdapter)
        {
            return AdapterFactory.CreateNotificationAdapter(context, Adapter);
        }

        public override void OnActivityCreated(Bundle p0)
        {
            base.OnActivityCreated(p0);

            // Without this registration, long-pressing a row does not reach OnCreateContextMenu.
            RegisterForContextMenu(ListView);

            SetHasOptionsMenu(true);
        }
        public override void OnListItemClick(ListView p0, View view, int position, long itemId)
        {
            // Runs through TaskFactory.StartNew. The read flag is set on the model and the row
            // view only after the server accepts it, and the related item opens whatever the
            // outcome.
            TaskFactory.StartNew(() =>
            {
                var notification = Adapter[position];

                if (notification.IsRead)
                {
                    HandleNotificationClick(notification);
                    return;
                }

                if (!JalleNiaServiceClient.Factory.Create().MarkNotificationAsRead((int) itemId))
                {
                    HandleNotificationClick(notification);
                    return;
                }

                notification.IsRead = true;
                // The row's view holder is read from view.Tag, and its MarkAsRead runs on the UI
                // thread.
                var holder = (NotificationViewHolder) view.Tag;

                Activity.RunOnUiThread(holder.MarkAsRead);
                HandleNotificationClick(notification);
            },  Activity);
        }
        public override bool OnContextItemSelected(IMenuItem p0)
        {
            switch (p0.ItemId)
            {
                case ContextMenuDelete:
                    DeleteNotification(p0);
                    return true;
                default:
                    return false;
            }
        }

        public override void OnCreateContextMenu(IContextMenu p0, View p1, IContextMenuContextMenuInfo p2)
        {
            // Adds one Delete entry with id ContextMenuDelete; the group id passed is the
            // NotificationView layout id.
            p0.Add(Resource.Layout.NotificationView, ContextMenuDelete, 0, "Delete");
        }

        public override void OnCreateOptionsMenu(Com.Actionbarsherlock.View.IMenu menu, Com.Actionbarsherlock.View.MenuInflater p1)
        {
            // Items are removed by id, and RemoveItem does nothing for an id not in the menu.
            menu.RemoveItem((int)NorrimexActionMenuItem.Search.Id);
            menu.RemoveItem((int)NorrimexActionMenuItem.Refresh.Id);

            NorrimexActionBarMenu.Add(menu, NorrimexActionMenuItem.MarkAllAsRead);
        }

        public override bool OnOptionsItemSelected(Com.Actionbarsherlock.View.IMenuItem p0)
        {
            var isHandled = base.OnOptionsItemSelected(p0);
            if (isHandled)
            {
                return true;
            }

            switch ((NorrimexActionMenuItemId)p0.ItemId)
            {
                // Local rows are set to read only when the server call returns true.
                case NorrimexActionMenuItemId.MarkAllAsRead:
                    var progressDialog = ProgressDialog.Show(Activity, "Please wait",
                        "Marking all notifications as read...", true);
                    TaskFactory.StartNew(() =>
                        {
                            if (JalleNiaServiceClient.Factory.Create().MarkAllNotificationAsRead())
                            {

                                // Changed inside the task; the list is then told to redraw on the
                                // UI thread.
                                Adapter.Data.ForEach(d => d.IsRead = true);
                                Activity.RunOnUiThread(Adapter.NotifyDataSetChanged);
                            }
                            // The progress dialog is dismissed on success and on failure, and
                            // by TaskFactory when the call throws.
                            progressDialog.Dismiss();
                        }, Activity, progressDialog, null);

                    return true;
                default:
                    return false;
            }
        }
        private void DeleteNotification(IMenuItem menuItem)
        {
            // Declared before the builder so both button handlers can dismiss the dialog that Show
            // returns.
            Android.App.AlertDialog dialog = null;
            var builder = new Android.App.AlertDialog.Builder(Activity);

            builder.SetTitle("Confirm delete")
                   .SetMessage("You sure you want to delete selected notification?")
                   .SetPositiveButton("Yes", (o, eventArgs) =>
                   {
                       // Position and Id come from the context-menu info of the long-pressed row.
                       var menuInfo = ((Android.Widget.AdapterView.AdapterContextMenuInfo)menuItem.MenuInfo);
                       // The row is removed at once, before the server call starts, so a failed
                       // delete always finds it to put back.
                       Adapter.RemoveAt(menuInfo.Position);
                       TaskFactory.StartNew(() =>
                           {
                               // Activity is read inside the task; if it is finishing, neither the
                               // toast nor the undo runs.
                               var context = Activity;
                               var deleted = false;
                               try
                               {
                                   // Exceptions are logged and counted as not deleted.
                                   deleted = JalleNiaServiceClient.Factory.Create().DeleteNotification((int)menuInfo.Id);
                               }
                               catch (Exception ex)
                               {
                                   Log.Error("NotificationFragment", ex.Message);
                               }

                               if (context.IsFinishing)
                               {
                                   return;
                               }
                               if (deleted)
                               {
                                   context.RunOnUiThread(() =>
                                       {
                                           Toast.MakeText(context, "Deleted", ToastLength.Short).Show();
                                       });
                               }
                               else
                               {
                                    context.RunOnUiThread(() =>
                                       {
                                           Toast.MakeText(context, "Notification was not deleted!",
                                               ToastLength.Long).Show();
                                       });
                                   // UndoRemove puts back the row removed above when the server
                                   // delete fails.
                                   if (Adapter.CanUndo)
                                   {
                                       Adapter.UndoRemove();
                                   }   
                               }
                           },  Activity);
                       // Dismissed right after the task is started, not when the delete ends.
                       dialog.Dismiss();
                   })
                   .SetNegativeButton("No", (sender, args) =>
                   {
                       dialog.Dismiss();
                   });

            dialog = builder.Show();
        }

        private void HandleNotificationClick(Notification notification)
        {
            // Notifications with a RelatedItemId that is not positive open nothing. Topic and Post
            // open fragments in place once the shared topic adapter exists. Profile and
            // Conversation start activities with the id as an extra. Any other type does nothing.
            if (notification.RelatedItemId <= 0)
            {
                return;
            }
            Activity.RunOnUiThread(() =>
            {
                Intent intent = null;
                switch (notification.RelatedItemType)
                {
                    case "Topic":
                        if (AdapterFactory.TopicAdapter == null)
                        {
                           AdapterFactory.CreateTopicAdapter(Activity);
                        }
                        TopicFragment.ShowPostFragment(notification.RelatedItemId, Activity);
                        break;
                    case "Post":
                        if (AdapterFactory.TopicAdapter == null)
                        {
                            AdapterFactory.CreateTopicAdapter(Activity);
                        }
                        TopicFragment.ShowPostFragmentFromPostId(notification.RelatedItemId, Activity);
                        break;
                    case "Profile":
                        intent =
                            new Intent(Activity,
                                typeof (UserProfileActivity));
                        intent.PutExtra("UserId", notification.RelatedItemId);
                        break;
                    case "Conversation":
                        intent = new Intent(Activity,
                             typeof(MessengerActivity));
                        intent.PutExtra("ConversationId", notification.RelatedItemId);
                        break;
                }

                if (intent != null)
                {
                    // Only Profile and Conversation set an intent; the Topic and Post cases have
                    // already navigated.
                    StartActivity(intent);
                }
            }); 
        }
    }
}
