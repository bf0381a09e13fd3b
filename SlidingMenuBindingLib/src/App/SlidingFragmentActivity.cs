using Java.Interop;
namespace SlidingMenuBinding.Lib.App
{
	public partial class SlidingFragmentActivity : global::Com.Actionbarsherlock.App.SherlockFragmentActivity {
		}
}
