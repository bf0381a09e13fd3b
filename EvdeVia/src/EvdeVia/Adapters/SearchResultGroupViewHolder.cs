/*
 * Fills a search group header row with the upper-case title of the group's application and its
 * total result count.
 */
using System.Globalization;
using Android.App;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters
{
    public class SearchResultGroupViewHolder : AbstractViewHolder<SearchResult>
    {
        private TextView textViewDataType;
        private TextView textViewResultsCount;

        public SearchResultGroupViewHolder(Activity context, SearchResult data, View view)
            : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            textViewDataType = view.FindViewById<TextView>(Resource.Id.search_data_type_text_view);
            textViewResultsCount = view.FindViewById<TextView>(Resource.Id.search_total_results_text_view);
        }

        public override void BindViewData(SearchResult data)
        {
            // ToUpperInvariant gives the same casing whatever the device's culture.
            textViewDataType.Text = data.GetApplicationTitle().ToUpperInvariant();
            // The shown count is the service's TotalResults, not the number of rows loaded so far.
            textViewResultsCount.Text = data.TotalResults.ToString(CultureInfo.InvariantCulture);
        }
    }
}
