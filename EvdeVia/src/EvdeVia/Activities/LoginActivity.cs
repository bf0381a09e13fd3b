/*
 * Login screen that logs in from the sign-in button, from the keyboard action on the password
 * field, or straight after a successful registration. DoLogin shows a progress dialog and
 * authenticates on a background task. Back on the UI thread it dismisses the dialog and, on
 * success, hands the response data to JalleNiaServiceClientFactory.CompleteAuthorization and
 * finishes. On failure, banned members get their own handling and everyone else gets an alert.
 * Pressing back calls CompleteAuthorization with null and false instead.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Content;
using Android.Graphics;

namespace EvdeVia.Activities
{
	using System;

	using Com.Actionbarsherlock.App;

	using JalleNia.Mobile.SharedCode;
	using JalleNia.Mobile.SharedCode.DataContract;
	using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

	using EvdeVia.Fragments;
	using EvdeVia.ServiceContract.Impl;

	/// <summary>
	/// Listing these changes keeps Android from recreating the activity on rotation or keyboard
	/// changes, so the fields and any open progress dialog survive them.
	/// </summary>
	[Activity(Label = "Login", Icon = "@drawable/icon", ConfigurationChanges = global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.Orientation)]
	public class LoginActivity : SherlockFragmentActivity,
		global::Android.Widget.TextView.IOnEditorActionListener,
		IAnalyticAware
	{
		/// <summary>
		/// This request code is passed when RegistrationActivity is started for a result.
		/// </summary>
		const int RegistrationActivityRequestCode = 1;


		/// <summary>
		/// Holds the dialog of the latest DoLogin call, and each call replaces it.
		/// </summary>
		ProgressDialog progress;
		EditText passwordEditText;
		EditText userNameEditText;
		Button buttonRegistration;

		public Com.Google.Analytics.Tracking.Android.GoogleAnalytics AnalyticsInstance { get; set; }
		public Com.Google.Analytics.Tracking.Android.Tracker AnalyticsTracker { get; set; }

		/// <summary>
		/// The keyboard's action comes with no key event and logs in; of an Enter key only the
		/// key-down event does, so one key press does not log in twice.
		/// </summary>
		public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
		{
			// A null KeyEvent means the keyboard's action button was used.
			if(e == null || e.Action == KeyEventActions.Down)
			{
				this.DoLogin (this.userNameEditText.Text, this.passwordEditText.Text);
				return true;
			}

			return false;
		}

		protected override void OnCreate (Bundle bundle)
		{
			this.SetTheme(Resource.Style.Theme_Sherlock_Dark_DarkActionBar);
			base.OnCreate (bundle);
			this.SetContentView (Resource.Layout.login);

			var login = FindViewById<Button> (Resource.Id.buttonSignIn);
			passwordEditText = FindViewById<EditText> (Resource.Id.passwordText);
			userNameEditText = FindViewById<EditText> (Resource.Id.userNameText);

			// MOBILE-19 Registration button
			this.buttonRegistration = FindViewById<Button>(Resource.Id.buttonRegistration);

			var forgotPassword = FindViewById<TextView> (Resource.Id.forgotPassword);
			forgotPassword.Click += (sender, e) => 
				this.StartActivity (typeof(ResetPasswordActivity));

			// MOBILE-19 Registration button
			this.buttonRegistration.Click += (object sender, EventArgs args) =>
			{
				var registrationIntent = new Intent(this, typeof(RegistrationActivity));
				this.StartActivityForResult(registrationIntent, RegistrationActivityRequestCode);
			};

			// Only the password field listens, so the keyboard action on the user name field does
			// not log in.
			this.passwordEditText.SetOnEditorActionListener(this);

			login.Click += (sender, args) => this.DoLogin (this.userNameEditText.Text, this.passwordEditText.Text);

            this.SetupAnalytics(this);
		}

		protected override void OnStart ()
		{
			base.OnStart ();

			this.AnalyticsTracker.SendView ("Login");
		}

		/// <summary>
		/// Leaving without logging in releases the service call that waits for the login.
		/// </summary>
		public override void OnBackPressed ()
		{
			// Null data with false is the outcome reported when the user leaves without logging
			// in.
			JalleNiaServiceClientFactory.CompleteAuthorization(null, false);
			base.OnBackPressed ();
		}

		// MOBILE-19 Restore userName and password from RegistrationActivity
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			// A successful registration returns "userName" and "password" extras. They fill both
			// fields and are used to log in at once.
			if (resultCode == Result.Ok)
			{
				var userName = data.GetStringExtra("userName");
				this.userNameEditText.Text = userName;

				var password = data.GetStringExtra("password");
				this.passwordEditText.Text = password;

				this.DoLogin(userName, password);
			}
		}

		void DoLogin(string userName, string password)
		{
			// The dialog is dismissed on the UI thread once the service call returns, or at once
			// when it fails.
			progress = ProgressDialog.Show (this, "Logging in", "Please Wait...", true);

			TaskFactory.StartNew (() =>
			{
			    var serviceClient = JalleNiaServiceClient.Factory.Create();
			    // This is a blocking call, made on the background task rather than the UI thread.
			    var response = serviceClient.Authenticate(userName, password);

				this.RunOnUiThread (() => {
					progress.Dismiss();
					if (response.Success)
					{
						// The successful login data goes with true to whatever waits on
						// authorization, and then the screen closes.
						JalleNiaServiceClientFactory.CompleteAuthorization(response.Data, true);
						this.Finish();
					} 
					else 
					{
					    // The failed response and the last URL are turned into an exception so a
					    // banned member can be told apart from other failures.
					    var exception = JalleNiaServiceClient.CreateExceptionFromServiceResponse(
                            response, serviceClient.LastExecutedUrlInfo);

					    var wlsMemberBannedException = exception as NorrimexMemberBannedException;
					    if (wlsMemberBannedException != null)
					    {
					        TaskFactory.HandleBannedMembers(this, wlsMemberBannedException);
					    }
					    else
					    {

					        // The server's message is shown when present; otherwise the fallback
					        // text includes the error code.
					        NorrimexDialog.Alert(this, "Login failed",
						        response.Error.ErrorMessage
						        ?? string.Format("Invalid user name or password. Please try again.\n Server returned: {0}", response.Error.ErrorCode ), null);
					    }
					}
				});
			}, this, progress, null);
		}
	}
}
