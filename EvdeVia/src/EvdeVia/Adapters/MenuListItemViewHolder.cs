/*
 * Fills a menu row with an icon, a name and a background. The icon is loaded from the image URL
 * when one is given, otherwise it comes from the resource id, with an empty drawable for ids of
 * zero or less. The background uses the title selector only when AdditionalInfo is exactly " >".
 */
using System;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataContract;
using Android.App;
using Android.Views;

using EvdeVia.Views;

namespace EvdeVia.Adapters
{
    public class MenuListItemViewHolder : AbstractViewHolder<MenuItem>
    {
        private ImageView imageView;
        private TextView textView;
        private TextView additionalData;
        private View view;

        /// <summary>
        /// Takes no view; InitViewHolder stores the row view for BindViewData to restyle.
        /// </summary>
        public MenuListItemViewHolder(Activity context, MenuItem data) : base(context, data)
        {
        }

        public override void InitViewHolder(View view)
        {
            this.view = view;
            imageView = view.FindViewById<ImageView>(Resource.Id.menuListItemImage);
            textView = view.FindViewById<TextView>(Resource.Id.menuListItemText);
            additionalData = view.FindViewById<TextView>(Resource.Id.menuListItemAdditionalData);
        }

        public override void BindViewData(MenuItem data)
        {
            string imageUrl = data.ImageUrl;
            if ( string.IsNullOrWhiteSpace(imageUrl))
                this.imageView.SetImageResource((data.ImageResourceId <= 0) ? Resource.Drawable.empty : data.ImageResourceId);
            else
            {
                // Disposing only releases the managed wrapper; the view keeps the Java string as
                // its tag.
                using (var tag = new Java.Lang.String(imageUrl))
                {
                    this.imageView.Tag = tag;
                }
                Utils.ImageLoader.DefaultRequestImage(new Uri(imageUrl),
                    new Utils.ImageWrapper(imageView, Context), false);
            }
            
            textView.Text = data.Name;
            // Only the exact text " >", with its leading space, selects the title background.
            if ( data.AdditionalInfo == " >" )
                this.view.SetBackgroundResource(Resource.Drawable.list_item_selector_title);    
            else
                this.view.SetBackgroundResource(Resource.Drawable.list_item_selector);
        }
    }

}
