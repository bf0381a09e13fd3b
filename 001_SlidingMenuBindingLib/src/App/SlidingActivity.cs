using Java.Interop;
namespace SlidingMenuBinding.Lib.App
{
	[global::Android.Runtime.RegisterAttribute ("com.slidingmenu.lib.app.SlidingActivity", DoNotGenerateAcw=true)]
	public partial class SlidingActivity : global::Android.App.Activity {
		}
}
