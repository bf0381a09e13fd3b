using System;
using Android.Runtime;

namespace SlidingMenuBinding.Lib
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.slidingmenu.lib']/class[@name='SlidingMenu']"
	public partial class SlidingMenu {
		/// <summary>
		/// The runtime calls this when it wraps a Java SlidingMenu that already exists, for example the
		/// one returned by SlidingFragmentActivity.getSlidingMenu.
		/// </summary>
		protected SlidingMenu (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/slidingmenu/lib/SlidingMenu", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SlidingMenu); }
		}

		static IntPtr id_setBehindOffset_I;
		/// <summary>
		/// Only the setter is bound, because the app sets the offset and never reads it.
		/// </summary>
		public unsafe int BehindOffset {
			[Register ("setBehindOffset", "(I)V", "")]
			set {
				if (id_setBehindOffset_I == IntPtr.Zero)
					id_setBehindOffset_I = JNIEnv.GetMethodID (class_ref, "setBehindOffset", "(I)V");
				JNIEnv.CallVoidMethod (Handle, id_setBehindOffset_I, new JValue (value));
			}
		}

		static IntPtr id_setSlidingEnabled_Z;
		public unsafe bool SlidingEnabled {
			[Register ("setSlidingEnabled", "(Z)V", "")]
			set {
				if (id_setSlidingEnabled_Z == IntPtr.Zero)
					id_setSlidingEnabled_Z = JNIEnv.GetMethodID (class_ref, "setSlidingEnabled", "(Z)V");
				JNIEnv.CallVoidMethod (Handle, id_setSlidingEnabled_Z, new JValue (value));
			}
		}

		static IntPtr id_showContent;
		[Register ("showContent", "()V", "")]
		public unsafe void ShowContent ()
		{
			if (id_showContent == IntPtr.Zero)
				id_showContent = JNIEnv.GetMethodID (class_ref, "showContent", "()V");
			JNIEnv.CallVoidMethod (Handle, id_showContent);
		}
	}
}
