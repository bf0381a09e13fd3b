/*
 * Lets C# code use the Java class com/slidingmenu/lib/app/SlidingFragmentActivity through JNI, and
 * lets Java call back into C# subclasses that override its methods. Calls from C# look up and
 * cache a Java method ID, then dispatch to Java. Calls from Java arrive at a static n_ method,
 * which finds the managed peer and calls its virtual member. The delegate for that path is built
 * lazily in a Get…Handler method named by the member's Register attribute. All of these paths
 * share the static class handle and the per-method IDs and delegates, each filled on first use.
 */
using System;
using Android.Runtime;
using Android.OS;
using Android.Views;
using Com.Actionbarsherlock.App;

namespace SlidingMenuBinding.Lib.App
{
	[Register ("com/slidingmenu/lib/app/SlidingFragmentActivity", DoNotGenerateAcw=true)]
	public partial class SlidingFragmentActivity : Com.Actionbarsherlock.App.SherlockFragmentActivity, ISlidingActivityBase {
		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer tells the
		/// wrapper whether it now owns javaReference and must release it.
		/// </summary>
		protected SlidingFragmentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Holds the Java class reference; it stays zero until class_ref first runs, and later
		/// reads reuse the stored value.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Passes the field by ref, so FindClass fills java_class_handle once and skips the lookup
		/// on later reads; every GetMethodID call below resolves against this class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/slidingmenu/lib/app/SlidingFragmentActivity", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the class whose own implementation the nonvirtual calls below must reach when the
		/// instance is a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each wrapper compares this with GetType(); equality means the object is exactly this
		/// class, so an ordinary virtual Java call is enough.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SlidingFragmentActivity); }
		}

		/// <summary>
		/// Caches the JNI method ID of the no-argument Java constructor, looked up only when the
		/// exact class is built from C#.
		/// </summary>
		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public SlidingFragmentActivity ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already exists when Java created the object and a managed peer is being
			// attached, so a second Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			// A C# subclass needs an instance of its own Java counterpart type, or Java overrides
			// would never route back to its managed code; building the base Java class would lose
			// them.
			if (GetType () != typeof (SlidingFragmentActivity)) {
				SetHandle (JNIEnv.CreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				return;
			}

			// Only for the exact class: look up <init> once and construct it; TransferLocalRef
			// gives the new local reference to the wrapper to manage.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.NewObject (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Stored in a static field so the callback delegate is built once and stays referenced
		/// while native code may call it.
		/// </summary>
		static Delegate cb_getSlidingMenu;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on SlidingMenu names this method, and the runtime asks it for the
		/// callback when a managed subclass overrides getSlidingMenu.
		/// </summary>
		static Delegate GetGetSlidingMenuHandler ()
		{
			if (cb_getSlidingMenu == null)
				cb_getSlidingMenu = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSlidingMenu);
			return cb_getSlidingMenu;
		}

