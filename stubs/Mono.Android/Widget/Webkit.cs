// Stand-in for Android.Webkit.WebView: keeps the URL it was asked to load.
using Android.Content;

namespace Android.Webkit
{
	public class WebView : Android.Widget.FrameLayout
	{
		public WebView (Context context) : base (context) { }

		public string Url { get; private set; }

		public virtual void LoadUrl (string url)
		{
			Url = url;
		}

		internal override void DumpState (System.Text.StringBuilder sb)
		{
			if (Url != null)
				sb.Append (" url=").Append (Url);
		}
	}
}
