// Stand-in for Android.Graphics (Color, Matrix, Point, PointF) and Android.Graphics.Drawables.Drawable.
namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;

		public Color (int argb)
		{
			this.argb = argb;
		}

		public static Color Black { get { return new Color (unchecked ((int) 0xff000000)); } }
		public static Color LightGray { get { return new Color (unchecked ((int) 0xffd3d3d3)); } }
		public static Color Transparent { get { return new Color (0); } }
		public static Color White { get { return new Color (unchecked ((int) 0xffffffff)); } }
	}

	public class Matrix : Java.Lang.Object
	{
		public const int MtransX = 2;
		public const int MtransY = 5;

		readonly float[] v = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

		public void GetValues (float[] values)
		{
			System.Array.Copy (v, values, 9);
		}

		public void SetScale (float sx, float sy)
		{
			float[] scale = { sx, 0, 0, 0, sy, 0, 0, 0, 1 };
			System.Array.Copy (scale, v, 9);
		}

		public bool PostScale (float sx, float sy, float px, float py)
		{
			for (int i = 0; i < 3; i++) {
				v [i] *= sx;
				v [3 + i] *= sy;
			}
			v [MtransX] += px * (1 - sx);
			v [MtransY] += py * (1 - sy);
			return true;
		}

		public bool PostTranslate (float dx, float dy)
		{
			v [MtransX] += dx;
			v [MtransY] += dy;
			return true;
		}
	}

	public class Point : Java.Lang.Object
	{
		public int X;
		public int Y;
	}

	public class PointF : Java.Lang.Object
	{
		public float X;
		public float Y;

		public PointF ()
		{
		}

		public PointF (float x, float y)
		{
			X = x;
			Y = y;
		}

		public void Set (float x, float y)
		{
			X = x;
			Y = y;
		}

		public void Set (PointF p)
		{
			Set (p.X, p.Y);
		}
	}
}

namespace Android.Graphics.Drawables
{
	public abstract class Drawable : Java.Lang.Object
	{
		public virtual int IntrinsicHeight { get { return -1; } }
		public virtual int IntrinsicWidth { get { return -1; } }

		/// <summary>
		/// The bytes are kept without decoding, so unreadable image data still gives a drawable
		/// here, where Android returns null when it cannot decode the stream.
		/// </summary>
		public static Drawable CreateFromStream (System.IO.Stream stream, string srcName)
		{
			var bytes = new System.IO.MemoryStream ();
			stream.CopyTo (bytes);
			return new BitmapDrawable (bytes.ToArray (), srcName);
		}

		// A drawable resource; its source reads "@drawable/name".
		internal static Drawable FromResource (int id)
		{
			string name = Android.Views.ResourceTable.GetName (id) ?? id.ToString ("x");
			return new BitmapDrawable (null, "@" + Android.Views.ResourceTable.GetTypeName (id) + "/" + name.Substring (name.IndexOf (':') + 1));
		}
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable (byte[] data, string source)
		{
			Data = data;
			Source = source;
		}

		public byte[] Data { get; private set; }
		public string Source { get; private set; }
	}
}
