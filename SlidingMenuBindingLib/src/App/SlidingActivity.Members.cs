/*
 * Lets managed code drive a Java sliding-menu activity through JNI, and lets Java calls reach
 * managed overrides of the same methods. Each Java method follows the same steps. A cached method
 * ID is looked up on first use. A cached delegate is returned by a connector that the Register
 * attribute names. A static n_ callback turns raw JNI handles into managed wrappers. A public
 * virtual wrapper calls into Java, virtually when the runtime type is exactly SlidingActivity and
 * nonvirtually otherwise. All lookups share class_ref, which resolves the Java class once and
 * keeps its handle in java_class_handle.
 */
using System;
using Android.Runtime;

namespace SlidingMenuBinding.Lib.App
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']"
	[global::Android.Runtime.Register ("com/slidingmenu/lib/app/SlidingActivity", DoNotGenerateAcw=true)]
	public partial class SlidingActivity : global::Android.App.Activity, global::SlidingMenuBinding.Lib.App.ISlidingActivityBase {
		/// <summary>
		/// Starts as zero and is filled through the ref argument of JNIEnv.FindClass on the first
		/// class_ref read. `new` hides the inherited field of the same name, so this class keeps
		/// its own cached class.
		/// </summary>
		internal new static IntPtr java_class_handle;

		/// <summary>
		/// Method ID for the Java no-argument constructor. It is looked up lazily and used only
		/// when the object being built is exactly SlidingActivity.
		/// </summary>
		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']/constructor[@name='SlidingActivity' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public SlidingActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given IntPtr.Zero, so Handle is normally still zero here.
			// If it is already set, a Java object is already bound to this wrapper, and creating
			// another would leave two Java peers for one managed object.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object must be an instance of the subclass's own
			// Java type, so that overridden methods can be dispatched back to managed code.
			// CreateInstance builds it from the runtime type. TransferLocalRef hands the returned
			// local reference to SetHandle to manage.
			if (GetType () != typeof (SlidingActivity)) {
				SetHandle (
						JNIEnv.CreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				return;
			}

			// Exact type: the constructor ID is cached after the first lookup, and later
			// constructions reuse it before calling NewObject.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.NewObject (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Every method-ID lookup and every nonvirtual call goes through this. FindClass only
		/// searches by name while java_class_handle is still zero, and reuses the stored handle
		/// after that.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/slidingmenu/lib/app/SlidingActivity", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, this sets the boundary each wrapper tests. Calls made on an
		/// object of exactly this type go through normal virtual dispatch. Calls made on a subclass
		/// are pinned to this Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SlidingActivity); }
		}

		/// <summary>
		/// Cached so that the same delegate instance is returned every time the runtime asks the
		/// connector for it. id_getSlidingMenu caches the Java getter's method ID in the same lazy
		/// way.
		/// </summary>
		static Delegate cb_getSlidingMenu;
		static IntPtr id_getSlidingMenu;
#pragma warning disable 0169
		/// <summary>
		/// This connector is referenced only by name, through the string in the Register attribute
		/// on the SlidingMenu getter. That is why warning 0169 is disabled around it. Renaming it
		/// without updating that string would break the link.
		/// </summary>
		static Delegate GetGetSlidingMenuHandler ()
		{
			if (cb_getSlidingMenu == null)
				cb_getSlidingMenu = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSlidingMenu);
			return cb_getSlidingMenu;
		}

		/// <summary>
		/// Entry point for Java calling getSlidingMenu. It looks up the managed peer without taking
		/// ownership of the incoming reference. It then reads the virtual property, so a managed
		/// override is honoured, and converts the result to a local JNI handle for Java to receive.
		/// </summary>
		static IntPtr n_GetSlidingMenu (IntPtr jnienv, IntPtr native__this)
		{
			SlidingActivity __this = global::Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SlidingMenu);
		}
