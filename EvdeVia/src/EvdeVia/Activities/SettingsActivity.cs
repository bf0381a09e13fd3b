using Android.App;
using Android.OS;
using Android.Widget;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Activities
{
    /// <summary>
    /// Settings kept with Config.SettingsProvider; a change is stored at once.
    /// </summary>
    [Activity(Label = "Settings")]
    public class SettingsActivity : BaseSlidingMenuActivity
    {
        public override void OnCreate(Bundle bundle)
        {
            SelectedMenuId = MenuId.Settings;
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SettingsLayout);

            // Posts show signatures when the stored value is "true", in any case.
            var showSignatures = FindViewById<CompoundButton>(Resource.Id.toggleButtonSignatures);
            showSignatures.Checked = "true".Equals(Config.SettingsProvider.GetSettingValue(Config.ShowSignature),
                System.StringComparison.OrdinalIgnoreCase);
            showSignatures.CheckedChange += (sender, args) =>
                Config.SettingsProvider.SetSettingValue(Config.ShowSignature, args.IsChecked.ToString());
        }
    }
}
