using Java.Interop;
namespace SlidingMenuBinding.Lib
{
	[global::Android.Runtime.RegisterAttribute ("com.slidingmenu.lib.SlidingMenu", DoNotGenerateAcw=true)]
	public partial class SlidingMenu : global::Android.Widget.RelativeLayout {
		}
}
