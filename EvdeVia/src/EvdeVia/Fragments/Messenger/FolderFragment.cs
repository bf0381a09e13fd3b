/*
 * List fragment of messenger folders whose adapter comes from AdapterFactory, built with the
 * FolderViewNoSelection row layout and the fragment's current Adapter.
 */
using Android.App;
using EvdeVia.Adapters;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Fragments.Messenger
{
    public class FolderFragment : AbstractListFragment<FolderAdapter, Folder>
    {

        public FolderFragment()
        {
        }

        protected override FolderAdapter CreateAdapter(Activity context, FolderAdapter currentAdapter)
        {
            return AdapterFactory.CreateFolderAdapter(context, Adapter,  Resource.Layout.FolderViewNoSelection);
        }
    }
}
