// Stand-in for Android.Runtime (IJavaObject, JniHandleOwnership, RegisterAttribute, ResourceIdManager): the peer contract of managed Java objects.
using System;

namespace Android.Runtime
{
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; set; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public static class ResourceIdManager
	{
		/// <summary>
		/// Does nothing here; Xamarin.Android updates library resource ids from the app's Resource
		/// class.
		/// </summary>
		public static void UpdateIdValues ()
		{
		}
	}
}