#pragma warning restore 0169

		public virtual unsafe global::SlidingMenuBinding.Lib.SlidingMenu SlidingMenu {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']/method[@name='getSlidingMenu' and count(parameter)=0]"
			[Register ("getSlidingMenu", "()Lcom/slidingmenu/lib/SlidingMenu;", "GetGetSlidingMenuHandler")]
			get {
				// The method ID is resolved once and then shared by every instance.
				if (id_getSlidingMenu == IntPtr.Zero)
					id_getSlidingMenu = JNIEnv.GetMethodID (class_ref, "getSlidingMenu", "()Lcom/slidingmenu/lib/SlidingMenu;");
				// Exact type gives a plain virtual call. For a subclass, the nonvirtual call runs
				// the Java implementation of this class directly. A virtual call there could reach
				// a Java override that routes straight back into the managed override calling
				// base, recursing without end. TransferLocalRef lets the wrapper own the returned
				// local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.SlidingMenu> (JNIEnv.CallObjectMethod  (Handle, id_getSlidingMenu), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.SlidingMenu> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getSlidingMenu), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate and method ID for the one-argument onCreate. They are kept separate from every
		/// other method's cache.
		/// </summary>
		static Delegate cb_onCreate_Landroid_os_Bundle_;
		static IntPtr id_onCreate_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on OnCreate. It builds the delegate once and
		/// returns the cached one after that.
		/// </summary>
		static Delegate GetOnCreate_Landroid_os_Bundle_Handler ()
		{
			if (cb_onCreate_Landroid_os_Bundle_ == null)
				cb_onCreate_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCreate_Landroid_os_Bundle_);
			return cb_onCreate_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Called from Java's onCreate. Both the activity and the bundle are wrapped with
		/// DoNotTransfer, because the JNI references belong to the caller for the length of this
		/// call. The virtual OnCreate then runs any managed override.
		/// </summary>
		static void n_OnCreate_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SlidingActivity __this = global::Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCreate (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']/method[@name='onCreate' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("onCreate", "(Landroid/os/Bundle;)V", "GetOnCreate_Landroid_os_Bundle_Handler")]
		public virtual unsafe void OnCreate (global::Android.OS.Bundle p0)
		{
			// Worked case: a subclass MyActivity overrides OnCreate and calls base.OnCreate.
			// GetType() is MyActivity, not ThresholdType, so CallNonvirtualVoidMethod runs the
			// Java SlidingActivity.onCreate body rather than dispatching back into
			// MyActivity.OnCreate.
			if (id_onCreate_Landroid_os_Bundle_ == IntPtr.Zero)
				id_onCreate_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "onCreate", "(Landroid/os/Bundle;)V");
			// The bundle is passed as a single JValue in a new array built on each call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onCreate_Landroid_os_Bundle_, new JValue[] { new JValue (p0) });
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_onCreate_Landroid_os_Bundle_, new JValue[] { new JValue (p0) });
		}

		/// <summary>
		/// Cache pair for onPostCreate. It follows the same lazy pattern as onCreate, with its own
		/// delegate and ID.
		/// </summary>
		static Delegate cb_onPostCreate_Landroid_os_Bundle_;
		static IntPtr id_onPostCreate_Landroid_os_Bundle_;
#pragma warning disable 0169
		static Delegate GetOnPostCreate_Landroid_os_Bundle_Handler ()
		{
			if (cb_onPostCreate_Landroid_os_Bundle_ == null)
				cb_onPostCreate_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPostCreate_Landroid_os_Bundle_);
			return cb_onPostCreate_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Java-to-managed path for onPostCreate. The incoming references are borrowed, not owned.
		/// </summary>
		static void n_OnPostCreate_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SlidingActivity __this = global::Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnPostCreate (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']/method[@name='onPostCreate' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("onPostCreate", "(Landroid/os/Bundle;)V", "GetOnPostCreate_Landroid_os_Bundle_Handler")]
		public virtual unsafe void OnPostCreate (global::Android.OS.Bundle p0)
		{
			// Same split as OnCreate: virtual dispatch for the exact type, nonvirtual into this
			// Java class for subclasses.
			if (id_onPostCreate_Landroid_os_Bundle_ == IntPtr.Zero)
				id_onPostCreate_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "onPostCreate", "(Landroid/os/Bundle;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onPostCreate_Landroid_os_Bundle_, new JValue[] { new JValue (p0) });
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_onPostCreate_Landroid_os_Bundle_, new JValue[] { new JValue (p0) });
		}

		/// <summary>
		/// The first of three setBehindContentView overloads. Each overload has its own delegate
		/// and method ID, because the Java overloads differ only by JNI signature. Here the
		/// signature takes a single View.
		/// </summary>
		static Delegate cb_setBehindContentView_Landroid_view_View_;
		static IntPtr id_setBehindContentView_Landroid_view_View_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the View-only overload. Its name must match the third argument of that
		/// overload's Register attribute.
		/// </summary>
		static Delegate GetSetBehindContentView_Landroid_view_View_Handler ()
		{
			if (cb_setBehindContentView_Landroid_view_View_ == null)
				cb_setBehindContentView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBehindContentView_Landroid_view_View_);
			return cb_setBehindContentView_Landroid_view_View_;
		}

		/// <summary>
		/// Wraps the incoming View without taking ownership and calls the matching managed
		/// overload, so overload resolution picks the View version.
		/// </summary>
		static void n_SetBehindContentView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SlidingActivity __this = global::Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']/method[@name='setBehindContentView' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("setBehindContentView", "(Landroid/view/View;)V", "GetSetBehindContentView_Landroid_view_View_Handler")]
		public virtual unsafe void SetBehindContentView (global::Android.Views.View p0)
		{
			// The signature string chooses which Java overload the ID refers to. Passing the wrong
			// one would bind a different overload or fail the lookup.
			if (id_setBehindContentView_Landroid_view_View_ == IntPtr.Zero)
				id_setBehindContentView_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(Landroid/view/View;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setBehindContentView_Landroid_view_View_, new JValue[] { new JValue (p0) });
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setBehindContentView_Landroid_view_View_, new JValue[] { new JValue (p0) });
		}

		/// <summary>
		/// Cache pair for the overload that takes a View plus layout parameters.
		/// </summary>
		static Delegate cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
		static IntPtr id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type takes four pointers: the JNI environment, the activity, the view and
		/// the layout parameters.
		/// </summary>
		static Delegate GetSetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_Handler ()
		{
			if (cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ == null)
				cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_);
			return cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
		}

		/// <summary>
		/// Each of the three object handles is wrapped separately and borrowed, not owned.
		/// </summary>
		static void n_SetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SlidingActivity __this = global::Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.ViewGroup.LayoutParams p1 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup.LayoutParams> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']/method[@name='setBehindContentView' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='android.view.ViewGroup.LayoutParams']]"
		[Register ("setBehindContentView", "(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V", "GetSetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_Handler")]
		public virtual unsafe void SetBehindContentView (global::Android.Views.View p0, global::Android.Views.ViewGroup.LayoutParams p1)
		{
			// In JNI signatures the nested class is written ViewGroup$LayoutParams, not with a
			// dot.
			if (id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ == IntPtr.Zero)
				id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V");
			// The two arguments go into the JValue array in the same order as the Java parameters.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_, new JValue[] { new JValue (p0), new JValue (p1) });
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_, new JValue[] { new JValue (p0), new JValue (p1) });
		}


		/// <summary>
		/// Cache pair for the overload that takes an int, which is typically a layout resource
		/// identifier.
		/// </summary>
		static Delegate cb_setBehindContentView_I;
		static IntPtr id_setBehindContentView_I;
