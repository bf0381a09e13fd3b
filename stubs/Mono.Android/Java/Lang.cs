// Stand-in for Java.Lang (Object, String, Long, Integer, ICharSequence): the managed peers the project derives from and passes around.
using System;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
	public interface ICharSequence : IJavaObject
	{
	}

	public class Object : IJavaObject
	{
		IntPtr handle;

		public Object ()
		{
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle {
			get { return handle; }
		}

		protected virtual IntPtr ThresholdClass {
			get { return IntPtr.Zero; }
		}

		protected virtual Type ThresholdType {
			get { return typeof (Object); }
		}

		/// <summary>
		/// The ownership argument is ignored; the handle is only stored and bound, with none of the
		/// JNI reference handling that Mono.Android does.
		/// </summary>
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			SetHandleInternal (value);
		}

		internal void SetHandleInternal (IntPtr value)
		{
			handle = value;
			JNIEnv.Bind (value, this);
		}

		// The managed peer of a handle: the bound one, else a new wrapper made with the type's (IntPtr, JniHandleOwnership) constructor.
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			var java = JNIEnv.GetJavaObject (handle);
			if (java == null)
				return null;
			if (java.Peer is T)
				return (T) (object) java.Peer;
			Type type = typeof (T);
			if (type.IsInterface || type.IsAbstract)
				type = type.Assembly.GetType (type.FullName + "Invoker", true);
			var ctor = type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
			return (T) ctor.Invoke (new object[] { handle, transfer });
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Disposing releases nothing here, where Mono.Android's Dispose frees the object's Java
		/// reference.
		/// </summary>
		protected virtual void Dispose (bool disposing)
		{
		}

		public static implicit operator Object (int value)
		{
			return new Integer (value);
		}


		public static explicit operator int (Object value)
		{
			return ((Integer) value).IntValue ();
		}
	}

	public sealed class String : Object, ICharSequence
	{
		readonly string value;

		public String (string value)
		{
			this.value = value;
		}

		public override string ToString ()
		{
			return value;
		}
	}

	public sealed class Integer : Object
	{
		readonly int value;

		public Integer (int value)
		{
			this.value = value;
		}

		public int IntValue ()
		{
			return value;
		}

		public override string ToString ()
		{
			return value.ToString ();
		}
	}

	public sealed class Long : Object
	{
		readonly long value;

		public Long (long value)
		{
			this.value = value;
		}


		public override string ToString ()
		{
			return value.ToString ();
		}
	}
}
