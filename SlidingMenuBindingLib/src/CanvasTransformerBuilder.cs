using Java.Interop;
namespace SlidingMenuBinding.Lib
{
	[global::Android.Runtime.Register ("com/slidingmenu/lib/CanvasTransformerBuilder", DoNotGenerateAcw=true)]
	public partial class CanvasTransformerBuilder : global::Java.Lang.Object {
	}
}
