/*
 * Supplies a ListView with 100000 rows, each item being its position as a string, with every row
 * inflated from one layout.
 */
using Android.Views;
using Android.Widget;

namespace ListViewGrefHandleLeak
{
	/// <summary>
	/// Simple list adapter. Does nothing - just returns larger and larger numbers.
	/// </summary>
	public class SimpleListAdapter : BaseAdapter<string>
	{
		Android.App.Activity context;
		int layoutId;

		public SimpleListAdapter(Android.App.Activity context, int layoutId)
		{
			this.context = context;
			this.layoutId = layoutId;
		}

		public override string this[int position]
		{
			get { return position.ToString (); }
		}

		public override int Count
		{
			get { return 100000; }
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// A recycled row is returned unchanged; a new row is inflated without attaching it to
			// parent, because the ListView attaches it.
			if (convertView != null)
				return convertView;

			return context.LayoutInflater.Inflate(this.layoutId, parent, false);
		}
	}
}
