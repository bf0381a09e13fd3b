// Stand-in for Android.Text (Html, ISpanned, SpannableStringBuilder, SpanTypes, TextChangedEventArgs) and Android.Text.Style.TextAppearanceSpan.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;

namespace Android.Text
{
	public interface ISpanned : Java.Lang.ICharSequence
	{
	}

	[Flags]
	public enum SpanTypes
	{
		ExclusiveExclusive = 33,
	}

	public class SpannableStringBuilder : Java.Lang.Object, ISpanned
	{
		readonly string text;

		public SpannableStringBuilder (string text)
		{
			this.text = text ?? "";
		}

		/// <summary>
		/// Spans are discarded here, unlike Android, which keeps them to style the text.
		/// </summary>
		public void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
		}

		public override string ToString ()
		{
			return text;
		}
	}

	public static class Html
	{
		/// <summary>
		/// Tags are stripped without styling here, unlike Android, which turns them into spans.
		/// </summary>
		public static ISpanned FromHtml (string source)
		{
			string text = Regex.Replace (source ?? "", "<br\\s*/?>", "\n", RegexOptions.IgnoreCase);
			return new SpannableStringBuilder (WebUtility.HtmlDecode (Regex.Replace (text, "<[^>]*>", "")));
		}
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs (IEnumerable<char> text)
		{
			Text = text;
		}

		public IEnumerable<char> Text { get; private set; }
	}
}

namespace Android.Text.Style
{
	public class TextAppearanceSpan : Java.Lang.Object
	{
		public TextAppearanceSpan (Context context, int appearance)
		{
			Appearance = appearance;
		}

		public int Appearance { get; private set; }
	}
}
