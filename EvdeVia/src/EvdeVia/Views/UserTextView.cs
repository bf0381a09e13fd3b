/*
 * A TextView that carries a settable UserId through IHasUserId; its constructors only pass through
 * to TextView, and the attribute-based ones also call an empty Initialize.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace EvdeVia.Views
{
	public class UserTextView : TextView, IHasUserId
	{
		#region Constructors
		
		public UserTextView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize ();
		}
		
		public UserTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize ();
		}
		
		/// <summary>
		/// Used by the Xamarin runtime when it wraps an existing Java object.
		/// </summary>
		protected UserTextView(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
		
		public UserTextView(Context context) : base(context)
		{
		}
		
		#endregion
		
		public int UserId { get; set; }
		
		void Initialize()
		{
		}
	}
}
