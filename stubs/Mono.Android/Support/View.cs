// Stand-in for Android.Support.V4.View (MenuItemCompat, ViewPager.IOnPageChangeListener).
using Android.Runtime;

namespace Android.Support.V4.View
{
	public static class MenuItemCompat
	{
		public const int ShowAsActionIfRoom = 1;
	}

	public class ViewPager : Android.Views.ViewGroup
	{
		/// <summary>
		/// No members here; the support library's listener declares three page callbacks.
		/// </summary>
		public interface IOnPageChangeListener : IJavaObject
		{
		}
	}
}
