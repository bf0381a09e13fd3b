using Java.Interop;
namespace SlidingMenuBinding.Lib
{
	public partial class SlidingMenu {
		[global::Android.Runtime.RegisterAttribute ("com/slidingmenu/lib/SlidingMenu$SavedState", DoNotGenerateAcw=true)]
		public partial class SavedState : global::Android.Views.View.BaseSavedState {
			}
	}
}
