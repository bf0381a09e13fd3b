using Java.Interop;
namespace SlidingMenuBinding.Lib.App
{
	public partial class SlidingActivity : global::Android.App.Activity {
		}
}