		/// <summary>
		/// Entry point for a call from Java: DoNotTransfer is used because the caller still owns
		/// native__this. The returned value is turned into a fresh local reference that Java can
		/// hold.
		/// </summary>
		static IntPtr n_GetSlidingMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity __this = global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SlidingMenu);
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the method ID for getSlidingMenu()Lcom/slidingmenu/lib/SlidingMenu;.
		/// </summary>
		static IntPtr id_getSlidingMenu;
		public virtual unsafe global::SlidingMenuBinding.Lib.SlidingMenu SlidingMenu {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingFragmentActivity']/method[@name='getSlidingMenu' and count(parameter)=0]"
			[Register ("getSlidingMenu", "()Lcom/slidingmenu/lib/SlidingMenu;", "GetGetSlidingMenuHandler")]
			get {
				// The lookup runs only while the cached ID is zero, so later reads skip the JNI
				// class search.
				if (id_getSlidingMenu == IntPtr.Zero)
					id_getSlidingMenu = JNIEnv.GetMethodID (class_ref, "getSlidingMenu", "()Lcom/slidingmenu/lib/SlidingMenu;");
				// A subclass that overrides this property and reads base.SlidingMenu lands in the
				// else branch. A nonvirtual call on ThresholdClass runs this class's Java method
				// instead of re-dispatching to the override, which would call back into managed
				// code without end. TransferLocalRef lets the returned wrapper own the local
				// reference from the call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.SlidingMenu> (JNIEnv.CallObjectMethod (Handle, id_getSlidingMenu), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.SlidingMenu> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_getSlidingMenu), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached callback delegate for onCreate(Bundle), built on first request and then reused.
		/// </summary>
		static Delegate cb_onCreate_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime resolves this handler by the name given in OnCreate's Register attribute.
		/// </summary>
		static Delegate GetOnCreate_Landroid_os_Bundle_Handler ()
		{
			if (cb_onCreate_Landroid_os_Bundle_ == null)
				cb_onCreate_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCreate_Landroid_os_Bundle_);
			return cb_onCreate_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Java calls this when it runs onCreate on an object that has a managed peer. Both
		/// references stay owned by the JNI call frame, so they are wrapped with DoNotTransfer.
		/// Calling the virtual OnCreate reaches any C# override.
		/// </summary>
		static void n_OnCreate_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity __this = global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCreate (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onCreate with signature (Landroid/os/Bundle;)V.
		/// </summary>
		static IntPtr id_onCreate_Landroid_os_Bundle_;
		[Register ("onCreate", "(Landroid/os/Bundle;)V", "GetOnCreate_Landroid_os_Bundle_Handler")]
		public virtual unsafe void OnCreate (global::Android.OS.Bundle p0)
		{
			// p0 is passed to Java as a JValue holding its object reference.
			if (id_onCreate_Landroid_os_Bundle_ == IntPtr.Zero)
				id_onCreate_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "onCreate", "(Landroid/os/Bundle;)V");
			// The same exact-type test as the SlidingMenu getter: virtual dispatch for this class,
			// nonvirtual through ThresholdClass when an override calls base.OnCreate, so the call
			// does not loop.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onCreate_Landroid_os_Bundle_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_onCreate_Landroid_os_Bundle_, new JValue (p0));
		}

		/// <summary>
		/// Cached callback delegate for onPostCreate(Bundle).
		/// </summary>
		static Delegate cb_onPostCreate_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Found by the runtime through the name in OnPostCreate's Register attribute.
		/// </summary>
		static Delegate GetOnPostCreate_Landroid_os_Bundle_Handler ()
		{
			if (cb_onPostCreate_Landroid_os_Bundle_ == null)
				cb_onPostCreate_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPostCreate_Landroid_os_Bundle_);
			return cb_onPostCreate_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Same path as n_OnCreate_Landroid_os_Bundle_: look up the peer, wrap the Bundle without
		/// taking ownership, and call the virtual method.
		/// </summary>
		static void n_OnPostCreate_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity __this = global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnPostCreate (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onPostCreate(Bundle).
		/// </summary>
		static IntPtr id_onPostCreate_Landroid_os_Bundle_;
		[Register ("onPostCreate", "(Landroid/os/Bundle;)V", "GetOnPostCreate_Landroid_os_Bundle_Handler")]
		public virtual unsafe void OnPostCreate (global::Android.OS.Bundle p0)
		{
			// Looked up once and then reused for all instances, since method IDs belong to the
			// class and not to any one object.
			if (id_onPostCreate_Landroid_os_Bundle_ == IntPtr.Zero)
				id_onPostCreate_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "onPostCreate", "(Landroid/os/Bundle;)V");
			// Chooses between virtual and nonvirtual dispatch as the other wrappers do.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onPostCreate_Landroid_os_Bundle_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_onPostCreate_Landroid_os_Bundle_, new JValue (p0));
		}

		/// <summary>
		/// The three setBehindContentView overloads differ only in their JNI signature, so each
		/// keeps its own delegate and method ID.
		/// </summary>
		static Delegate cb_setBehindContentView_Landroid_view_View_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the single-View overload.
		/// </summary>
		static Delegate GetSetBehindContentView_Landroid_view_View_Handler ()
		{
			if (cb_setBehindContentView_Landroid_view_View_ == null)
				cb_setBehindContentView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBehindContentView_Landroid_view_View_);
			return cb_setBehindContentView_Landroid_view_View_;
		}

		/// <summary>
		/// Wraps the incoming View with DoNotTransfer and calls the virtual one-argument overload.
		/// </summary>
		static void n_SetBehindContentView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity __this = global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the (Landroid/view/View;)V signature only; it cannot stand in for the
		/// other overloads.
		/// </summary>
		static IntPtr id_setBehindContentView_Landroid_view_View_;
		[Register ("setBehindContentView", "(Landroid/view/View;)V", "GetSetBehindContentView_Landroid_view_View_Handler")]
		public virtual unsafe void SetBehindContentView (global::Android.Views.View p0)
		{
			// The signature string passed here picks the overload; a wrong one would make
			// GetMethodID fail to match.
			if (id_setBehindContentView_Landroid_view_View_ == IntPtr.Zero)
				id_setBehindContentView_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(Landroid/view/View;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setBehindContentView_Landroid_view_View_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setBehindContentView_Landroid_view_View_, new JValue (p0));
		}

		/// <summary>
		/// Delegate for the overload that takes a View plus ViewGroup$LayoutParams.
		/// </summary>
		static Delegate cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
#pragma warning disable 0169
		static Delegate GetSetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_Handler ()
		{
			// Cast to Action<IntPtr, IntPtr, IntPtr, IntPtr>: JNI env, this, and the two object
			// arguments.
			if (cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ == null)
				cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_);
			return cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
		}

		/// <summary>
		/// Each of the two arguments is wrapped separately, both without taking ownership, before
		/// the two-argument overload is called.
		/// </summary>
		static void n_SetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity __this = global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.ViewGroup.LayoutParams p1 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup.LayoutParams> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for (Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V; the $ marks a
		/// nested Java class in JNI names.
		/// </summary>
		static IntPtr id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
		[Register ("setBehindContentView", "(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V", "GetSetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_Handler")]
		public virtual unsafe void SetBehindContentView (global::Android.Views.View p0, global::Android.Views.ViewGroup.LayoutParams p1)
		{
			// Arguments are passed in the order the Java signature lists them: View first, then
			// LayoutParams.
			if (id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ == IntPtr.Zero)
				id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate for the int overload, signature (I)V.
		/// </summary>
		static Delegate cb_setBehindContentView_I;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type uses int for the last parameter, because a Java int reaches this
		/// callback directly.
		/// </summary>
		static Delegate GetSetBehindContentView_IHandler ()
		{
			if (cb_setBehindContentView_I == null)
				cb_setBehindContentView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBehindContentView_I);
			return cb_setBehindContentView_I;
		}

		/// <summary>
		/// A primitive needs no peer lookup, so only the instance is resolved before the call.
		/// </summary>
		static void n_SetBehindContentView_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity __this = global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setBehindContentView(int).
		/// </summary>
		static IntPtr id_setBehindContentView_I;
		[Register ("setBehindContentView", "(I)V", "GetSetBehindContentView_IHandler")]
		public virtual unsafe void SetBehindContentView (int p0)
		{
			// JValue wraps the int by value, so no reference ownership is involved.
			if (id_setBehindContentView_I == IntPtr.Zero)
				id_setBehindContentView_I = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setBehindContentView_I, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setBehindContentView_I, new JValue (p0));
		}

		/// <summary>
		/// Delegate for setSlidingActionBarEnabled, signature (Z)V; Z is the JNI code for boolean.
		/// </summary>
		static Delegate cb_setSlidingActionBarEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetSlidingActionBarEnabled_ZHandler ()
		{
			// The Java boolean reaches the callback as a C# bool parameter.
			if (cb_setSlidingActionBarEnabled_Z == null)
				cb_setSlidingActionBarEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSlidingActionBarEnabled_Z);
			return cb_setSlidingActionBarEnabled_Z;
		}

		/// <summary>
		/// Resolves the peer and forwards the flag unchanged to the virtual method.
		/// </summary>
		static void n_SetSlidingActionBarEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity __this = global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSlidingActionBarEnabled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setSlidingActionBarEnabled(boolean).
		/// </summary>
		static IntPtr id_setSlidingActionBarEnabled_Z;
		[Register ("setSlidingActionBarEnabled", "(Z)V", "GetSetSlidingActionBarEnabled_ZHandler")]
		public virtual unsafe void SetSlidingActionBarEnabled (bool p0)
		{
			// Both branches below pass p0 as a JValue; only the dispatch mode differs.
			if (id_setSlidingActionBarEnabled_Z == IntPtr.Zero)
				id_setSlidingActionBarEnabled_Z = JNIEnv.GetMethodID (class_ref, "setSlidingActionBarEnabled", "(Z)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setSlidingActionBarEnabled_Z, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setSlidingActionBarEnabled_Z, new JValue (p0));
		}

		/// <summary>
		/// Delegate for the argument-free showContent()V callback.
		/// </summary>
		static Delegate cb_showContent;
#pragma warning disable 0169
		static Delegate GetShowContentHandler ()
		{
			// Action<IntPtr, IntPtr> carries only the JNI environment and the instance pointer.
			if (cb_showContent == null)
				cb_showContent = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowContent);
			return cb_showContent;
		}

		/// <summary>
		/// Resolves the peer and calls the virtual ShowContent, so a C# override runs when Java
		/// invokes showContent.
		/// </summary>
		static void n_ShowContent (IntPtr jnienv, IntPtr native__this)
		{
			global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity __this = global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowContent ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for showContent.
		/// </summary>
		static IntPtr id_showContent;
		[Register ("showContent", "()V", "GetShowContentHandler")]
		public virtual unsafe void ShowContent ()
		{
			if (id_showContent == IntPtr.Zero)
				id_showContent = JNIEnv.GetMethodID (class_ref, "showContent", "()V");
			// With no arguments, only the handle and method ID are passed to Java.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_showContent);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_showContent);
		}

		/// <summary>
		/// Delegate for showMenu()V, built on first request.
		/// </summary>
		static Delegate cb_showMenu;
#pragma warning disable 0169
		static Delegate GetShowMenuHandler ()
		{
			if (cb_showMenu == null)
				cb_showMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowMenu);
			return cb_showMenu;
		}

		/// <summary>
		/// Forwards a Java showMenu call to the managed virtual method.
		/// </summary>
		static void n_ShowMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity __this = global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowMenu ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for showMenu.
		/// </summary>
		static IntPtr id_showMenu;
		[Register ("showMenu", "()V", "GetShowMenuHandler")]
		public virtual unsafe void ShowMenu ()
		{
			if (id_showMenu == IntPtr.Zero)
				id_showMenu = JNIEnv.GetMethodID (class_ref, "showMenu", "()V");
			// The nonvirtual branch keeps base.ShowMenu() in an override from re-entering that
			// override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_showMenu);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_showMenu);
		}

		/// <summary>
		/// Delegate for showSecondaryMenu()V.
		/// </summary>
		static Delegate cb_showSecondaryMenu;
