// Stand-in for the platform's resource table: name <-> id read from the app's generated Resource class and Android.Resource.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Android.Views
{
	public static class ResourceTable
	{
		static readonly object sync = new object ();
		static Assembly appAssembly;
		static string resourcesDir;
		static Dictionary<string, int> ids;
		static Dictionary<int, KeyValuePair<string, string>> names;

		public static Assembly AppAssembly {
			get {
				if (appAssembly == null)
					appAssembly = AppDomain.CurrentDomain.GetAssemblies ().FirstOrDefault (a => !a.IsDynamic && TypesOf (a).Any (t => t.IsDefined (typeof (Android.App.ApplicationAttribute), false)));
				return appAssembly;
			}
			set {
				lock (sync) {
					appAssembly = value;
					ids = null;
				}
			}
		}

		public static string ResourcesDir {
			get {
				if (resourcesDir != null)
					return resourcesDir;
				string dir = AppAssembly == null || AppAssembly.Location == "" ? null : Path.Combine (Path.GetDirectoryName (AppAssembly.Location), "Resources");
				return dir != null && Directory.Exists (dir) ? dir : Path.Combine (AppContext.BaseDirectory, "Resources");
			}
			set { resourcesDir = value; }
		}

		static Type[] TypesOf (Assembly a)
		{
			try {
				return a.GetTypes ();
			} catch (ReflectionTypeLoadException e) {
				return e.Types.Where (t => t != null).ToArray ();
			}
		}

		static void Load ()
		{
			lock (sync) {
				if (ids != null)
					return;
				var byName = new Dictionary<string, int> ();
				var byId = new Dictionary<int, KeyValuePair<string, string>> ();
				Add (typeof (Android.Resource), "android:", byName, byId);
				Type resource = AppAssembly == null ? null : TypesOf (AppAssembly).FirstOrDefault (t => t.Name == "Resource" && t.GetNestedType ("Layout") != null);
				if (resource != null)
					Add (resource, "", byName, byId);
				names = byId;
				ids = byName;
			}
		}

		static void Add (Type resource, string prefix, Dictionary<string, int> byName, Dictionary<int, KeyValuePair<string, string>> byId)
		{
			foreach (Type kind in resource.GetNestedTypes ()) {
				string type = prefix + kind.Name.ToLowerInvariant ();
				foreach (FieldInfo field in kind.GetFields (BindingFlags.Public | BindingFlags.Static)) {
					if (field.FieldType != typeof (int))
						continue;
					int value = (int) field.GetValue (null);
					// Platform names as Android spells them: IcMenuGallery -> ic_menu_gallery.
					string name = prefix == "" ? field.Name : Regex.Replace (field.Name, "(?<=[a-z0-9])([A-Z])", "_$1").ToLowerInvariant ();
					byName [type + "/" + name] = value;
					if (!byId.ContainsKey (value) && type != "styleable")
						byId [value] = new KeyValuePair<string, string> (type, prefix + name);
				}
			}
		}

		public static int GetId (string type, string name)
		{
			Load ();
			int id;
			return ids.TryGetValue (type + "/" + name, out id) ? id : 0;
		}

		public static string GetName (int id)
		{
			Load ();
			KeyValuePair<string, string> entry;
			return names.TryGetValue (id, out entry) ? entry.Value : null;
		}

		public static string GetTypeName (int id)
		{
			Load ();
			KeyValuePair<string, string> entry;
			return names.TryGetValue (id, out entry) ? entry.Key : null;
		}

		// "@+id/x", "@id/x", "@android:id/list", "@string/x", "@layout/x"
		public static int Resolve (string reference)
		{
			if (reference == null || !reference.StartsWith ("@", StringComparison.Ordinal))
				return 0;
			string r = reference.TrimStart ('@', '+');
			int slash = r.IndexOf ('/');
			return slash < 0 ? 0 : GetId (r.Substring (0, slash), r.Substring (slash + 1));
		}
	}
}
