// Stand-in for Android.Views.LayoutInflater: builds view trees from the app's Resources/layout/<name>.axml.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	public class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace Ns = "http://schemas.android.com/apk/res/android";
		static readonly ConcurrentDictionary<int, XElement> layouts = new ConcurrentDictionary<int, XElement> ();
		static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type> ();

		public LayoutInflater (Context context)
		{
			Context = context;
		}

		public Context Context { get; private set; }

		public static LayoutInflater From (Context context)
		{
			return new LayoutInflater (context);
		}

		public View Inflate (int resource, ViewGroup root)
		{
			return Inflate (resource, root, root != null);
		}

		public virtual View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			View view = Create (layouts.GetOrAdd (resource, Load));
			if (root == null || !attachToRoot)
				return view;
			root.AddView (view);
			return root;
		}

		/// <summary>
		/// Layouts are read here as plain XML files from the Resources folder on disk, not from the
		/// compiled resources inside the package as on Android.
		/// </summary>
		static XElement Load (int resource)
		{
			string name = ResourceTable.GetTypeName (resource) == "layout" ? ResourceTable.GetName (resource) : null;
			if (name == null)
				throw new InvalidOperationException (string.Format ("Resource ID #0x{0:x} is not a layout", resource));
			string dir = Path.Combine (ResourceTable.ResourcesDir, "layout");
			string file = Directory.Exists (dir) ? Directory.GetFiles (dir).FirstOrDefault (f => string.Equals (Path.GetFileNameWithoutExtension (f), name, StringComparison.OrdinalIgnoreCase)) : null;
			if (file == null)
				throw new FileNotFoundException ("No layout file for layout/" + name + " in " + dir);
			return XDocument.Load (file).Root;
		}

		View Create (XElement e)
		{
			var attrs = new AttributeSet (e);
			Type type = types.GetOrAdd (e.Name.LocalName, FindType);
			ConstructorInfo ctor = type.GetConstructor (new[] { typeof (Context), typeof (IAttributeSet) });
			object[] args = { Context, attrs };
			if (ctor == null) {
				ctor = type.GetConstructor (new[] { typeof (Context) });
				args = new object[] { Context };
			}
			if (ctor == null)
				throw new InvalidOperationException ("No (Context[, IAttributeSet]) constructor on " + type.FullName);
			View view;
			try {
				view = (View) ctor.Invoke (args);
			} catch (TargetInvocationException ex) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (ex.InnerException).Throw ();
				throw;
			}
			Apply (view, attrs);
			var group = view as ViewGroup;
			if (group != null)
				foreach (XElement child in e.Elements ())
					group.AddView (Create (child));
			return view;
		}

		static Type FindType (string tag)
		{
			if (tag.IndexOf ('.') < 0) {
				foreach (string ns in new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }) {
					Type t = typeof (View).Assembly.GetType (ns + tag);
					if (t != null)
						return t;
				}
			}
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies ();
			foreach (Assembly a in assemblies) {
				Type t = a.GetType (tag);
				if (t != null)
					return t;
			}
			// Java-style names (lower-case package) of the app's own views.
			foreach (Assembly a in assemblies.Where (a => a == ResourceTable.AppAssembly)) {
				Type t = a.GetType (tag, false, true);
				if (t != null)
					return t;
			}
			throw new InvalidOperationException ("Binary XML: error inflating class " + tag);
		}

		/// <summary>
		/// Only the attributes handled below take effect here, and all others are ignored; on
		/// Android each view's constructor reads its full attribute set, including padding,
		/// background and text styling.
		/// </summary>
		void Apply (View view, AttributeSet attrs)
		{
			string v;
			if ((v = attrs ["id"]) != null && ResourceTable.Resolve (v) != 0)
				view.Id = ResourceTable.Resolve (v);
			int width = Size (attrs ["layout_width"]), height = Size (attrs ["layout_height"]);
			view.LayoutParameters = new ViewGroup.MarginLayoutParams (width, height);
			if ((v = attrs ["visibility"]) != null)
				view.Visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			if (attrs ["enabled"] == "false")
				view.Enabled = false;
			if ((v = attrs ["onClick"]) != null)
				view.SetOnClickListener (new View.DeclaredClickListener (v));
			var text = view as TextView;
			if (text != null) {
				if ((v = attrs ["text"]) != null)
					text.Text = ReadString (v);
				if ((v = attrs ["hint"]) != null)
					text.Hint = ReadString (v);
				if ((v = attrs ["inputType"]) != null && v.Contains ("Password"))
					text.IsPassword = true;
			}
			if (attrs ["checked"] == "true") {
				if (view is CompoundButton)
					((CompoundButton) view).Checked = true;
				else if (view is CheckedTextView)
					((CheckedTextView) view).Checked = true;
			}
			if ((v = attrs ["orientation"]) != null && view is LinearLayout)
				((LinearLayout) view).Orientation = v == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
			if ((v = attrs ["layout"]) != null && view is ViewStub)
				((ViewStub) view).LayoutResource = ResourceTable.Resolve (v);
			if ((v = attrs ["src"]) != null && view is ImageView)
				((ImageView) view).SetImageResource (ResourceTable.Resolve (v));
		}

		string ReadString (string value)
		{
			if (!value.StartsWith ("@string/", StringComparison.Ordinal) && !value.StartsWith ("@android:string/", StringComparison.Ordinal))
				return value;
			int id = ResourceTable.Resolve (value);
			string s = id == 0 || Context == null ? null : Context.GetString (id);
			return s ?? value;
		}

		static int Size (string value)
		{
			if (value == null || value == "wrap_content")
				return ViewGroup.LayoutParams.WrapContent;
			if (value == "match_parent" || value == "fill_parent")
				return ViewGroup.LayoutParams.MatchParent;
			int n;
			// The unit is dropped here, so "50dp" and "50sp" both give 50, unlike Android, which
			// scales dp and sp by the screen density; a value with no leading digits gives
			// wrap_content.
			return int.TryParse (new string (value.TakeWhile (char.IsDigit).ToArray ()), out n) ? n : ViewGroup.LayoutParams.WrapContent;
		}

		// The element's android: attributes, handed to the views' (Context, IAttributeSet) constructors.
		sealed class AttributeSet : IAttributeSet
		{
			readonly XElement element;

			public AttributeSet (XElement element)
			{
				this.element = element;
			}

			public string this [string name] {
				get {
					XAttribute a = element.Attribute (Ns + name);
					return a == null ? null : a.Value;
				}
			}
		}
	}
}
