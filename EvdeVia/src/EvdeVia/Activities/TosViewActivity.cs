using Android.App;
using Android.OS;
using Android.Webkit;

namespace EvdeVia.Activities
{
    /// <summary>
    /// Shows the Terms of Service page at the URL it is given.
    /// </summary>
    [Activity(Label = "Terms of Service")]
    public class TosViewActivity : BaseActivity
    {
        public const string TosUrlKey = "TosUrl";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var webView = new WebView(this);
            SetContentView(webView);
            webView.LoadUrl(Intent.GetStringExtra(TosUrlKey));
        }
    }
}
