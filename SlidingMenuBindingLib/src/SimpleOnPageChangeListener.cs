using System;
using Java.Interop;
namespace SlidingMenuBinding.Lib
{
	public partial class CustomViewAbove {
		[global::Android.Runtime.Register ("com/slidingmenu/lib/CustomViewAbove$SimpleOnPageChangeListener", DoNotGenerateAcw=true)]
		public partial class SimpleOnPageChangeListener : global::Java.Lang.Object, global::Android.Support.V4.View.ViewPager.IOnPageChangeListener {
		}
	}
}
