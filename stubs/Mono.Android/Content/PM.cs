// Stand-in for Android.Content.PM (ConfigChanges, LaunchMode, UiOptions) and Android.Content.Res (Configuration, Resources).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Keyboard = 0x10,
		KeyboardHidden = 0x20,
		Orientation = 0x80,
		ScreenLayout = 0x100,
		ScreenSize = 0x400,
	}

	public enum LaunchMode
	{
		SingleTop = 1,
	}

	[Flags]
	public enum PackageInfoFlags
	{
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName;
		public string VersionName;
		public int VersionCode;
	}

	// The package as Properties/AndroidManifest.xml (Host.ManifestPath) declares it.
	public class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager ();

		internal XDocument Manifest {
			get { return XDocument.Load (Android.App.Host.ManifestPath); }
		}

		/// <summary>
		/// The flags are ignored and the manifest file is read again on each call; an unknown
		/// package throws InvalidOperationException here, where Android throws
		/// PackageManager.NameNotFoundException.
		/// </summary>
		public virtual PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			XElement root = Manifest.Root;
			XNamespace android = "http://schemas.android.com/apk/res/android";
			if ((string) root.Attribute ("package") != packageName)
				throw new InvalidOperationException ("android.content.pm.PackageManager$NameNotFoundException: " + packageName);
			return new PackageInfo {
				PackageName = packageName,
				VersionName = (string) root.Attribute (android + "versionName"),
				VersionCode = (int?) root.Attribute (android + "versionCode") ?? 0,
			};
		}
	}

	public enum UiOptions
	{
		None = 0,
	}
}

namespace Android.Content.Res
{
	public class Configuration : Java.Lang.Object
	{
	}

	// The app's resources: strings from Resources/values/*.xml (ids named through ResourceTable), drawables by reference.
	public class Resources : Java.Lang.Object
	{
		static Resources system;
		internal static readonly Resources App = new Resources ();
		string stringsDir;
		Dictionary<string, string> strings;

		public static Resources System {
			get { return system ?? (system = new Resources ()); }
		}

		public virtual DisplayMetrics DisplayMetrics { get { return new DisplayMetrics (); } }

		Dictionary<string, string> Strings {
			get {
				lock (this) {
					string dir = Path.Combine (ResourceTable.ResourcesDir, "values");
					if (strings == null || stringsDir != dir) {
						strings = new Dictionary<string, string> ();
						stringsDir = dir;
						if (Directory.Exists (dir))
							foreach (string file in Directory.GetFiles (dir, "*.xml"))
								foreach (XElement e in XDocument.Load (file).Root.Elements ("string"))
									strings [(string) e.Attribute ("name")] = e.Value.Replace ("\\'", "'").Replace ("\\\"", "\"").Replace ("\\n", "\n");
					}
					return strings;
				}
			}
		}

		public virtual string GetString (int id)
		{
			string value;
			if (ResourceTable.GetTypeName (id) != "string" || !Strings.TryGetValue (ResourceTable.GetName (id), out value))
				throw new InvalidOperationException ("android.content.res.Resources$NotFoundException: String resource ID #0x" + id.ToString ("x"));
			return value;
		}

		// A manifest value: "@string/name" is looked up, anything else is literal.
		internal string Resolve (string value)
		{
			string s;
			return value.StartsWith ("@string/", StringComparison.Ordinal) && Strings.TryGetValue (value.Substring (8), out s) ? s : value;
		}

		public virtual Drawable GetDrawable (int id)
		{
			// Any id gives a drawable here without a check, where Android throws
			// Resources.NotFoundException for an unknown id.
			return Drawable.FromResource (id);
		}
	}
}
