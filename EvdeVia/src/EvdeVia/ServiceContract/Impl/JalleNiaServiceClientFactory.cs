using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.Content;

using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

using EvdeVia.Activities;

namespace EvdeVia.ServiceContract.Impl
{
    /// <summary>
    /// Creates the app's service clients. When a client has no usable session, the stored renewal
    /// key is tried first; otherwise the login screen is shown and the asking thread waits until
    /// CompleteAuthorization is called. Service calls run on worker threads, never on the UI
    /// thread, so that wait is safe.
    /// </summary>
    public class JalleNiaServiceClientFactory : IJalleNiaServiceClientFactory
    {
        private const string RenewalKeySetting = "RenewalKey";

        private static readonly object authorizationSync = new object();

        /// <summary>
        /// The login being waited for; every thread that needs keys meanwhile waits for the same
        /// login screen.
        /// </summary>
        private static TaskCompletionSource<SessionKeys> pendingAuthorization;

        private readonly Context context;

        public JalleNiaServiceClientFactory(Context context)
        {
            this.context = context;
        }

        public event EventHandler<PushNotificationEventArgs> PushNotificationsChanged;

        public IJalleNiaServiceClient Create()
        {
            return new JalleNiaServiceClient(Config.ServiceUrl, this.Authorize, this.OnPushNotifications);
        }

        /// <summary>
        /// Hands the keys to the threads waiting for the login screen. remember stores the renewal
        /// key so later starts need no login. Null keys mean the login was given up; the waiting
        /// service calls then fail.
        /// </summary>
        public static void CompleteAuthorization(SessionKeys keys, bool remember)
        {
            TaskCompletionSource<SessionKeys> waiting;
            lock (authorizationSync)
            {
                waiting = pendingAuthorization;
                pendingAuthorization = null;
            }

            if (keys != null && remember && Config.SettingsProvider != null)
            {
                Config.SettingsProvider.SetSettingValue(RenewalKeySetting, keys.RenewalKey);
            }

            if (waiting != null)
            {
                waiting.TrySetResult(keys);
            }
        }

        /// <summary>
        /// failedResponse is null when the client has no keys yet; otherwise the session could not
        /// be renewed, so the stored renewal key is no longer good.
        /// </summary>
        private SessionKeys Authorize(ServiceResponse failedResponse, IJalleNiaServiceClient client)
        {
            var settings = Config.SettingsProvider;
            var renewalKey = settings != null ? settings.GetSettingValue(RenewalKeySetting) : null;

            if (failedResponse == null && !string.IsNullOrEmpty(renewalKey))
            {
                var response = client.RenewSession(renewalKey);
                if (response.Success && response.Data != null)
                {
                    if (string.IsNullOrEmpty(response.Data.RenewalKey))
                    {
                        response.Data.RenewalKey = renewalKey;
                    }

                    return response.Data;
                }
            }

            if (!string.IsNullOrEmpty(renewalKey))
            {
                settings.SetSettingValue(RenewalKeySetting, null);
            }

            TaskCompletionSource<SessionKeys> waiting;
            lock (authorizationSync)
            {
                waiting = pendingAuthorization;
                if (waiting == null)
                {
                    waiting = pendingAuthorization = new TaskCompletionSource<SessionKeys>(
                        TaskCreationOptions.RunContinuationsAsynchronously);

                    var intent = new Intent(this.context, typeof(LoginActivity));
                    intent.AddFlags(ActivityFlags.NewTask);
                    this.context.StartActivity(intent);
                }
            }

            return waiting.Task.Result;
        }

        private void OnPushNotifications(IEnumerable<DataItem> pushNotifications)
        {
            var handler = this.PushNotificationsChanged;
            if (handler != null)
            {
                handler(this, new PushNotificationEventArgs(pushNotifications));
            }
        }
    }
}
