/*
 * Lets the runtime turn a Java class name from two Java packages into a .NET type.
 * RegisterPackages hands TypeManager each package prefix together with a lookup function. When a
 * lookup runs, it builds that package's table of "java/name:Managed.Name" entries, if not already
 * built, and then resolves the match to a System.Type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Interop {
	class __TypeRegistrations {

		static string[] package_com_slidingmenu_lib_mappings;
		static string[] package_com_slidingmenu_lib_app_mappings;
		public static void RegisterPackages ()
		{
			// The two arrays are paired by position: the first package prefix uses the first
			// converter, and the second uses the second.
			TypeManager.RegisterPackages (
					new[]{ "com/slidingmenu/lib", "com/slidingmenu/lib/app" },
					new Converter<string, System.Type>[] { lookup_com_slidingmenu_lib_package, lookup_com_slidingmenu_lib_app_package }
			);

		}

		#pragma warning disable 0169
		/// <summary>
		/// Returns null when no entry matches the Java name, and also when Type.GetType cannot load
		/// the managed type that the entry names.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string type = TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null)
				return null;
			return Type.GetType (type);
		}

		static Type lookup_com_slidingmenu_lib_package (string klass)
		{
			// The table is built on the first lookup for this package and is reused for every
			// later one.
			if (package_com_slidingmenu_lib_mappings == null) {
				package_com_slidingmenu_lib_mappings = new string[] {
					"com/slidingmenu/lib/CanvasTransformerBuilder:SlidingMenuBinding.Lib.CanvasTransformerBuilder",
					"com/slidingmenu/lib/CustomViewAbove:SlidingMenuBinding.Lib.CustomViewAbove",
					"com/slidingmenu/lib/CustomViewAbove$SimpleOnPageChangeListener:SlidingMenuBinding.Lib.CustomViewAbove/SimpleOnPageChangeListener",
					"com/slidingmenu/lib/CustomViewBehind:SlidingMenuBinding.Lib.CustomViewBehind",
					"com/slidingmenu/lib/SlidingMenu:SlidingMenuBinding.Lib.SlidingMenu",
					"com/slidingmenu/lib/SlidingMenu$SavedState:SlidingMenuBinding.Lib.SlidingMenu/SavedState",
				};
			}
			return Lookup (package_com_slidingmenu_lib_mappings, klass);
		}

		static Type lookup_com_slidingmenu_lib_app_package (string klass)
		{
			if (package_com_slidingmenu_lib_app_mappings == null) {
				package_com_slidingmenu_lib_app_mappings = new string[] {
					"com/slidingmenu/lib/app/SlidingActivity:SlidingMenuBinding.Lib.App.SlidingActivity",
					"com/slidingmenu/lib/app/SlidingActivityHelper:SlidingMenuBinding.Lib.App.SlidingActivityHelper",
					"com/slidingmenu/lib/app/SlidingFragmentActivity:SlidingMenuBinding.Lib.App.SlidingFragmentActivity",
					"com/slidingmenu/lib/app/SlidingListActivity:SlidingMenuBinding.Lib.App.SlidingListActivity",
					"com/slidingmenu/lib/app/SlidingPreferenceActivity:SlidingMenuBinding.Lib.App.SlidingPreferenceActivity",
				};
			}
			// Resolves classes in the app subpackage against its own table, separate from the
			// parent package's table.
			return Lookup (package_com_slidingmenu_lib_app_mappings, klass);
		}
	}
}
