/*
 * Holds the divider row between search groups, which has no views to find and no data to bind, so
 * its layout alone draws it. SearchGroupDivider reports the Unknown discriminator. SearchAdapter
 * therefore gives it view type 3 and the divider layout.
 */
using Android.App;
using Android.Views;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters
{
    public class SearchGroupDividerViewHolder : AbstractViewHolder<SearchGroupDivider>
    {
        public SearchGroupDividerViewHolder(Activity context, SearchGroupDivider data, View view) : base(context, data)
        {
        }

        /// <summary>
        /// The divider layout is static, so there is nothing to look up or fill.
        /// </summary>
        public override void InitViewHolder(View view)
        {
            
        }

        public override void BindViewData(SearchGroupDivider data)
        {
            
        }
    }

    public class SearchGroupDivider : IHasTypeDiscriminator
    {
        public int Id { get; set; }

        /// <summary>
        /// Fixed at Unknown, which sends it down the default branch of each SearchAdapter switch.
        /// </summary>
        public TypeDiscriminator Discriminator
        {
            get { return TypeDiscriminator.Unknown; }
        }

        public string Application
        {
            get;
            set;
        }

        public string Content
        {
            get; set;
        }

        public SearchGroupDivider(int id, string application, string content)
        {
            Id = id;
            Application = application;
            Content = content;
        }
    }
}
