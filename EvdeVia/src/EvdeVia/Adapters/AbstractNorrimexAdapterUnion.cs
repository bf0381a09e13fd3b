using Android.App;

using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters
{
    /// <summary>
    /// Base of lists that mix row kinds: the union's discriminator is the row's view type, so a
    /// recycled row is only handed to an item of its own kind.
    /// </summary>
    public abstract class AbstractNorrimexAdapterUnion<T> : AbstractNorrimexAdapter<T>
        where T : class, IEntity, IUnion
    {
        protected AbstractNorrimexAdapterUnion(Activity context)
            : base(context)
        {
        }

        protected AbstractNorrimexAdapterUnion(Activity context, AbstractNorrimexAdapterUnion<T> adapter)
            : base(context, adapter)
        {
        }

        public override int GetItemViewType(int position)
        {
            return this.Data[position].Discriminator;
        }

        /// <summary>
        /// The view holders of a mixed list are typed on the item the union carries.
        /// </summary>
        protected override void BindViewHolder(T dataItem, IViewHolder viewHolder)
        {
            viewHolder.BindViewData(dataItem.Data);
        }
    }
}
