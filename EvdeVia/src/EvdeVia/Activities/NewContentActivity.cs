/*
 * Shows new content by running the inherited search with the "new" search type, under the New
 * Content menu entry and icon.
 */
using System.Collections.Generic;

using Android.App;
using Android.OS;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Activities
{
    /// <summary>
    /// New content is the search with searchType "new".
    /// </summary>
    [Activity(Label = "New Content")]
    public class NewContentActivity : SearchActivity
    {
        protected override int ActionBarIcon { get { return Resource.Drawable.menu_icon_new_content; } }

        public override void OnCreate(Bundle bundle)
        {
            // Set before base.OnCreate so the base activity sees which menu entry is current.
            SelectedMenuId = MenuId.NewContent;
            base.OnCreate(bundle);
        }

        protected override Dictionary<string, string> GetSearchParameters()
        {
            // The search-type entry is the only search parameter.
            return new Dictionary<string, string>
            {
                {SearchResult.ParameterSearchType, SearchResult.SearchTypeNew}
            };
        }
    }
}