#pragma warning disable 0169
		static Delegate GetShowSecondaryMenuHandler ()
		{
			if (cb_showSecondaryMenu == null)
				cb_showSecondaryMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowSecondaryMenu);
			return cb_showSecondaryMenu;
		}

		/// <summary>
		/// Forwards a Java showSecondaryMenu call to the managed virtual method.
		/// </summary>
		static void n_ShowSecondaryMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity __this = global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowSecondaryMenu ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for showSecondaryMenu.
		/// </summary>
		static IntPtr id_showSecondaryMenu;
		[Register ("showSecondaryMenu", "()V", "GetShowSecondaryMenuHandler")]
		public virtual unsafe void ShowSecondaryMenu ()
		{
			if (id_showSecondaryMenu == IntPtr.Zero)
				id_showSecondaryMenu = JNIEnv.GetMethodID (class_ref, "showSecondaryMenu", "()V");
			// Follows the same exact-type dispatch as the other wrappers.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_showSecondaryMenu);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_showSecondaryMenu);
		}

		/// <summary>
		/// Delegate for toggle()V.
		/// </summary>
		static Delegate cb_toggle;
#pragma warning disable 0169
		static Delegate GetToggleHandler ()
		{
			if (cb_toggle == null)
				cb_toggle = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Toggle);
			return cb_toggle;
		}

		/// <summary>
		/// Forwards a Java toggle call to the managed virtual Toggle.
		/// </summary>
		static void n_Toggle (IntPtr jnienv, IntPtr native__this)
		{
			global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity __this = global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.App.SlidingFragmentActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.Toggle ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for toggle.
		/// </summary>
		static IntPtr id_toggle;
		[Register ("toggle", "()V", "GetToggleHandler")]
		public virtual unsafe void Toggle ()
		{
			if (id_toggle == IntPtr.Zero)
				id_toggle = JNIEnv.GetMethodID (class_ref, "toggle", "()V");
			// Virtual call for the exact class; nonvirtual through ThresholdClass for subclasses,
			// so an override that calls base.Toggle() reaches the Java implementation.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_toggle);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_toggle);
		}

	}
}
