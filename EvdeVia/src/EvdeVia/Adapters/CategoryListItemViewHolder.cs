/*
 * Caches the row's name field once in InitViewHolder; each BindViewData call then overwrites its
 * text with the category name, so a recycled row never keeps an old name.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters
{
    /// <summary>
    /// Shows only the category name in a single text field.
    /// </summary>
    public class CategoryListItemViewHolder : AbstractViewHolder<Category>
    {
        private TextView nameField;

        public CategoryListItemViewHolder(Activity context, Category data, View view) : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            // FindViewById returns null when the layout lacks this id, and binding would then
            // fail.
            nameField = view.FindViewById<TextView>(Resource.Id.nameField);
            
        }

        public override void BindViewData(Category data)
        {
            nameField.Text = data.Name;
        }
    }
}
