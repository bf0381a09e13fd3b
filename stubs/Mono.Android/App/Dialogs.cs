// Stand-in for Android.App.Dialog, AlertDialog(.Builder) and ProgressDialog: dialogs kept as state; a shown one is kept by Host
// for the device to read and press.
using System;
using Android.Content;
using Android.Views;

namespace Android.App
{
	public class Dialog : Java.Lang.Object
	{
		public Dialog ()
		{
		}


		public bool IsShowing { get; internal set; }
		internal bool Cancelable { get; set; } = true;
		internal Context Owner { get; set; }

		public event EventHandler DismissEvent;

		public virtual void Show ()
		{
			IsShowing = true;
			Host.ShowDialog (this, true);
		}

		public virtual void Dismiss ()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			Host.ShowDialog (this, false);
			if (DismissEvent != null)
				DismissEvent (this, EventArgs.Empty);
		}
	}

	public class AlertDialog : Dialog
	{
		public string Title { get; internal set; }
		public string Message { get; internal set; }
		public View View { get; internal set; }
		public string PositiveText { get; internal set; }
		public string NegativeText { get; internal set; }
		public string NeutralText { get; internal set; }
		public EventHandler<DialogClickEventArgs> PositiveHandler { get; internal set; }
		public EventHandler<DialogClickEventArgs> NegativeHandler { get; internal set; }
		public EventHandler<DialogClickEventArgs> NeutralHandler { get; internal set; }

		// The device presses a button by its text: its handler runs, then the dialog closes.
		internal bool Press (string text)
		{
			EventHandler<DialogClickEventArgs> handler;
			int which;
			if (text == PositiveText) {
				handler = PositiveHandler;
				which = -1;
			} else if (text == NegativeText) {
				handler = NegativeHandler;
				which = -2;
			} else if (text == NeutralText) {
				handler = NeutralHandler;
				which = -3;
			} else {
				return false;
			}
			if (handler != null)
				handler (this, new DialogClickEventArgs (which));
			Dismiss ();
			return true;
		}

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog = new AlertDialog ();

			public Builder (Context context)
			{
				dialog.Owner = context;
			}

			public Builder SetTitle (string title)
			{
				dialog.Title = title;
				return this;
			}

			public Builder SetMessage (string message)
			{
				dialog.Message = message;
				return this;
			}

			public Builder SetView (View view)
			{
				dialog.View = view;
				return this;
			}

			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.PositiveText = text;
				dialog.PositiveHandler = handler;
				return this;
			}

			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.NegativeText = text;
				dialog.NegativeHandler = handler;
				return this;
			}

			public Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.NeutralText = text;
				dialog.NeutralHandler = handler;
				return this;
			}

			/// <summary>
			/// Returns the one dialog this builder fills, so later setters still change it;
			/// Android's create builds a new dialog on each call.
			/// </summary>
			public AlertDialog Create ()
			{
				return dialog;
			}

			public AlertDialog Show ()
			{
				dialog.Show ();
				return dialog;
			}
		}
	}

	public class ProgressDialog : AlertDialog
	{
		public static ProgressDialog Show (Context context, string title, string message)
		{
			return Show (context, title, message, false);
		}

		/// <summary>
		/// The indeterminate argument is ignored in this stub; Android's ProgressDialog applies it
		/// to the dialog.
		/// </summary>
		public static ProgressDialog Show (Context context, string title, string message, bool indeterminate)
		{
			var dialog = new ProgressDialog { Title = title, Message = message, Owner = context, Cancelable = false };
			dialog.Show ();
			return dialog;
		}
	}
}
