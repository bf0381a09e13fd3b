using Java.Interop;
namespace SlidingMenuBinding.Lib
{
	[global::Android.Runtime.Register ("com/slidingmenu/lib/CustomViewBehind", DoNotGenerateAcw=true)]
	public partial class CustomViewBehind : global::Android.Views.ViewGroup {
		}
}
