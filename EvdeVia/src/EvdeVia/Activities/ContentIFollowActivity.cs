/*
 * Opens the search screen set up by intent extras. It builds the search parameters from
 * "searchType", which defaults to "follow", and from an optional positive "userId", then gives
 * them to the base search activity through GetSearchParameters. A follow search highlights the
 * ContentIFollow menu entry, and any other type titles the screen "User Follow".
 */
using System.Collections.Generic;

using Android.App;
using Android.OS;
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataContract;
using MenuId = JalleNia.Mobile.SharedCode.DataContract.MenuId;

namespace EvdeVia.Activities
{

	[Activity (Label="Content I Follow")]
    public class ContentIFollowActivity : SearchActivity
	{
        protected override int ActionBarIcon { get { return Resource.Drawable.myfollows; } }

        Dictionary<string, string> searchParams;

        const string UserIdIntentKey = "userId";

        public ContentIFollowActivity()
        {

        }

        public override void OnCreate(Bundle bundle)
        {
            // A missing extra gives -1, which the positive check below drops.
            int userId = Intent.GetIntExtra(UserIdIntentKey, -1);
            var searchType = Intent.GetStringExtra("searchType");
            if (string.IsNullOrWhiteSpace(searchType))
            {
                searchType = "follow";
            }
            searchParams = new Dictionary<string, string>
            {
                {"searchType", searchType}
            };
            // Only ids above zero are sent, so a missing id, 0 or -1 adds no userId key.
            if (userId > 0)
            {
                searchParams.Add(UserIdIntentKey, userId.ToString());
            }

            // The parameters are built before base.OnCreate so that GetSearchParameters already
            // returns them if the base reads them during creation.
            base.OnCreate(bundle);

            if (searchType == "follow")
            {
                this.SelectedMenuId = MenuId.ContentIFollow;
            }
            else
            {
                var title = "User Follow";
                this.SupportActionBar.Title = title;
                Title = title;
            }
        }

        protected override Dictionary<string, string> GetSearchParameters()
        {
            return searchParams;
        }
	}
}
