using Android.App;

namespace EvdeVia.Activities
{
    public partial class RegistrationActivity
    {
        /// <summary>
        /// Shows a wait dialog; the caller dismisses it.
        /// </summary>
        private ProgressDialog ShowWaitDialog(string title, string message)
        {
            return ProgressDialog.Show(this, title, message, true);
        }
    }
}
