using Android.App;

using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters
{
    /// <summary>
    /// Base of lists that mix row kinds: the union's discriminator is the row's view type, so a
    /// recycled row is only handed to an item of its own kind.
    /// </summary>
    public abstract class AbstractNorrimexAdapterUnion<TT> : AbstractNorrimexAdapter<TT>
        where TT : class, IEntity, IUnion
    {
        protected AbstractNorrimexAdapterUnion(Activity context)
            : base(context)
        {
        }

        protected AbstractNorrimexAdapterUnion(Activity context, AbstractNorrimexAdapterUnion<TT> adapter)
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
        protected override void BindViewHolder(TT dataItem, IViewHolder viewHolder)
        {
            viewHolder.BindViewData(dataItem.Data);
        }
    }
}
