using Android.App;
using Android.OS;

using EvdeVia.Fragments;

namespace EvdeVia.Activities
{
    /// <summary>
    /// Hosts NotificationFragment, which opens topics and posts in the same content container.
    /// </summary>
    [Activity(Label = "Notifications")]
    public class NotificationsActivity : BaseSlidingMenuActivity
    {
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.NotificationView);

            SupportFragmentManager.BeginTransaction()
                .Replace(Android.Resource.Id.Content, new NotificationFragment())
                .Commit();
        }
    }
}
