using System;
using System.Threading;

using Android.App;
using Android.Runtime;

using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

using EvdeVia.ServiceContract.Impl;
using EvdeVia.Utils;

namespace EvdeVia
{
    /// <summary>
    /// Sets up the service client factory and the settings before any screen runs, and keeps the
    /// signed-in member.
    /// </summary>
    [Application]
    public class NorrimexApplication : Application
    {
        private readonly object currentUserSync = new object();
        private Lazy<Member> currentUser;

        public NorrimexApplication(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            Config.SettingsProvider = new PreferencesSettingsProvider(this);
            JalleNiaServiceClient.Factory = new JalleNiaServiceClientFactory(this);
        }

        /// <summary>
        /// Loaded once on first read, which may wait for the login screen, so read it off the UI
        /// thread until it is loaded. Threads reading at the same time share one load; a failed
        /// load is not kept, so a later read tries again.
        /// </summary>
        public Member CurrentUser
        {
            get
            {
                Lazy<Member> load;
                lock (this.currentUserSync)
                {
                    if (this.currentUser == null)
                    {
                        this.currentUser = new Lazy<Member>(
                            () => JalleNiaServiceClient.Factory.Create().GetMember(),
                            LazyThreadSafetyMode.ExecutionAndPublication);
                    }

                    load = this.currentUser;
                }

                try
                {
                    return load.Value;
                }
                catch
                {
                    lock (this.currentUserSync)
                    {
                        if (this.currentUser == load)
                        {
                            this.currentUser = null;
                        }
                    }

                    throw;
                }
            }
        }

        public static string GetVersionName()
        {
            return Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, 0).VersionName;
        }
    }
}
