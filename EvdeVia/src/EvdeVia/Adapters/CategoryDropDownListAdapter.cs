/*
 * Supplies the category drop-down list with the categories returned by
 * `CategoryRepository.GetAll`. Each row is built from the category drop-down layout and bound
 * through a category list-item view holder.
 */
namespace EvdeVia.Adapters
{
	using Android.App;
	using Android.Views;

	using JalleNia.Mobile.SharedCode.DataAccessLayer;
	using JalleNia.Mobile.SharedCode.DataContract;

	public class CategoryDropDownListAdapter : AbstractNorrimexAdapter<Category>
	{
		public CategoryDropDownListAdapter(Activity context)
			: base(context)
		{
		}

		#region Overrides of AbstractNorrimexAdapter<Category>
		/// <summary>
		/// The same layout is used for every row, whatever the data item.
		/// </summary>
		public override int GetResourceLayout(Category dataItem)
		{
			return Resource.Layout.category_dropdown_item;
		}

		protected override PagedData<Category> InitDataImpl()
		{
			return new CategoryRepository().GetAll();
		}

		protected override IViewHolder CreateViewHolder(View view, Category viewData)
		{
			return new CategoryListItemViewHolder(Context, viewData, view);
		}
		#endregion
	}
}
