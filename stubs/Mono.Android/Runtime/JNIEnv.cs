// Stand-in for Android.Runtime.JNIEnv, JValue and JNINativeWrapper: a handle is a key into a table of "Java" objects, classes and
// method ids; the Java methods are C# bodies (SlidingMenu/) found by class, name and JNI signature.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
	public struct JValue
	{
		public readonly object Value;

		public JValue (IJavaObject value)
		{
			Value = value;
		}

		public JValue (int value)
		{
			Value = value;
		}

		public JValue (bool value)
		{
			Value = value;
		}
	}

	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate (Delegate dlg)
		{
			// Hands back the same delegate; Xamarin.Android wraps it so that managed exceptions
			// reach its unhandled-exception handling.
			return dlg;
		}
	}

	// A Java method body: gets the object (null for a constructor's class lookup) and the arguments; returns a handle (IntPtr), a peer or null.
	internal delegate object JavaMethod (JavaObject self, JValue[] args);

	internal sealed class JavaClass
	{
		public string Name;
		public JavaClass Super;
		public IntPtr Handle;
		public readonly HashSet<string> Interfaces = new HashSet<string> ();
		public readonly Dictionary<string, JavaMethod> Methods = new Dictionary<string, JavaMethod> ();

		public JavaMethod Find (string nameAndSignature)
		{
			for (JavaClass c = this; c != null; c = c.Super) {
				JavaMethod m;
				if (c.Methods.TryGetValue (nameAndSignature, out m))
					return m;
			}
			throw new InvalidOperationException ("java.lang.NoSuchMethodError: " + Name + "." + nameAndSignature);
		}
	}

	// A "Java" object: its class, its Java-side state and its managed peer (once one is bound).
	internal sealed class JavaObject
	{
		public JavaClass Class;
		public object State;
		public Java.Lang.Object Peer;
		public IntPtr Handle;
	}

	sealed class MethodId
	{
		public JavaClass Class;
		public string Key;
		public IntPtr Handle;
	}

	public static class JNIEnv
	{
		static readonly object sync = new object ();
		static readonly Dictionary<IntPtr, object> table = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass> ();
		static readonly Dictionary<string, MethodId> methods = new Dictionary<string, MethodId> ();
		static long next = 0x1000;

		static JNIEnv ()
		{
			Com.Slidingmenu.Lib.JavaLibrary.Define ();
		}

		static IntPtr Add (object value)
		{
			lock (sync) {
				var handle = new IntPtr (next += 4);
				table [handle] = value;
				return handle;
			}
		}

		static T Lookup<T> (IntPtr handle) where T : class
		{
			object value;
			lock (sync)
				table.TryGetValue (handle, out value);
			var result = value as T;
			if (result == null)
				throw new ArgumentException ("invalid JNI handle 0x" + handle.ToString ("x") + " (expected " + typeof (T).Name + ")");
			return result;
		}

		internal static JavaClass DefineClass (string name, string super = null)
		{
			lock (sync) {
				JavaClass c;
				if (!classes.TryGetValue (name, out c)) {
					c = new JavaClass { Name = name };
					c.Handle = Add (c);
					classes [name] = c;
				}
				if (super != null)
					c.Super = DefineClass (super);
				return c;
			}
		}

		internal static JavaObject GetJavaObject (IntPtr handle)
		{
			return handle == IntPtr.Zero ? null : Lookup<JavaObject> (handle);
		}

		internal static JavaObject NewJavaObject (JavaClass c, object state)
		{
			var o = new JavaObject { Class = c, State = state };
			o.Handle = Add (o);
			return o;
		}

		// Binds a managed peer to its Java object (from Java.Lang.Object's handle constructor and SetHandle).
		internal static void Bind (IntPtr handle, Java.Lang.Object peer)
		{
			object value;
			lock (sync)
				if (handle != IntPtr.Zero && table.TryGetValue (handle, out value) && value is JavaObject && ((JavaObject) value).Peer == null)
					((JavaObject) value).Peer = peer;
		}

		public static IntPtr FindClass (string classname)
		{
			// An unknown name gets a new, empty class here, where a real lookup raises
			// ClassNotFoundException or NoClassDefFoundError.
			return DefineClass (classname.Replace ('.', '/')).Handle;
		}

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature)
		{
			var c = Lookup<JavaClass> (kls);
			// Any name and signature yield an id here, even with no such method; NoSuchMethodError
			// comes only when the method is called, while JNI raises it at this lookup.
			string key = c.Name + "." + name + signature;
			lock (sync) {
				MethodId id;
				if (!methods.TryGetValue (key, out id)) {
					methods [key] = id = new MethodId { Class = c, Key = name + signature };
					id.Handle = Add (id);
				}
				return id.Handle;
			}
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			return Lookup<JavaObject> (jobject).Class.Handle;
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			return Lookup<JavaObject> (jobject).Class.Name.Replace ('/', '.');
		}

		public static bool IsInstanceOf (IntPtr jobject, IntPtr jclass)
		{
			var target = Lookup<JavaClass> (jclass);
			for (JavaClass c = Lookup<JavaObject> (jobject).Class; c != null; c = c.Super)
				if (c == target || c.Interfaces.Contains (target.Name))
					return true;
			return false;
		}

		// The Java object of a managed subclass: its class is the nearest registered Java class of the type or a base type.
		public static IntPtr CreateInstance (Type type, string signature, params JValue[] parms)
		{
			for (Type t = type; t != null; t = t.BaseType) {
				foreach (RegisterAttribute r in t.GetCustomAttributes (typeof (RegisterAttribute), false))
					if (r.Signature == null)
						return NewObject (FindClass (r.Name), GetMethodID (FindClass (r.Name), "<init>", signature), parms);
			}
			return NewObject (FindClass ("java/lang/Object"), IntPtr.Zero);
		}

		public static IntPtr NewObject (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			var o = NewJavaObject (Lookup<JavaClass> (jclass), null);
			if (jmethod != IntPtr.Zero) {
				JavaMethod init;
				if (o.Class.Methods.TryGetValue (Lookup<MethodId> (jmethod).Key, out init))
					init (o, parms);
			}
			return o.Handle;
		}

		static object Call (IntPtr jobject, JavaClass c, IntPtr jmethod, JValue[] parms)
		{
			var self = Lookup<JavaObject> (jobject);
			return (c ?? self.Class).Find (Lookup<MethodId> (jmethod).Key) (self, parms);
		}

		static IntPtr ToHandle (object result)
		{
			if (result is IntPtr)
				return (IntPtr) result;
			return ToLocalJniHandle (result as IJavaObject);
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			Call (jobject, null, jmethod, parms);
		}

		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			Call (jobject, Lookup<JavaClass> (jclass), jmethod, parms);
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return ToHandle (Call (jobject, null, jmethod, parms));
		}

		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return ToHandle (Call (jobject, Lookup<JavaClass> (jclass), jmethod, parms));
		}

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			// Returns the same handle rather than a distinct global reference.
			return jobject;
		}

		/// <summary>
		/// Deleting references does nothing in this stub, and table entries are kept.
		/// </summary>
		public static void DeleteLocalRef (IntPtr jobject)
		{
		}

		public static void DeleteGlobalRef (IntPtr jobject)
		{
		}

		// A managed object without a Java side gets a plain java/lang/Object entry, so its handle can travel and come back.
		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			if (value == null)
				return IntPtr.Zero;
			if (value.Handle != IntPtr.Zero)
				return value.Handle;
			var peer = (Java.Lang.Object) value;
			var o = NewJavaObject (DefineClass ("java/lang/Object"), null);
			o.Peer = peer;
			peer.SetHandleInternal (o.Handle);
			return o.Handle;
		}
	}
}