#pragma warning disable 0169
		/// <summary>
		/// The delegate takes an int directly, because a primitive crosses JNI without a wrapper
		/// object.
		/// </summary>
		static Delegate GetSetBehindContentView_IHandler ()
		{
			if (cb_setBehindContentView_I == null)
				cb_setBehindContentView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBehindContentView_I);
			return cb_setBehindContentView_I;
		}

		/// <summary>
		/// No GetObject call is needed for p0, since it arrives as a plain int.
		/// </summary>
		static void n_SetBehindContentView_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			SlidingActivity __this = global::Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']/method[@name='setBehindContentView' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBehindContentView", "(I)V", "GetSetBehindContentView_IHandler")]
		public virtual unsafe void SetBehindContentView (int p0)
		{
			// The JNI signature (I)V sets this lookup apart from the two object-taking overloads
			// that share the Java name.
			if (id_setBehindContentView_I == IntPtr.Zero)
				id_setBehindContentView_I = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setBehindContentView_I, new JValue[] { new JValue (p0) });
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setBehindContentView_I, new JValue[] { new JValue (p0) });
		}

		/// <summary>
		/// Cache pair for setSlidingActionBarEnabled, which takes a Java boolean (JNI type Z).
		/// </summary>
		static Delegate cb_setSlidingActionBarEnabled_Z;
		static IntPtr id_setSlidingActionBarEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetSlidingActionBarEnabled_ZHandler ()
		{
			if (cb_setSlidingActionBarEnabled_Z == null)
				cb_setSlidingActionBarEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSlidingActionBarEnabled_Z);
			return cb_setSlidingActionBarEnabled_Z;
		}

		/// <summary>
		/// The bool arrives already converted and is passed straight to the virtual managed method.
		/// </summary>
		static void n_SetSlidingActionBarEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			SlidingActivity __this = global::Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSlidingActionBarEnabled (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']/method[@name='setSlidingActionBarEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setSlidingActionBarEnabled", "(Z)V", "GetSetSlidingActionBarEnabled_ZHandler")]
		public virtual unsafe void SetSlidingActionBarEnabled (bool p0)
		{
			// Same threshold test. The bool is boxed into a JValue for the call.
			if (id_setSlidingActionBarEnabled_Z == IntPtr.Zero)
				id_setSlidingActionBarEnabled_Z = JNIEnv.GetMethodID (class_ref, "setSlidingActionBarEnabled", "(Z)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setSlidingActionBarEnabled_Z, new JValue[] { new JValue (p0) });
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setSlidingActionBarEnabled_Z, new JValue[] { new JValue (p0) });
		}

		/// <summary>
		/// Cache pair for showContent, the first of four no-argument void methods that follow an
		/// identical pattern.
		/// </summary>
		static Delegate cb_showContent;
		static IntPtr id_showContent;
#pragma warning disable 0169
		/// <summary>
		/// The delegate takes only the JNI environment and the activity handle, because the Java
		/// method has no parameters.
		/// </summary>
		static Delegate GetShowContentHandler ()
		{
			if (cb_showContent == null)
				cb_showContent = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowContent);
			return cb_showContent;
		}

		/// <summary>
		/// Looks up the managed peer and calls the virtual ShowContent, so managed overrides
		/// receive Java-initiated calls.
		/// </summary>
		static void n_ShowContent (IntPtr jnienv, IntPtr native__this)
		{
			SlidingActivity __this = global::Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowContent ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']/method[@name='showContent' and count(parameter)=0]"
		[Register ("showContent", "()V", "GetShowContentHandler")]
		public virtual unsafe void ShowContent ()
		{
			if (id_showContent == IntPtr.Zero)
				id_showContent = JNIEnv.GetMethodID (class_ref, "showContent", "()V");
			// With no arguments, the call overloads without a JValue array are used.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_showContent);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_showContent);
		}

		/// <summary>
		/// Cache pair for showMenu.
		/// </summary>
		static Delegate cb_showMenu;
		static IntPtr id_showMenu;
#pragma warning disable 0169
		static Delegate GetShowMenuHandler ()
		{
			if (cb_showMenu == null)
				cb_showMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowMenu);
			return cb_showMenu;
		}

		/// <summary>
		/// Java-to-managed entry for showMenu. The activity reference is borrowed.
		/// </summary>
		static void n_ShowMenu (IntPtr jnienv, IntPtr native__this)
		{
			SlidingActivity __this = global::Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowMenu ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']/method[@name='showMenu' and count(parameter)=0]"
		[Register ("showMenu", "()V", "GetShowMenuHandler")]
		public virtual unsafe void ShowMenu ()
		{
			// Lazy ID lookup followed by the usual dispatch split.
			if (id_showMenu == IntPtr.Zero)
				id_showMenu = JNIEnv.GetMethodID (class_ref, "showMenu", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_showMenu);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_showMenu);
		}

		/// <summary>
		/// Cache pair for showSecondaryMenu.
		/// </summary>
		static Delegate cb_showSecondaryMenu;
		static IntPtr id_showSecondaryMenu;
