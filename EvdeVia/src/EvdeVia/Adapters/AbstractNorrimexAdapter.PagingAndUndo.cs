using System.Collections.Generic;

using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters
{
    /// <summary>
    /// Paging and the list changes behind single-step undo. The changes may be asked for from
    /// worker threads, so each one is applied on the UI thread.
    /// </summary>
    public abstract partial class AbstractNorrimexAdapter<T>
    {
        /// <summary>
        /// Adapters whose data comes in pages override this; the others are never asked for a page.
        /// </summary>
        protected virtual PagedData<T> LoadMoreData(int? pageNumber)
        {
            throw new System.NotSupportedException(string.Format("{0} does not load pages", this.GetType().Name));
        }

        /// <summary>
        /// The removed item is kept so that UndoRemove can put it back at the same position.
        /// </summary>
        public void RemoveAt(int position)
        {
            this.Context.RunOnUiThread(() =>
            {
                this.lastRemovedItem = System.Tuple.Create(position, this.Data[position]);
                this.Data.RemoveAt(position);
                this.NotifyDataSetChanged();
            });
        }

        public void UndoRemove()
        {
            this.Context.RunOnUiThread(() =>
            {
                var removed = this.lastRemovedItem;
                if (removed == null)
                {
                    return;
                }

                this.lastRemovedItem = null;
                this.Data.Insert(System.Math.Min(removed.Item1, this.Data.Count), removed.Item2);
                this.NotifyDataSetChanged();
            });
        }

        /// <summary>
        /// Where Add puts an item: at the end, unless an adapter keeps a last entry of its own.
        /// </summary>
        protected virtual int AddPosition
        {
            get { return this.Data.Count; }
        }

        public void Add(T item)
        {
            this.Context.RunOnUiThread(() =>
            {
                this.Data.Insert(this.AddPosition, item);
                this.NotifyDataSetChanged();
            });
        }
    }
}
