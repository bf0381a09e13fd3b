using Java.Interop;
namespace SlidingMenuBinding.Lib.App
{
	[global::Android.Runtime.RegisterAttribute ("com.slidingmenu.lib.app.SlidingActivityHelper", DoNotGenerateAcw=true)]
	public partial class SlidingActivityHelper : global::Java.Lang.Object {
		}
}
