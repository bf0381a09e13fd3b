/*
 * Lists the user's folders from the service, using a row layout id given at construction that also
 * chooses the view holder. With the spinner layout a "Create folder..." entry is appended unless
 * its key is excluded. Any folders whose keys are in ExcludedFolderKeys are filtered out, and
 * changing that set reloads the list. All folders come back as a single page, and AddPosition
 * keeps the create entry last when new folders are added.
 */
using JalleNia.Mobile.SharedCode;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract.Impl;
using Android.Views;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;

namespace EvdeVia.Adapters
{
    public class FolderAdapter : AbstractNorrimexAdapter<Folder>
    {
        /// <summary>
        /// A single shared instance, so AddPosition can find it in the data with Contains.
        /// </summary>
        private static readonly Folder folderCreateNew = new Folder {Key= "CreateNew", Name = "Create folder..."};

        private readonly int folderListItemViewId;
        private readonly Context inflaterContext;

        protected override Context InflaterContext
        {
            // Rows are inflated with the context passed in, or with the base one when none was
            // given.
            get { return inflaterContext ?? base.InflaterContext; }
        }

        public IEnumerable<string> ExcludedFolderKeys
        {
            get { return excludedFolderKeys; }
            set
            {
                // The comparison is by reference, so a new sequence with the same keys still
                // reloads.
                if (excludedFolderKeys == value) return;
                excludedFolderKeys = value;
                ReinitData();
            }
        }

        private IEnumerable<string> excludedFolderKeys = Enumerable.Empty<string>();

        public FolderAdapter(Activity context, FolderAdapter adapter,  int folderListItemViewId, Context inflaterContext = null)
            : base(context, adapter)
        {
            this.folderListItemViewId = folderListItemViewId;
            this.inflaterContext = inflaterContext;
        }

        public override int GetResourceLayout(Folder dataItem)
        {
            return folderListItemViewId;
        }

        protected override PagedData<Folder> InitDataImpl()
        {
            var folders =
                new List<Folder>(JalleNiaServiceClient.Factory.Create().GetFolders());
            // Only the spinner layout gets the create entry.
            if (folderListItemViewId == Resource.Layout.folderspinneritemsimpl &&
                !excludedFolderKeys.Contains(folderCreateNew.Key))
            {
                folders.Add(folderCreateNew);
            }
            // For example, excluding "new" removes that folder from the list.
            if (excludedFolderKeys.Any())
            {
                folders = folders.Where(folder => !excludedFolderKeys.Contains(folder.Key)).ToList();
            }

            // No page information is set; the whole folder list is one page.
            var folderData = new PagedData<Folder>();
            folderData.Data = new List<Folder>(folders);
            return folderData;
        }

        protected override IViewHolder CreateViewHolder(View view, Folder viewData)
        {
            // The layout id passed at construction decides which holder binds each row.
            switch (folderListItemViewId)
            {
                case Resource.Layout.folderspinneritemsimpl:
                    return new FolderDropDownListItemViewHolder(Context, viewData, view);
                case Resource.Layout.foldertextitem:
                case Resource.Layout.FolderViewNoSelection:
                    return new FolderListItemViewHolder(Context, viewData, view);
                default:
                    // Only the folder layouts above are known; any other layout id fails here.
                    throw new NorrimexException("Can't figure out the view holder for the given Layout");
            }
        }

        /// <summary>
        /// A created folder goes before the create entry, which stays last.
        /// </summary>
        protected override int AddPosition
        {
            // With five items and the create entry last, a new folder goes in at position 4.
            get { return Data.Contains(folderCreateNew) ? Data.Count - 1 : Data.Count; }
        }

        public Folder GetFolder(string folderKey)
        {
            // Returns null when no folder has the key; SingleOrDefault throws if two folders share
            // it.
            return this.Data.SingleOrDefault(f => f.Key == folderKey);
        }
    }
}
