using Android.Content;

namespace EvdeVia
{
    public static class ExceptionHandler
    {
        /// <summary>
        /// Sends the error report by e-mail to the forum's incoming address (its email_in
        /// setting), through the mail app the user picks.
        /// </summary>
        public static void ReportException(System.Exception exception)
        {
            var email = new Intent(Intent.ActionSend);
            email.SetType("plain/text");
            email.PutExtra(Intent.ExtraEmail, new[] { JalleNia.Mobile.SharedCode.Config.EmailIn });
            email.PutExtra(Intent.ExtraSubject, "Error report: " + exception.GetType().Name);
            email.PutExtra(Intent.ExtraText, exception.ToString());

            var chooser = Intent.CreateChooser(email, "Send error report");
            chooser.AddFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(chooser);
        }
    }
}
