/*
 * Common adapter contract: initialising data, paging on scroll, removing rows with undo, and
 * refreshing or reinitialising through the data-set notifications.
 */
using Android.App;
using Android.Views;
using Android.Widget;

namespace EvdeVia.Adapters
{
    public interface INorrimexAdapter
    {
        bool CanUndo { get; }

        Activity Context { get; }

        bool IsAllDataLoaded { get; }

        void Init();

        /// <summary>
        /// Takes the footer and top toolbar views so that one scroll callback can act on them
        /// together with the direction flag.
        /// </summary>
        void ListViewOnScroll(ListView sender, AbsListView.ScrollEventArgs eventArgs, View footerView, View topToolBar, bool isScrollingUp);

        void RemoveAt(int position);

        void UndoRemove();

        void NotifyDataSetChanged();

        void NotifyDataSetInvalidated();

        void ReinitData(bool clearDataBeforeRefresh = true);

        void RemoveById(int id);
    }
}
