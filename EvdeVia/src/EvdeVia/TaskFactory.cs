/*
 * Runs work on a background task and turns any exception it throws into a dialog on the UI thread.
 * A banned-member exception offers to send an email report, a service exception shows the
 * service's message or error code, and JSON and all other exceptions show a generic error; onError
 * is handed to those error dialogs. Exceptions from the action are caught inside the task, so the
 * returned Task does not fault because of them. The overload that takes a dialog dismisses it
 * first and then rethrows into the same handling. TaskUiExt adds a separate continuation that
 * reports faulted tasks in an alert.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using EvdeVia.Activities;
using EvdeVia.Fragments;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace EvdeVia
{
    public static class TaskFactory
    {
        /// <summary>
        /// Each exception is caught by the first matching clause in order, so the specific Norrimex
        /// types are checked before the general Exception.
        /// </summary>
        public static Task StartNew(Action action, Activity context, Action onError = null)
        {
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    action();
                }
                catch (NorrimexMemberBannedException memberBannedException)
                {
                    HandleBannedMembers(context, memberBannedException);
                }
                catch (NorrimexServiceException serviceException)
                {
                    HandleServiceException(context, serviceException, onError);
                }
                catch (NorrimexInvalidJsonException exception)
                {
                    HandleJsonException(context, exception, onError);
                }
                catch (Exception exception)
                {
                    HandleException(context, exception, onError);
                }
            });
        }

        /// <summary>
        /// As above, and the given (wait) dialog is dismissed as soon as the action fails.
        /// </summary>
        public static Task StartNew(Action action, Activity context, Dialog dialog, Action onError)
        {
            // Wraps the action so that a failure closes the wait dialog before the outer StartNew
            // shows its error.
            return StartNew(() =>
            {
                try
                {
                    action();
                }
                catch
                {
                    // Dialogs belong to the UI thread, so the dismissal is posted there; the bare
                    // throw then rethrows the same exception with its stack trace for the outer
                    // handler.
                    context.RunOnUiThread(dialog.Dismiss);
                    throw;
                }
            }, context, onError);
        }

        public static void HandleBannedMembers(Activity context, NorrimexMemberBannedException memberBannedException)
        {
            // Called from the background task, so all dialog work is posted to the UI thread.
            context.RunOnUiThread(() =>
            {
                NorrimexDialog.Confirmation (context, "Account is banned", memberBannedException.Message + "\n Report this issue?", () =>
                {
                    // If the user agrees, an email is prepared to the address carried by the
                    // exception and sent through the system chooser with an empty title.
                    var email = new Intent(Android.Content.Intent.ActionSend);
                    email.SetType("plain/text");
                    email.PutExtra(Intent.ExtraEmail, new[] { memberBannedException.EmailAddress });
                    email.PutExtra(Intent.ExtraSubject, "Banned Member Account");
                    context.StartActivity(Intent.CreateChooser(email, string.Empty));
                });
            });
        }

        public static void HandleException(Activity context, Exception exception, Action onError)
        {
            context.RunOnUiThread (() =>
            {
				NorrimexDialog.Error (context, "Oops!", "Looks like we've encountered an error. Help us fix it by reporting this issue to our developers.", exception, onError);
            });
        }

        private static void HandleJsonException(Activity context, NorrimexInvalidJsonException exception, Action onError)
        {
            context.RunOnUiThread(() =>
            {
				NorrimexDialog.Error(context, "Oops!", "Looks like we've encountered an error. Help us fix it by reporting this issue to our developers.", exception, onError);
            });
        }

        private static void HandleServiceException(Activity context, NorrimexServiceException serviceException, Action onError)
        {
            context.RunOnUiThread(() =>
            {
                // The service's message is shown when it is not blank; otherwise its error code is
                // shown instead.
                NorrimexDialog.Error(context, "Service reported:", 
                    !string.IsNullOrWhiteSpace(serviceException.ErrorMessage) ? serviceException.ErrorMessage : serviceException.ErrorCode, serviceException, onError);
            });
        }
    }

    public static class TaskUiExt 
    {
        /// <summary>
        /// Returns the original task, not the continuation, so callers keep chaining on it. The
        /// continuation runs only when the task faults, and shows the dialog on the UI thread of
        /// the context's activity. The exception the task threw is shown, not the
        /// AggregateException that wraps it.
        /// </summary>
        public static Task AlertException (this Task task, Context context)
        {
            // The context must be an Activity for the cast to succeed. ExecuteSynchronously runs
            // the continuation on the thread that completed the task, and the dialog itself is
            // then posted to the UI thread.
            task.ContinueWith (c => ((Activity)context).RunOnUiThread (() =>
            {
                var exception = c.Exception.InnerException;

                if(exception!=null)
                {
                    var builder = new AlertDialog.Builder(context);
                    // Declared before the button handler so the lambda can capture it; it is
                    // assigned when the dialog is shown, before any click can happen.
                    AlertDialog errorDialog = null;
                    
                    builder
                    .SetTitle("Task failed")
                    .SetMessage(string.Format("Background task failed with [{0}] exception: {1}", exception.GetType().Name, exception.StackTrace))
                    .SetNeutralButton("OK", (o, eventArgs) =>
                    {
                        if(errorDialog!=null)
                        {
                            errorDialog.Dismiss();
                        }
                    });

                    errorDialog = builder.Show();
                }
            }), TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);

            return task;
        }
    }
}
