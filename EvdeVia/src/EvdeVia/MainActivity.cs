/*
 * Launcher activity with a sliding menu that shows either the board index or search results in its
 * content area. `OnCreate` marks the community menu entry as selected before the base setup and
 * sets the layout. It then reads the current user on a background task before handling the launch
 * intent on the UI thread. Because the activity is single-top, later intents, search included,
 * arrive through `OnNewIntent` and take the same `HandleIntent` path.
 */
namespace EvdeVia
{
	using System.Collections.Generic;

	using Android.App;
	using Android.Content;
	using Android.Content.PM;
	using Android.OS;
	using Android.Util;
	using Android.Views;
	using Android.Support.V4.App;

	using EvdeVia.Activities;
	using EvdeVia.Fragments;

	using JalleNia.Mobile.SharedCode.DataContract;
	using JalleNia.Mobile.SharedCode.ServiceContract.Impl;

	using FragmentManager = Android.Support.V4.App.FragmentManager;
	using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;

	[Activity(
		MainLauncher = true,
		Label = "@string/ApplicationName",
		Icon = "@drawable/icon",
		LaunchMode = LaunchMode.SingleTop,
		ConfigurationChanges =
			ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize,
		HardwareAccelerated = true)]	
	[MetaData("android.app.searchable", Resource = "@xml/searchable")]
	[MetaData("android.app.default_searchable", Value = "evdevia.activities.SearchActivity")]	
	public class MainActivity : BaseSlidingMenuActivity
	{
		public MainActivity()
		{
		}

		public override void OnCreate(Bundle bundle)
		{
			// Assigned before `base.OnCreate`, so the selection is already set when the base setup
			// runs.
			SelectedMenuId = MenuId.Community;
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.MainActivity);

			TaskFactory.StartNew(
				() =>
				{
					var currentUser = ((NorrimexApplication)Application).CurrentUser;
					Log.Debug("MainActivity", string.Format("Starting main activity for [{0}]", currentUser.Name));
					RunOnUiThread(() => HandleIntent(Intent));
				},
				this);
		}

		private void HandleIntent(Intent intent)
		{
			// A search intent shows results for its `query` extra under a search title and icon.
			// Any other intent restores the community title and icon and replaces the content with
			// a new board index fragment.
			if ("android.intent.action.SEARCH".Equals(intent.Action))
			{
				string query = intent.GetStringExtra("query");
				SupportActionBar.Title = "Search Results";
				SupportActionBar.SetIcon(Resource.Drawable.search);
				ShowSearchFragment(SupportFragmentManager, query);
			}
			else
			{
				SupportActionBar.SetIcon(Resource.Drawable.icn_comunity);
				SupportActionBar.Title = "Community";
				SupportActionBar.SetDisplayShowTitleEnabled(true);

				var boardIndexFragment = new BoardIndexFragment();
				FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
				// The board index is kept off the back stack.
				transaction.DisallowAddToBackStack();
				transaction.Replace(Android.Resource.Id.Content, boardIndexFragment);
				transaction.Commit();
			}
		}

		#region protected methods
		protected override View SetupActivityActionBar()
		{
			return base.SetupActivityActionBar();
		}

		/// <summary>
		/// Search parameters are added to the fragment before it replaces the content. The back
		/// stack entry is optional, and the returned value is the transaction's commit result.
		/// </summary>
		public static int ShowSearchFragment(
			FragmentManager supportFragmentManager,
			string queryString,
			string application = "global",
			string content = null,
            Dictionary<string, string> searchParams = null,
			bool isAddToBackStack = true)
		{
			var searchFragment = new SearchFragment(queryString, application, content, searchParams);
			FragmentTransaction transaction = supportFragmentManager.BeginTransaction();
			searchFragment.AddSearchParameters();
			transaction.Replace(Android.Resource.Id.Content, searchFragment);

			if (isAddToBackStack)
			{
				transaction.AddToBackStack(null);
			}

			return transaction.Commit();
		}

		public override bool OnCreateOptionsMenu(Com.Actionbarsherlock.View.IMenu menu)
		{
			NorrimexActionBarMenu.Add(menu, NorrimexActionMenuItem.Search);
			NorrimexActionBarMenu.Add(menu, NorrimexActionMenuItem.Refresh);

			return true;
		}

		public override bool OnOptionsItemSelected(Com.Actionbarsherlock.View.IMenuItem menuItem)
		{
			switch ((NorrimexActionMenuItemId)menuItem.ItemId)
			{
				case NorrimexActionMenuItemId.Search:
					OnSearchRequested();
					return true;
				case NorrimexActionMenuItemId.Refresh:
					// Refresh reloads the shared board index adapter's data on a background task.
					TaskFactory.StartNew(() => Adapters.AdapterFactory.BoardIndexAdapter.ReinitData(), this);
					return true;
			}

			// Items not handled above fall through to the base activity.
			return base.OnOptionsItemSelected(menuItem);
		}

		protected override void OnNewIntent(Intent intent)
		{
			base.OnNewIntent(intent);
			HandleIntent(intent);
		}

		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
		}
		#endregion
	}
}