#pragma warning disable 0169
		static Delegate GetShowSecondaryMenuHandler ()
		{
			if (cb_showSecondaryMenu == null)
				cb_showSecondaryMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowSecondaryMenu);
			return cb_showSecondaryMenu;
		}

		/// <summary>
		/// Java-to-managed entry for showSecondaryMenu.
		/// </summary>
		static void n_ShowSecondaryMenu (IntPtr jnienv, IntPtr native__this)
		{
			SlidingActivity __this = global::Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowSecondaryMenu ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']/method[@name='showSecondaryMenu' and count(parameter)=0]"
		[Register ("showSecondaryMenu", "()V", "GetShowSecondaryMenuHandler")]
		public virtual unsafe void ShowSecondaryMenu ()
		{
			// Same virtual-or-nonvirtual choice as the other wrappers, with no arguments.
			if (id_showSecondaryMenu == IntPtr.Zero)
				id_showSecondaryMenu = JNIEnv.GetMethodID (class_ref, "showSecondaryMenu", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_showSecondaryMenu);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_showSecondaryMenu);
		}

		/// <summary>
		/// Cache pair for toggle.
		/// </summary>
		static Delegate cb_toggle;
		static IntPtr id_toggle;
#pragma warning disable 0169
		static Delegate GetToggleHandler ()
		{
			if (cb_toggle == null)
				cb_toggle = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Toggle);
			return cb_toggle;
		}

		/// <summary>
		/// Java-to-managed entry for toggle. It forwards to the virtual managed method.
		/// </summary>
		static void n_Toggle (IntPtr jnienv, IntPtr native__this)
		{
			SlidingActivity __this = global::Java.Lang.Object.GetObject<SlidingActivity> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.Toggle ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib.app']/class[@name='SlidingActivity']/method[@name='toggle' and count(parameter)=0]"
		[Register ("toggle", "()V", "GetToggleHandler")]
		public virtual unsafe void Toggle ()
		{
			// The ID is resolved once. Subclasses reach the Java toggle of this class
			// nonvirtually.
			if (id_toggle == IntPtr.Zero)
				id_toggle = JNIEnv.GetMethodID (class_ref, "toggle", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_toggle);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_toggle);
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, instead of creating one.
		/// transfer tells the base class whether the wrapper takes ownership of javaReference.
		/// </summary>
		protected SlidingActivity (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
