/*
 * Contract for activities: exposes the ActionBarSherlock action bar, layout inflater, analytics
 * and a view-click handler.
 */
using Android.Views;
using ActionBar = Com.Actionbarsherlock.App.ActionBar;

namespace EvdeVia.Activities
{
    public interface INorrimexActivity : IAnalyticAware
    {
        ActionBar SupportActionBar { get; }

        LayoutInflater LayoutInflater { get; }

        void OnUserClick(View view);
    }
}
