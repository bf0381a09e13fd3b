// Stand-in for Java.IO.File: a path wrapper over the local file system.
namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		readonly string path;

		public File (string path)
		{
			this.path = path;
		}

		public File (File parent, string child)
		{
			path = System.IO.Path.Combine (parent.Path, child);
		}

		public static string Separator {
			get { return System.IO.Path.DirectorySeparatorChar.ToString (); }
		}

		public string Path {
			get { return path; }
		}

		public string AbsolutePath {
			get { return System.IO.Path.GetFullPath (path); }
		}

		public string Name {
			get { return System.IO.Path.GetFileName (path); }
		}

		public bool Exists ()
		{
			return System.IO.File.Exists (path) || System.IO.Directory.Exists (path);
		}

		public bool Mkdirs ()
		{
			if (System.IO.Directory.Exists (path))
				return false;
			// A failure throws here, where Java's mkdirs returns false.
			System.IO.Directory.CreateDirectory (path);
			return true;
		}

		public override string ToString ()
		{
			return path;
		}
	}
}
