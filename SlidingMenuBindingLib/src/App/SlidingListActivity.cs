using Java.Interop;
namespace SlidingMenuBinding.Lib.App
{
	[global::Android.Runtime.RegisterAttribute ("com.slidingmenu.lib.app.SlidingListActivity", DoNotGenerateAcw=true)]
	public partial class SlidingListActivity : global::Android.App.ListActivity {
		}
}
