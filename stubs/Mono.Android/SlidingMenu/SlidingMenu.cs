// Stand-in for the Java SlidingMenu library (com.slidingmenu.lib): the bodies behind the binding's JNI calls, keyed by class,
// method name and JNI signature, with the menu's real state (behind view, open/closed, offset, sliding enabled).
using System;
using Android.App;
using Android.Runtime;
using Android.Views;

namespace Com.Slidingmenu.Lib
{
	// The Java SlidingMenu: the behind (menu) view next to the activity's content.
	internal sealed class JavaSlidingMenu
	{
		public View Menu { get; internal set; }
		public View SecondaryMenu { get; internal set; }
		public bool IsMenuShowing { get; private set; }
		public bool IsSecondaryMenuShowing { get; private set; }
		public bool SlidingEnabled { get; internal set; } = true;
		public int BehindOffset { get; internal set; }

		public void ShowMenu ()
		{
			// Switches at once; the library's showMenu animates the slide.
			IsMenuShowing = true;
			IsSecondaryMenuShowing = false;
		}

		public void ShowSecondaryMenu ()
		{
			if (SecondaryMenu == null)
				return;
			IsMenuShowing = false;
			IsSecondaryMenuShowing = true;
		}

		public void ShowContent ()
		{
			IsMenuShowing = IsSecondaryMenuShowing = false;
		}

		public void Toggle ()
		{
			if (IsMenuShowing || IsSecondaryMenuShowing)
				ShowContent ();
			else
				ShowMenu ();
		}
	}

	// SlidingActivityHelper: what the sliding activity keeps on the Java side.
	sealed class JavaSlidingActivity
	{
		public JavaObject MenuObject;
		public JavaSlidingMenu Menu;
		public bool SlidingActionBarEnabled = true;
		public bool Attached;
	}

	internal static class JavaLibrary
	{
		const string Bundle = "(Landroid/os/Bundle;)V";

		internal static void Define ()
		{
			JavaClass menu = JNIEnv.DefineClass ("com/slidingmenu/lib/SlidingMenu");
			menu.Methods ["setBehindOffset(I)V"] = (self, a) => { Menu (self).BehindOffset = (int) a [0].Value; return null; };
			menu.Methods ["setSlidingEnabled(Z)V"] = (self, a) => { Menu (self).SlidingEnabled = (bool) a [0].Value; return null; };
			menu.Methods ["showContent()V"] = (self, a) => { Menu (self).ShowContent (); return null; };
			menu.Methods ["showMenu()V"] = (self, a) => { Menu (self).ShowMenu (); return null; };
			menu.Methods ["toggle()V"] = (self, a) => { Menu (self).Toggle (); return null; };

			DefineActivity (JNIEnv.DefineClass ("com/slidingmenu/lib/app/SlidingActivity"), menu);
			DefineActivity (JNIEnv.DefineClass ("com/slidingmenu/lib/app/SlidingFragmentActivity"), menu);
		}

		static JavaSlidingMenu Menu (JavaObject self)
		{
			return (JavaSlidingMenu) self.State;
		}

		static void DefineActivity (JavaClass c, JavaClass menuClass)
		{
			c.Interfaces.Add ("com/slidingmenu/lib/app/SlidingActivityBase");
			c.Methods ["<init>()V"] = (self, a) => { self.State = new JavaSlidingActivity (); return null; };
			// super.onCreate: the platform's own onCreate body has nothing more on this side (FragmentActivity's runs in HostCreated);
			// then the helper makes the SlidingMenu.
			c.Methods ["onCreate" + Bundle] = (self, a) => {
				var state = State (self);
				state.Menu = new JavaSlidingMenu ();
				state.MenuObject = JNIEnv.NewJavaObject (menuClass, state.Menu);
				((Activity) self.Peer).SideMenu = state.Menu;
				return null;
			};
			// Only marks the menu attached; SlidingActivityHelper.onPostCreate throws
			// IllegalStateException when no behind view was set, and attaches the menu to the
			// window or the content depending on SlidingActionBarEnabled.
			c.Methods ["onPostCreate" + Bundle] = (self, a) => { State (self).Attached = true; return null; };
			c.Methods ["getSlidingMenu()Lcom/slidingmenu/lib/SlidingMenu;"] = (self, a) => State (self).MenuObject == null ? IntPtr.Zero : State (self).MenuObject.Handle;
			c.Methods ["setBehindContentView(I)V"] = (self, a) => {
				var activity = (Activity) self.Peer;
				return SetBehind (self, activity.LayoutInflater.Inflate ((int) a [0].Value, null));
			};
			c.Methods ["setBehindContentView(Landroid/view/View;)V"] = (self, a) => SetBehind (self, (View) a [0].Value);
			c.Methods ["setBehindContentView(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V"] = (self, a) => {
				var view = (View) a [0].Value;
				view.LayoutParameters = (ViewGroup.LayoutParams) a [1].Value;
				return SetBehind (self, view);
			};
			c.Methods ["setSlidingActionBarEnabled(Z)V"] = (self, a) => { State (self).SlidingActionBarEnabled = (bool) a [0].Value; return null; };
			c.Methods ["toggle()V"] = (self, a) => { State (self).Menu.Toggle (); return null; };
			c.Methods ["showContent()V"] = (self, a) => { State (self).Menu.ShowContent (); return null; };
			c.Methods ["showMenu()V"] = (self, a) => { State (self).Menu.ShowMenu (); return null; };
			c.Methods ["showSecondaryMenu()V"] = (self, a) => { State (self).Menu.ShowSecondaryMenu (); return null; };
		}

		static JavaSlidingActivity State (JavaObject self)
		{
			return (JavaSlidingActivity) self.State;
		}

		static object SetBehind (JavaObject self, View view)
		{
			State (self).Menu.Menu = view;
			return null;
		}
	}
}
