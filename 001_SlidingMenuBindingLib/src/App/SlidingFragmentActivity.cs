using Java.Interop;
namespace SlidingMenuBinding.Lib.App
{
	[global::Android.Runtime.RegisterAttribute ("com.slidingmenu.lib.app.SlidingFragmentActivity", DoNotGenerateAcw=true)]
	public partial class SlidingFragmentActivity : global::Android.Support.V4.App.FragmentActivity {
		}
}
