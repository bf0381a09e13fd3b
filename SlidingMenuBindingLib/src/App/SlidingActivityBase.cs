/*
 * Connects a Java interface to .NET in both directions. Calls from C# go through the invoker,
 * which wraps a Java object handle and confirms it is an instance of the Java interface. It keeps
 * a global reference to that object's class and looks up each Java method ID on first use, then
 * calls it through JNIEnv. Calls from Java come in through the Register attributes on the
 * interface, which name static handler getters. Each getter builds and caches a delegate to an n_
 * method, which turns raw JNI handles back into managed objects and calls the .NET implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace SlidingMenuBinding.Lib.App
{
	[global::Android.Runtime.Register ("com/slidingmenu/lib/app/SlidingActivityBase", "", "SlidingMenuBinding.Lib.App.ISlidingActivityBaseInvoker")]
	public partial interface ISlidingActivityBase : IJavaObject {

		/// <summary>
		/// The third Register string names the static handler getter and the assembly-qualified
		/// invoker type that holds it; the runtime uses it when Java code calls getSlidingMenu on a
		/// .NET implementation.
		/// </summary>
		global::SlidingMenuBinding.Lib.SlidingMenu SlidingMenu {
			[global::Android.Runtime.Register ("getSlidingMenu", "()Lcom/slidingmenu/lib/SlidingMenu;", "GetGetSlidingMenuHandler:SlidingMenuBinding.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuBinding")]
			get;
		}

		/// <summary>
		/// The three setBehindContentView overloads share one Java name and differ only in JNI
		/// signature: a View, a View with LayoutParams, and an int. Each overload therefore needs
		/// its own method ID field and handler.
		/// </summary>
		[global::Android.Runtime.Register ("setBehindContentView", "(Landroid/view/View;)V", "GetSetBehindContentView_Landroid_view_View_Handler:SlidingMenuBinding.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuBinding")]
		void SetBehindContentView (global::Android.Views.View p0);

		[global::Android.Runtime.Register ("setBehindContentView", "(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V", "GetSetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_Handler:SlidingMenuBinding.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuBinding")]
		void SetBehindContentView (global::Android.Views.View p0, global::Android.Views.ViewGroup.LayoutParams p1);

		[global::Android.Runtime.Register ("setBehindContentView", "(I)V", "GetSetBehindContentView_IHandler:SlidingMenuBinding.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuBinding")]
		void SetBehindContentView (int p0);

		[global::Android.Runtime.Register ("setSlidingActionBarEnabled", "(Z)V", "GetSetSlidingActionBarEnabled_ZHandler:SlidingMenuBinding.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuBinding")]
		void SetSlidingActionBarEnabled (bool p0);

		[global::Android.Runtime.Register ("showContent", "()V", "GetShowContentHandler:SlidingMenuBinding.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuBinding")]
		void ShowContent ();

		[global::Android.Runtime.Register ("showMenu", "()V", "GetShowMenuHandler:SlidingMenuBinding.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuBinding")]
		void ShowMenu ();

		[global::Android.Runtime.Register ("showSecondaryMenu", "()V", "GetShowSecondaryMenuHandler:SlidingMenuBinding.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuBinding")]
		void ShowSecondaryMenu ();

		[global::Android.Runtime.Register ("toggle", "()V", "GetToggleHandler:SlidingMenuBinding.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuBinding")]
		void Toggle ();

	}

	[global::Android.Runtime.Register ("com/slidingmenu/lib/app/SlidingActivityBase", DoNotGenerateAcw=true)]
	internal partial class ISlidingActivityBaseInvoker : global::Java.Lang.Object, ISlidingActivityBase {
		/// <summary>
		/// Resolved once, when the type is first initialized, and shared by every invoker instance.
		/// Only Validate uses it, for the instance check; method lookups use the per-instance
		/// class_ref instead.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/slidingmenu/lib/app/SlidingActivityBase");

		/// <summary>
		/// Returns the existing managed peer for the handle if there is one, or a new wrapper
		/// otherwise; transfer says whether the caller's JNI reference passes to the wrapper.
		/// </summary>
		public static new ISlidingActivityBase GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISlidingActivityBase> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base-call argument, so a handle of the wrong Java type
		/// throws InvalidCastException before any wrapper state is set up. The message names the
		/// handle's actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.slidingmenu.lib.app.SlidingActivityBase"));
			return handle;
		}

		/// <summary>
		/// Frees the global class reference before the base releases the object handle. Setting it
		/// to zero means a second Dispose does not delete the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// A global reference to the runtime class of the wrapped object, which may be the
		/// implementing class rather than the interface. Every lazy method-ID lookup below resolves
		/// against it.
		/// </summary>
		IntPtr class_ref;

		public ISlidingActivityBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame. It is promoted to a global reference so it stays usable for the whole life of
			// the invoker, and the local one is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Reports the class reference and managed type of this invoker to the Java.Lang.Object
		/// base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISlidingActivityBaseInvoker); }
		}

		/// <summary>
		/// Two caches for each member: the static delegate serves Java-to-.NET calls and is shared
		/// by all instances, while the instance method ID serves .NET-to-Java calls and stays zero
		/// until the first call.
		/// </summary>
		static Delegate cb_getSlidingMenu;
		IntPtr id_getSlidingMenu;
		public global::SlidingMenuBinding.Lib.SlidingMenu SlidingMenu {
			get {
				if (id_getSlidingMenu == IntPtr.Zero)
					id_getSlidingMenu = JNIEnv.GetMethodID (class_ref, "getSlidingMenu", "()Lcom/slidingmenu/lib/SlidingMenu;");
				// TransferLocalRef hands the local reference returned by CallObjectMethod to the
				// resulting wrapper, which then owns it and frees it, so nothing here deletes it.
				return global::Java.Lang.Object.GetObject<global::SlidingMenuBinding.Lib.SlidingMenu> (JNIEnv.CallObjectMethod (Handle, id_getSlidingMenu), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_setBehindContentView_Landroid_view_View_;
		IntPtr id_setBehindContentView_Landroid_view_View_;
		public void SetBehindContentView (global::Android.Views.View p0)
		{
			if (id_setBehindContentView_Landroid_view_View_ == IntPtr.Zero)
				id_setBehindContentView_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(Landroid/view/View;)V");
			// JValue carries the View's JNI handle as the single object argument; the signature
			// string must match the argument list or the call fails at the JNI level.
			JNIEnv.CallVoidMethod  (Handle, id_setBehindContentView_Landroid_view_View_, new JValue (p0));
		}

		static Delegate cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
		IntPtr id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
		public void SetBehindContentView (global::Android.Views.View p0, global::Android.Views.ViewGroup.LayoutParams p1)
		{
			if (id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ == IntPtr.Zero)
				id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V");
			// The arguments must follow the order in the JNI signature: first the View, then the
			// LayoutParams.
			JNIEnv.CallVoidMethod  (Handle, id_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_, new JValue (p0), new JValue (p1));
		}

		static Delegate cb_setBehindContentView_I;
		IntPtr id_setBehindContentView_I;
		public void SetBehindContentView (int p0)
		{
			if (id_setBehindContentView_I == IntPtr.Zero)
				id_setBehindContentView_I = JNIEnv.GetMethodID (class_ref, "setBehindContentView", "(I)V");
			// The int is passed as a plain JNI int value, so there is no handle to wrap or
			// release.
			JNIEnv.CallVoidMethod  (Handle, id_setBehindContentView_I, new JValue (p0));
		}

		static Delegate cb_setSlidingActionBarEnabled_Z;
		IntPtr id_setSlidingActionBarEnabled_Z;
		public void SetSlidingActionBarEnabled (bool p0)
		{
			if (id_setSlidingActionBarEnabled_Z == IntPtr.Zero)
				id_setSlidingActionBarEnabled_Z = JNIEnv.GetMethodID (class_ref, "setSlidingActionBarEnabled", "(Z)V");
			// The bool is passed as a JNI boolean, matching the Z in the signature.
			JNIEnv.CallVoidMethod  (Handle, id_setSlidingActionBarEnabled_Z, new JValue (p0));
		}

		static Delegate cb_showContent;
		IntPtr id_showContent;
		public void ShowContent ()
		{
			if (id_showContent == IntPtr.Zero)
				id_showContent = JNIEnv.GetMethodID (class_ref, "showContent", "()V");
			// ShowContent, ShowMenu, ShowSecondaryMenu and Toggle all follow the same pattern:
			// they take no arguments and return nothing, so each needs only its cached ID and a
			// CallVoidMethod.
			JNIEnv.CallVoidMethod  (Handle, id_showContent);
		}

		static Delegate cb_showMenu;
		IntPtr id_showMenu;
		public void ShowMenu ()
		{
			if (id_showMenu == IntPtr.Zero)
				id_showMenu = JNIEnv.GetMethodID (class_ref, "showMenu", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_showMenu);
		}

		static Delegate cb_showSecondaryMenu;
		IntPtr id_showSecondaryMenu;
		public void ShowSecondaryMenu ()
		{
			if (id_showSecondaryMenu == IntPtr.Zero)
				id_showSecondaryMenu = JNIEnv.GetMethodID (class_ref, "showSecondaryMenu", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_showSecondaryMenu);
		}

		static Delegate cb_toggle;
		IntPtr id_toggle;
		public void Toggle ()
		{
			if (id_toggle == IntPtr.Zero)
				id_toggle = JNIEnv.GetMethodID (class_ref, "toggle", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_toggle);
		}

		/// <summary>
		/// The runtime calls this, by the name given in the Register attribute, when it binds the
		/// native method for a Java peer. The delegate is created only once and kept in the static
		/// field, so the same instance stays referenced for later calls.
		/// </summary>
		static Delegate GetGetSlidingMenuHandler ()
		{
			if (cb_getSlidingMenu == null)
				cb_getSlidingMenu = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSlidingMenu);
			return cb_getSlidingMenu;
		}

		/// <summary>
		/// Runs when Java calls getSlidingMenu. DoNotTransfer is used because the JNI reference to
		/// this still belongs to the Java caller. The managed result is returned to Java as a new
		/// local reference.
		/// </summary>
		static IntPtr n_GetSlidingMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::SlidingMenuBinding.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<SlidingMenuBinding.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SlidingMenu);
		}

		static Delegate GetSetBehindContentView_Landroid_view_View_Handler ()
		{
			if (cb_setBehindContentView_Landroid_view_View_ == null)
				cb_setBehindContentView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBehindContentView_Landroid_view_View_);
			return cb_setBehindContentView_Landroid_view_View_;
		}

		static void n_SetBehindContentView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both incoming handles are borrowed references, so they are wrapped without taking
			// ownership before the managed overload is called.
			global::SlidingMenuBinding.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<SlidingMenuBinding.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0);
		}

		static Delegate GetSetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_Handler ()
		{
			if (cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ == null)
				cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_);
			return cb_setBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_;
		}

		static void n_SetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::SlidingMenuBinding.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<SlidingMenuBinding.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			// LayoutParams is converted the same way as the View: it is borrowed, not owned, and
			// is passed as the second argument in signature order.
			global::Android.Views.ViewGroup.LayoutParams p1 = global::Java.Lang.Object.GetObject<Android.Views.ViewGroup.LayoutParams> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0, p1);
		}

		static Delegate GetSetBehindContentView_IHandler ()
		{
			if (cb_setBehindContentView_I == null)
				cb_setBehindContentView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBehindContentView_I);
			return cb_setBehindContentView_I;
		}

		static void n_SetBehindContentView_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Only this needs converting; the int arrives as a value.
			global::SlidingMenuBinding.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<SlidingMenuBinding.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBehindContentView (p0);
		}

		static Delegate GetSetSlidingActionBarEnabled_ZHandler ()
		{
			if (cb_setSlidingActionBarEnabled_Z == null)
				cb_setSlidingActionBarEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSlidingActionBarEnabled_Z);
			return cb_setSlidingActionBarEnabled_Z;
		}

		static void n_SetSlidingActionBarEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::SlidingMenuBinding.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<SlidingMenuBinding.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			// The JNI boolean has already been marshalled to a C# bool by the delegate's
			// signature.
			__this.SetSlidingActionBarEnabled (p0);
		}

		static Delegate GetShowContentHandler ()
		{
			if (cb_showContent == null)
				cb_showContent = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowContent);
			return cb_showContent;
		}

		static void n_ShowContent (IntPtr jnienv, IntPtr native__this)
		{
			global::SlidingMenuBinding.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<SlidingMenuBinding.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowContent ();
		}

		static Delegate GetShowMenuHandler ()
		{
			if (cb_showMenu == null)
				cb_showMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowMenu);
			return cb_showMenu;
		}

		static void n_ShowMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::SlidingMenuBinding.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<SlidingMenuBinding.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowMenu ();
		}

		static Delegate GetShowSecondaryMenuHandler ()
		{
			if (cb_showSecondaryMenu == null)
				cb_showSecondaryMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowSecondaryMenu);
			return cb_showSecondaryMenu;
		}

		static void n_ShowSecondaryMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::SlidingMenuBinding.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<SlidingMenuBinding.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowSecondaryMenu ();
		}

		static Delegate GetToggleHandler ()
		{
			if (cb_toggle == null)
				cb_toggle = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Toggle);
			return cb_toggle;
		}

		/// <summary>
		/// Like the other parameterless callbacks, this one wraps this without taking ownership and
		/// forwards the call to the managed Toggle.
		/// </summary>
		static void n_Toggle (IntPtr jnienv, IntPtr native__this)
		{
			global::SlidingMenuBinding.Lib.App.ISlidingActivityBase __this = global::Java.Lang.Object.GetObject<SlidingMenuBinding.Lib.App.ISlidingActivityBase> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.Toggle ();
		}

}
}
