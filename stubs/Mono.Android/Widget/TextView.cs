// Stand-in for Android.Widget's text views (TextView, EditText, Button, CompoundButton, CheckBox, RadioButton, CheckedTextView).
using System;
using System.Text;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	public class TextView : View
	{
		string text = "";
		Java.Lang.ICharSequence textFormatted;

		public TextView (Context context) : base (context) { }
		public TextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public TextView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }
		protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public string Hint { get; set; }
		public Color TextColor { get; private set; }
		public int TextAppearance { get; private set; }
		public IOnEditorActionListener OnEditorActionListener { get; private set; }
		internal bool IsPassword { get; set; }

		public string Text {
			get { return text; }
			// TextChanged is raised only when the text actually differs, whereas Android notifies
			// its text watchers on every SetText, even when the text is the same.
			set {
				string old = text;
				text = value ?? "";
				textFormatted = null;
				if (old != text && TextChanged != null)
					TextChanged (this, new TextChangedEventArgs (text));
			}
		}

		public Java.Lang.ICharSequence TextFormatted {
			get { return textFormatted ?? new Java.Lang.String (text); }
			set {
				Text = value == null ? "" : value.ToString ();
				textFormatted = value;
			}
		}

		public void Append (string value)
		{
			Text = text + value;
		}

		public void SetOnEditorActionListener (IOnEditorActionListener l)
		{
			OnEditorActionListener = l;
		}

		// The IME action key (Enter): the listener gets a key-down event, then a key-up event.
		public void OnEditorAction (ImeAction actionCode)
		{
			if (OnEditorActionListener == null)
				return;
			OnEditorActionListener.OnEditorAction (this, actionCode, new KeyEvent (KeyEventActions.Down));
			OnEditorActionListener.OnEditorAction (this, actionCode, new KeyEvent (KeyEventActions.Up));
		}

		internal override void DumpState (StringBuilder sb)
		{
			string shown = IsPassword ? new string ('*', text.Length) : text;
			if (shown.Length > 0)
				sb.Append (' ').Append (Quote (shown));
			if (!string.IsNullOrEmpty (Hint))
				sb.Append (" hint=").Append (Quote (Hint));
			if (TextAppearance != 0)
				sb.Append (" style=@style/").Append (ResourceTable.GetName (TextAppearance));
		}

		/// <summary>
		/// This only records the style id and applies nothing, whereas Android sets the text's
		/// size, color and typeface from that style.
		/// </summary>
		public void SetTextAppearance (Context context, int resid)
		{
			TextAppearance = resid;
		}

		public void SetTextColor (Color color)
		{
			TextColor = color;
		}

		public interface IOnEditorActionListener : IJavaObject
		{
			bool OnEditorAction (TextView v, ImeAction actionId, KeyEvent e);
		}
	}

	public class EditText : TextView
	{
		public EditText (Context context) : base (context) { }
	}

	public class Button : TextView
	{
		public Button (Context context) : base (context) { }
	}

	public class CompoundButton : Button
	{
		public CompoundButton (Context context) : base (context) { }

		bool isChecked;

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public void Toggle ()
		{
			Checked = !Checked;
		}


		public override bool PerformClick ()
		{
			Toggle ();
			return base.PerformClick ();
		}

		internal override void DumpState (StringBuilder sb)
		{
			base.DumpState (sb);
			sb.Append (isChecked ? " [x]" : " [ ]");
		}

		public bool Checked {
			get { return isChecked; }
			set {
				if (isChecked == value)
					return;
				isChecked = value;
				if (CheckedChange != null)
					CheckedChange (this, new CheckedChangeEventArgs (value));
			}
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs (bool isChecked)
			{
				IsChecked = isChecked;
			}

			public bool IsChecked { get; private set; }
		}
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox (Context context) : base (context) { }
	}

	public class RadioButton : CompoundButton
	{
		public RadioButton (Context context) : base (context) { }

		// A tap checks a radio button (it never unchecks it), and its RadioGroup unchecks the others.
		public override bool PerformClick ()
		{
			var group = Parent as RadioGroup;
			for (int i = 0; group != null && i < group.ChildCount; i++) {
				var other = group.GetChildAt (i) as RadioButton;
				if (other != null && other != this)
					other.Checked = false;
			}
			return Checked || base.PerformClick ();
		}
	}

	public class CheckedTextView : TextView
	{
		public CheckedTextView (Context context) : base (context) { }

		public bool Checked { get; set; }
		public int CheckMarkDrawable { get; private set; }

		internal override void DumpState (StringBuilder sb)
		{
			base.DumpState (sb);
			if (Checked || CheckMarkDrawable != 0)
				sb.Append (Checked ? " [x]" : " [ ]");
		}

		public void SetCheckMarkDrawable (int resid)
		{
			CheckMarkDrawable = resid;
		}
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}

	public class Toast : Java.Lang.Object
	{
		public string Text { get; private set; }
		public ToastLength Duration { get; private set; }

		public static Toast MakeText (Context context, string text, ToastLength duration)
		{
			return new Toast { Text = text, Duration = duration };
		}

		public virtual void Show ()
		{
			Android.App.Host.ShowToast (Text);
		}
	}
}
