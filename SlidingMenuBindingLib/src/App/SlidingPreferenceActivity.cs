using Java.Interop;
namespace SlidingMenuBinding.Lib.App
{
	[global::Android.Runtime.RegisterAttribute ("com.slidingmenu.lib.app.SlidingPreferenceActivity", DoNotGenerateAcw=true)]
	public partial class SlidingPreferenceActivity : global::Android.Preferences.PreferenceActivity {
		}
}
