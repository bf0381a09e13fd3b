/*
 * Collects an email, a user name, a password with its confirmation, and server-defined custom
 * fields, then registers a new account. Each field has an indicator image whose Tag holds the
 * current error text: a null Tag means valid, and tapping the image shows the text. Password
 * checks run locally. Email and user name checks go to the server through a per-field queue and a
 * shared AutoResetEvent, so one server check runs at a time and only the latest typed value per
 * field is checked. Custom fields are fetched in the background, and the supported ones get views
 * that are tracked for readiness and submission. A successful registration returns the user name
 * and password to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Widget;
using Android.Views;
using EvdeVia.Fragments;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

namespace EvdeVia.Activities
{
    [Activity(Label = "Registration Activity")]
    public partial class RegistrationActivity : Activity
    {
        /// <summary>
        /// Register compares the result status only with RegistrationSuccess. Any other status
        /// shows the server's message and keeps the form open.
        /// </summary>
        public const string RegistrationSuccess = "Success";
        public const string RegistrationAdminApproval = "PendingAdminApproval";
        public const string RegistrationEmailApproval = "PendingEmailApproval";
        public const string FlaggedAsSpam = "FlaggedAsSpam";
        
        /// <summary>
        /// Each image's Tag is also that field's validation state. It is null when the field is
        /// valid and holds the error text otherwise.
        /// </summary>
        private ImageView emailValidImage;
        private ImageView userNameValidImage;
        private ImageView passwordValidImage;
        private ImageView passwordConfirmValidImage;
        private EditText emailEdit;
        private EditText userNameEdit;
        private EditText passwordEdit;
        private EditText passwordConfirmEdit;
        private Button registerButton;
        private TextView tosTextView;

        private bool IsReadyToRegister
        {
            get
            {
                // If all current validation indicators have empty tags, and all required custom fields are filled - ready for registration
                return emailValidImage.Tag == null && userNameValidImage.Tag == null && passwordValidImage.Tag == null && passwordConfirmValidImage.Tag == null &&
                       customFieldViews.Where(cf => cf.Field.IsRequired).All(cf => cf.HasValue());
            }
        }

        /// <summary>
        /// Keyed by the indicator image's view id. It holds the latest value and the server check
        /// waiting for each field, with at most one entry per field.
        /// </summary>
        private readonly Dictionary<int, Tuple<string, Func<string, ValidationResponse>>> validationRequestsQueue = new Dictionary<int, Tuple<string, Func<string, ValidationResponse>>>();
        /// <summary>
        /// Starts signalled so the first check runs at once; each wait lets one check through and
        /// resets it, so checks run one at a time.
        /// </summary>
        public AutoResetEvent validationWaitEvent = new AutoResetEvent(true);

        /// <summary>
        /// Pairs a server field description with its input view. View is the EditText or the
        /// Spinner itself, not the row that wraps it, so the casts in HasValue and
        /// SetCustomFieldValues hold.
        /// </summary>
        private class CustomFieldView
        {
            public CustomField Field { get; set; }
            public View View { get; set; }
            
            public bool HasValue()
            {
                if (Field == null || View == null)
                {
                    return false;
                }

                switch (Field.FieldType)
                {
                    case "input":
                    case "textarea":
                        // Whitespace-only text counts as no value.
                        return !String.IsNullOrWhiteSpace(((EditText)View).Text);
                    case "drop":
                        // -1 is the Spinner's position when nothing is selected.
                        return ((Spinner)View).SelectedItemPosition != -1;
                }

                // A field of any other type never counts as filled.
                return false;
            }
        }
        /// <summary>
        /// CreateCustomFieldView fills this list as it builds views. IsReadyToRegister and
        /// SetCustomFieldValues read it.
        /// </summary>
        private readonly List<CustomFieldView> customFieldViews = new List<CustomFieldView>(); 

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Register);

            registerButton = FindViewById<Button>(Resource.Id.RegisterNewAccountButton);
            var cancelButton = FindViewById<Button>(Resource.Id.RegisterCancelButton);
            tosTextView = FindViewById<TextView>(Resource.Id.TOSTextView);

            // Add tappable the links functionality
            var baseText = tosTextView.Text;
            var updatedString = new Android.Text.SpannableStringBuilder(baseText);
            // The style runs from the first "Terms of Service" to the end of the text. The click
            // handler below is on the whole TextView, not only on that span.
            updatedString.SetSpan(new TextAppearanceSpan(this, Resource.Style.TextAppearance_Norrimex_TosLink), 
                baseText.IndexOf("Terms of Service", StringComparison.Ordinal), baseText.Length, SpanTypes.ExclusiveExclusive);
            
            tosTextView.TextFormatted = updatedString;
            tosTextView.Clickable = true;
            tosTextView.Click += (sender, args) =>
                {
                    var viewTos = new Intent(this, typeof (TosViewActivity));
                    viewTos.PutExtra("TosUrl", "http://app.board.example/index.php?app=REST_Service&module=links&section=links&do=tos");
                    StartActivity(viewTos);
                };

            // The button stays disabled until a success finds IsReadyToRegister true.
            registerButton.Enabled = false;

            cancelButton.Click += Cancel;
            registerButton.Click += Register;

            emailValidImage = FindViewById<ImageView>(Resource.Id.EmailValidImage);
            userNameValidImage = FindViewById<ImageView>(Resource.Id.UserNameValidImage);
            passwordValidImage = FindViewById<ImageView>(Resource.Id.PasseordValidImage);
            passwordConfirmValidImage = FindViewById<ImageView>(Resource.Id.PasswordConfirmationValidImage);

            emailValidImage.Click += (sender, args) => ShowValidationError(emailValidImage);
            userNameValidImage.Click += (sender, args) => ShowValidationError(userNameValidImage);
            passwordValidImage.Click += (sender, args) => ShowValidationError(passwordValidImage);
            passwordConfirmValidImage.Click += (sender, args) => ShowValidationError(passwordConfirmValidImage);

            // These starting error texts keep a fresh form from being ready. Tapping an indicator
            // explains what is missing.
            emailValidImage.Tag = "Please enter a valid email address";
            userNameValidImage.Tag = "Please enter a valid user name";
            passwordValidImage.Tag = "Please enter a valid password";
            passwordConfirmValidImage.Tag = "Please confirm the password";

            emailEdit = FindViewById<EditText>(Resource.Id.EmailEdit);
            // args.Text is a character sequence and is copied into a string. Every text change
            // triggers a new validation.
            emailEdit.TextChanged += (sender, args) => ValidateEmail(new string(args.Text.ToArray()));

            userNameEdit = FindViewById<EditText>(Resource.Id.UserNameEdit);
            userNameEdit.TextChanged += (sender, args) => ValidateUserName(new string(args.Text.ToArray()));

            passwordEdit = FindViewById<EditText>(Resource.Id.PasswordEdit);
            passwordEdit.TextChanged += (sender, args) => ValidatePassword(new string(args.Text.ToArray()));

            passwordConfirmEdit = FindViewById<EditText>(Resource.Id.PasswordConfirmationEdit);
            passwordConfirmEdit.TextChanged += (sender, args) => ValidatePasswordConfirmation(new string(args.Text.ToArray()));

            // This is called after the fixed fields are wired. Until its UI callback adds the
            // views, customFieldViews is empty.
            LoadCustomFields();
        }

        void Cancel(object sender, EventArgs e)
        {
            NorrimexDialog.Confirmation(this, "Confirm", "Are you sure you want to cancel registration?", Finish);
        }

        private void LoadCustomFields()
        {
            // The dialog is dismissed inside the UI callback, after the fields have been added, or
            // at once when loading them fails.
            var dialog = ShowWaitDialog("Getting custom fields", "Loading controls");

            TaskFactory.StartNew(() =>
                {
                    var customFieldsList = JalleNiaServiceClient.Factory.Create().GetCustomFields();

                    RunOnUiThread(() =>
                        {
                            var registrationScrollView = FindViewById<LinearLayout>(Resource.Id.RegistrationScrollView);

                            // Unsupported types come back as null and are never tracked, so they
                            // neither show nor block registration.
                            foreach (var customField in customFieldsList)
                            {
                                var viewToAdd = CreateCustomFieldView(customField);

                                if (viewToAdd == null)
                                {
                                    continue; // Not a supported custom field
                                }

                                // Each view is appended after the existing children, in the order
                                // the server returned the fields.
                                registrationScrollView.AddView(viewToAdd, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                            }

                            dialog.Dismiss();
                        });
                }, this, dialog, null);
        }

        /// <summary>
        /// Copies the current input into each tracked CustomField and returns those fields. For a
        /// drop field the value is the option at the spinner's position; for example, position 2
        /// gives Options[2].Value. Other types hit continue and are left out of the result.
        /// </summary>
        IEnumerable<CustomField> SetCustomFieldValues()
        {
            var result = new List<CustomField>();

            foreach (var customfieldView in customFieldViews)
            {
                switch (customfieldView.Field.FieldType)
                {
                    case "input":
                    case "textarea":
                        customfieldView.Field.Value = ((EditText) customfieldView.View).Text;
                        break;
                    case "drop":
                        customfieldView.Field.Value = customfieldView.Field.Options[((Spinner) customfieldView.View).SelectedItemPosition].Value;
                        break;
                    default:
                        continue;
                }

                result.Add(customfieldView.Field);
            }
            return result;
        }

        public View CreateCustomFieldView(CustomField field)
        {
            // "check" and "radio" break out to the null return, so they are neither shown nor
            // tracked.
            switch (field.FieldType)
            {
                case "check":
                case "radio":
                    break;
                case "input":
                case "textarea":
                    var editField = new EditText(this)
                        {
                            Hint = field.Label,
                            Id = field.Key.GetHashCode()
                        };
                    customFieldViews.Add(new CustomFieldView { Field = field, View = editField});
                    return editField;
                case "drop":
                    // The label and spinner sit in one horizontal row. Only the spinner is
                    // tracked, while the whole row is returned for the layout.
                    var dropDownField = new LinearLayout(this) { Orientation = Android.Widget.Orientation.Horizontal};

                    var arrayAdapter = new ArrayAdapter(this, Resource.Layout.SpinnerCustomDropDown, field.Options);
                    
                    var spinner = new Spinner(this);
                    var textField = new TextView(this) {Text = field.Label + ": "};

                    dropDownField.SetPadding(7, 4, 0, 0);
                    spinner.Id = field.Key.GetHashCode();
                    spinner.Adapter = arrayAdapter;
                    textField.SetTextAppearance(this, Resource.Style.TextAppearance_Norrimex_FormElementText);
                    dropDownField.AddView(textField, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                    dropDownField.AddView(spinner, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

                    customFieldViews.Add(new CustomFieldView { Field = field, View = spinner });

                    return dropDownField;
            }

            return null;
        }

        private void ShowValidationError(ImageView imageView)
        {
            // A null Tag means the field is valid and there is nothing to show.
            if (imageView.Tag == null)
            {
                return;
            }

            Toast.MakeText(this, imageView.Tag.ToString(), ToastLength.Long).Show();
        }

        private void ValidateEmail(string email)
        {
            // Only non-blank text with an "@" goes to the server. For example, "ab" fails locally
            // without a server call, while "a@" is sent for checking.
            var basicValid = !String.IsNullOrWhiteSpace(email) && email.Contains("@");

            if (basicValid)
            {
                DoServiceValidation(email, emailValidImage, JalleNiaServiceClient.Factory.Create().CheckEmail);
            }
            else
            {
                SetValidationError(emailValidImage, "Not a valid email address");
            }
        }

        private void ValidateUserName(string userName)
        {
            var basicValid = !String.IsNullOrWhiteSpace(userName);

            if (basicValid)
            {
                DoServiceValidation(userName, userNameValidImage, JalleNiaServiceClient.Factory.Create().CheckUserName);
            }
            else
            {
                SetValidationError(userNameValidImage, "User name can't be empty");
            }
        }

        private void ValidatePassword(string password)
        {
            // Example: "ab" (length 2) fails, and a 3-character password passes.
            var basicValid = password.Length > 2 && password.Length < 32;

            if (basicValid)
            {
                SetValidationSuccess(passwordValidImage);
            }
            else
            {
                SetValidationError(passwordValidImage, "The password must be between 3 and 32 characters long.");
            }

            // The confirmation is rechecked because the password changed. Otherwise a confirmation
            // that matched the old password would stay marked valid.
            ValidatePasswordConfirmation(passwordConfirmEdit.Text);
        }

        private void ValidatePasswordConfirmation(string passwordConfirmation)
        {
            var password = passwordEdit.Text;

            // This is an exact, case-sensitive match. A blank password never counts as confirmed,
            // even when the confirmation is also blank.
            bool basicValid = !String.IsNullOrWhiteSpace(password) && password.Equals(passwordConfirmation);

            if (basicValid)
            {
                SetValidationSuccess(passwordConfirmValidImage);
            }
            else
            {
                SetValidationError(passwordConfirmValidImage, "Passwords do not match");
            }
        }

        private void DoServiceValidation(string validatingData, ImageView validationImageView, Func<string, ValidationResponse> serverValidationAction)
        {
            Tuple<string, Func<string, ValidationResponse>> validation;
            // The indicator's view id serves as the field key, so email and user name requests
            // queue separately.
            var validationKey = validationImageView.Id;

            // The queue is shared with the validation tasks, so it is only used under its lock.
            // Once a check is already queued for this field, only its value is replaced and no
            // second task starts.
            lock (validationRequestsQueue)
            {
                if (validationRequestsQueue.TryGetValue(validationKey, out validation))
                {
                    validationRequestsQueue[validationKey] = Tuple.Create(validatingData, serverValidationAction);
                    return;
                }
                else
                {
                    validationRequestsQueue.Add(validationKey, Tuple.Create(validatingData, serverValidationAction));
                }
            }


            // Only the first queued request for a field starts a task. Edits made before that task
            // takes the entry only replace its value. For example, "a@" starts a task, and a quick
            // "a@b" replaces it, so the task checks "a@b".
            TaskFactory.StartNew(() =>
                {
                    validationWaitEvent.WaitOne();

                    lock (validationRequestsQueue)
                    {
                        // Once the entry is removed, the next edit to this field queues again and
                        // starts a new task.
                        validation = validationRequestsQueue[validationKey];
                        validationRequestsQueue.Remove(validationKey);
                    }

                    // The wait above and Set after the call let only one server check run at a time
                    // across all fields; Set runs even when the call fails.
                    ValidationResponse validationResult;
                    try
                    {
                        validationResult = validation.Item2(validation.Item1);
                    }
                    finally
                    {
                        validationWaitEvent.Set();
                    }

                    // The outcome is applied on the UI thread because it changes the indicator and
                    // the register button.
                    RunOnUiThread(() =>
                        {
                            if (validationResult.IsValid)
                            {
                                SetValidationSuccess(validationImageView);
                            }
                            else
                            {
                                // When the server gives no error text, this fixed message is used
                                // for every field checked this way.
                                var errorMessage = !String.IsNullOrWhiteSpace(validationResult.ErrorMessage) 
                                    ? validationResult.ErrorMessage 
                                    : "Email entered is not valid according to the server validation procedure.";

                                SetValidationError(validationImageView, errorMessage);
                            }
                        });
                }, this, null);
        }

        private void SetValidationSuccess(ImageView validationImageView)
        {
            // The online presence icon marks the field as valid. Clearing the Tag takes it out of
            // IsReadyToRegister's blocking checks.
            validationImageView.SetImageResource(Android.Resource.Drawable.PresenceOnline);
            validationImageView.Tag = null;
            
            // Only a success can enable the button; an error disables it and sets a Tag, which
            // keeps IsReadyToRegister false on later checks.
            registerButton.Enabled = IsReadyToRegister;
        }
        
        /// <summary>
        /// Sets the Tag and disables the register button; a non-null Tag keeps
        /// IsReadyToRegister false the next time a success checks it.
        /// </summary>
        private void SetValidationError(ImageView validationImageView, string errorString)
        {
            // The busy presence icon marks the error.
            validationImageView.SetImageResource(Android.Resource.Drawable.PresenceBusy);
            registerButton.Enabled = false;
            using (var errorText = new Java.Lang.String(errorString))
            {
                // The Tag holds the message as a Java string, and ShowValidationError turns it
                // back into text with ToString.
                validationImageView.Tag = errorText;
            }
        }

        private void Register(object sender, EventArgs e)
        {
            // The form values are read on the UI thread before the background call.
            var email = emailEdit.Text;
            var userName = userNameEdit.Text;
            var password = passwordEdit.Text;

            // The custom field values are copied before the wait dialog appears.
            var customFields = SetCustomFieldValues();

            // Render our data and call registration service
            var dialog = ShowWaitDialog("Registering new user", "Please wait");

            TaskFactory.StartNew(() =>
                {
                    var result = JalleNiaServiceClient.Factory.Create().RegisterUser(email, userName, password, customFields);

                    RunOnUiThread(() =>
                        {
                            dialog.Dismiss();
                            
                            // Both the Success flag and the exact status must match. For example,
                            // a successful call with status PendingEmailApproval shows the server
                            // message and keeps the form open.
                            if (result.Success && result.Status == RegistrationSuccess)
                            {
                                Toast.MakeText(this, "Successfully registered!", ToastLength.Long).Show();

                                var intent = new Intent();
                                // The caller gets the credentials in the "userName" and "password"
                                // extras, read again from the edit boxes at this point.
                                intent.PutExtra("userName", userNameEdit.Text);
                                intent.PutExtra("password", passwordEdit.Text);
                                SetResult(Result.Ok, intent);
                                Finish();
                            }
                            else
                            {
                                Toast.MakeText(this, result.Message, ToastLength.Long).Show();
                            }
                        });
                }, this, dialog, null);
        }
    }
}
