/*
 * Shows search results in the Main layout through MainActivity.ShowSearchFragment. OnCreate sets
 * the action bar icon and title and shows results for the launching intent; with SingleTop, later
 * searches arrive through OnNewIntent and replace the results with a back stack entry. ShowResults
 * reads a query only from SEARCH intents and always adds GetSearchParameters, which subclasses use
 * for fixed searches.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Activities
{
    /// <summary>
    /// The app's searchable activity (MainActivity names it as its default searchable): a SEARCH
    /// intent shows its query's results. Subclasses show fixed searches through
    /// GetSearchParameters instead.
    /// </summary>
    [Activity(Label = "Search Results", Name = "evdevia.activities.SearchActivity", LaunchMode = LaunchMode.SingleTop,
        ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    [IntentFilter(new[] { Intent.ActionSearch })]
    [MetaData("android.app.searchable", Resource = "@xml/searchable")]
    public class SearchActivity : BaseSlidingMenuActivity
    {
        // Subclasses override this to show their own icon.
        protected virtual int ActionBarIcon { get { return Resource.Drawable.search; } }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Main);
            SupportActionBar.SetIcon(ActionBarIcon);
            SupportActionBar.Title = Title;

            // The first results get no back stack entry; only the ones from OnNewIntent do.
            ShowResults(Intent, false);
        }

        /// <summary>
        /// Null sends no extra parameters.
        /// </summary>
        protected virtual Dictionary<string, string> GetSearchParameters()
        {
            return null;
        }

        /// <summary>
        /// With SingleTop, a search started from this screen arrives here; Back returns to the
        /// previous results.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            ShowResults(intent, true);
        }

        private void ShowResults(Intent intent, bool isAddToBackStack)
        {
            string query = null;
            // Any other intent, such as a subclass's own launch, leaves the query null and keeps
            // the title set in OnCreate.
            if (Intent.ActionSearch.Equals(intent.Action))
            {
                query = intent.GetStringExtra("query");
                SupportActionBar.Title = "Search Results";
            }

            // GetSearchParameters is called for every search, so a subclass's parameters also
            // apply to searches started from this screen.
            MainActivity.ShowSearchFragment(SupportFragmentManager, query, SearchResult.ApplicationGlobal, null,
                GetSearchParameters(), isAddToBackStack);
        }

        public override bool OnCreateOptionsMenu(Com.Actionbarsherlock.View.IMenu menu)
        {
            NorrimexActionBarMenu.Add(menu, NorrimexActionMenuItem.Search);

            return true;
        }

        public override bool OnOptionsItemSelected(Com.Actionbarsherlock.View.IMenuItem menuItem)
        {
            if ((NorrimexActionMenuItemId)menuItem.ItemId == NorrimexActionMenuItemId.Search)
            {
                // Starting the search UI from this screen brings the new query back through
                // OnNewIntent, because of SingleTop.
                OnSearchRequested();
                return true;
            }

            return base.OnOptionsItemSelected(menuItem);
        }
    }
}
