using Java.Interop;
namespace SlidingMenuBinding.Lib
{
	[global::Android.Runtime.Register ("com/slidingmenu/lib/CustomViewAbove", DoNotGenerateAcw=true)]
	public partial class CustomViewAbove : global::Android.Views.ViewGroup {
		}
}
