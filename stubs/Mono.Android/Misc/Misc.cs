// Stand-in for Android.Net.Uri, Android.Provider.MediaStore, Android.Database.ICursor, Android.Util and the platform ids in Android.Resource.
using System;
using Android.Runtime;

namespace Android
{
	public sealed class Resource
	{
		public sealed class Drawable
		{
			public const int IcMenuGallery = 0x01080001;
			public const int IcMenuPreferences = 0x01080002;
			public const int PresenceBusy = 0x01080003;
			public const int PresenceOnline = 0x01080004;
		}

		public sealed class Id
		{
			public const int Content = 0x01020002;
			public const int Home = 0x0102002c;
			public const int List = 0x0102000a;
		}
	}
}

namespace Android.Net
{
	public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
	{
		sealed class StringUri : Uri
		{
			readonly string value;

			public StringUri (string value)
			{
				this.value = value;
			}

			public override string Path {
				get {
					System.Uri uri;
					// Only an absolute URI has a path here; Android also gives the path of a
					// relative one.
					return System.Uri.TryCreate (value, UriKind.Absolute, out uri) ? System.Uri.UnescapeDataString (uri.AbsolutePath) : null;
				}
			}

			public override string ToString ()
			{
				return value;
			}
		}

		public abstract string Path { get; }

		public static Uri Parse (string uriString)
		{
			return new StringUri (uriString);
		}

		public static Uri FromFile (Java.IO.File file)
		{
			return new StringUri ("file://" + file.AbsolutePath);
		}
	}
}

namespace Android.Provider
{
	public sealed class MediaStore
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public const string ExtraOutput = "output";

		public static class MediaColumns
		{
			public const string Data = "_data";
		}
	}
}

namespace Android.Database
{
	public interface ICursor : IJavaObject
	{
		int Count { get; }
		int GetColumnIndex (string columnName);
		string GetString (int columnIndex);
		bool MoveToFirst ();
	}
}

namespace Android.Util
{
	public interface IAttributeSet
	{
	}

	public enum DisplayMetricsDensity
	{
		Medium = 160,
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density = 1f;
		public DisplayMetricsDensity DensityDpi = DisplayMetricsDensity.Medium;
	}

	public static class Log
	{
		/// <summary>
		/// Each Log method writes nothing and returns 0 here; Android writes to the log and returns
		/// the bytes written.
		/// </summary>
		public static int Debug (string tag, string msg)
		{
			return 0;
		}

		public static int Debug (string tag, string format, params object[] args)
		{
			return 0;
		}

		public static int Error (string tag, string msg)
		{
			return 0;
		}

		public static int Verbose (string tag, string msg)
		{
			return 0;
		}
	}
}
