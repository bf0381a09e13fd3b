/*
 * Shows search results for a query, an application, a content value and extra key/value
 * parameters, and opens a member profile or a topic when a result is tapped. On save these values
 * go into the Bundle, with each extra parameter stored under its own top-level key. OnCreate reads
 * them back. CreateAdapter builds the SearchAdapter from these fields whenever the base class
 * needs an adapter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Actionbarsherlock.App;
using EvdeVia.Activities;
using EvdeVia.Adapters;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Fragments
{
    public class SearchFragment : AbstractListFragment<SearchAdapter, SearchResultUnion<IHasTypeDiscriminator>>
    {
        /// <summary>
        /// A search parameter with one of these names would collide with these keys in the saved
        /// bundle.
        /// </summary>
        public const string BundleSearchQueryKey = "bundleSearchQueryKey";
        public const string BundleApplicationKey = "bundleApplicationKey";
        public const string BundleContentKey = "bundleContentKey";

        private string searchQuery;
        private string application;
        private string content;
        /// <summary>
        /// The four-argument constructor can replace this with null; OnCreate creates a new
        /// dictionary in that case.
        /// </summary>
        private Dictionary<string, string> searchParameters = new Dictionary<string, string>();

        public string Application { get { return application; } }
        public string Content { get { return content; } }

        /// <summary>
        /// Used by the framework when it recreates the fragment; fields then come only from the
        /// saved bundle.
        /// </summary>
        public SearchFragment()
        {
        }

        public SearchFragment(string searchQuery)
        {
            this.searchQuery = searchQuery;
        }

        public SearchFragment(string searchQuery, string application, string content, Dictionary<string, string> searchParameters)
        {
            this.searchQuery = searchQuery;
            this.application = application;
            this.content = content;
            this.searchParameters = searchParameters;
        }

        public bool LoadMoreWithAdapter { get; set; }

        /// <summary>
        /// On restore, saved values override the constructor's values. Any other bundle key,
        /// except the framework's own "android:" keys, is treated as a search parameter.
        /// </summary>
        public override void OnCreate(Bundle p0)
        {
            base.OnCreate(p0);

            if (p0 == null)
            {
                return;
            }

            // ?? keeps the constructor value when a key is absent, which happens for blank values
            // because OnSaveInstanceState skips them.
            searchQuery = p0.GetString(BundleSearchQueryKey) ?? searchQuery;
            application = p0.GetString(BundleApplicationKey) ?? application;
            content = p0.GetString(BundleContentKey) ?? content;

            // Example: a saved parameter sort=date sits under bundle key sort and is collected
            // here; keys starting with android: are framework state and are excluded.
            var extraKeys = p0.KeySet().Where( k => k != BundleApplicationKey && k != BundleContentKey && k !=BundleSearchQueryKey && !k.StartsWith("android:")).ToList();
            if (searchParameters == null)
            {
                searchParameters = new Dictionary<string, string>();
            }

            foreach (var key in extraKeys )
            {
                // Dictionary.Add throws ArgumentException if the key is already in
                // searchParameters.
                searchParameters.Add(key, p0.GetString(key));
            }

        }

        public override void OnSaveInstanceState(Bundle p0)
        {
            base.OnSaveInstanceState(p0);
            if (!string.IsNullOrWhiteSpace(application))
                p0.PutString(BundleApplicationKey, application);
            if (!string.IsNullOrWhiteSpace(content))
                p0.PutString(BundleContentKey, content);
            if (!string.IsNullOrWhiteSpace(searchQuery))
                p0.PutString(BundleSearchQueryKey, searchQuery);
            if (searchParameters == null)
                return;

            // Parameters are written beside the reserved keys; OnCreate finds them by excluding
            // those keys.
            foreach (var parameter in searchParameters)
            {
                p0.PutString(parameter.Key, parameter.Value);
            }
        }

        protected override SearchAdapter CreateAdapter(Android.App.Activity context, SearchAdapter currentAdapter)
        {
            return new SearchAdapter(context, searchQuery, application, content, searchParameters);
        }

        public override void OnListItemClick(ListView p0, View p1, int position, long p3)
        {
            base.OnListItemClick(p0, p1, position, p3);
            var item = Adapter[position];
            HandleItemClick(item);
        }

        public override void OnViewCreated(View p0, Bundle p1)
        {
            base.OnViewCreated(p0, p1);
            
            ListView.Divider = null;
            ListView.DividerHeight = 0;
        }

        /// <summary>
        /// Parameters take effect on the next CreateAdapter call; a key already present throws
        /// ArgumentException.
        /// </summary>
        public void AddSearchParameters(params KeyValuePair<string, string>[] searchParams)
        {
            foreach (var parameter in searchParams)
            {
                searchParameters.Add(parameter.Key, parameter.Value);
            }
        }

        private void HandleItemClick(SearchResultUnion<IHasTypeDiscriminator> data)
        {
            // Only Member and Topic results respond to a tap; Topic data is cast to ITopic, and
            // any other discriminator is ignored.
            switch (data.Discriminator)
            {
                case TypeDiscriminator.Member:
                    Activity.ShowUserProfile(data.Data.Id);
                    break;
                case TypeDiscriminator.Topic:
                    TopicFragment.ShowPostFragment(((ITopic)data.Data), this.FragmentManager);
                    break;
            }
        }
    }
}
