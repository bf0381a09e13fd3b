/*
 * Category row whose Permissions and Forums lists are child rows linked by OwnerId and
 * ParentCategoryId, and are loaded and saved through the store's property-bag handling.
 */
using System.Collections.Generic;
using SQLite;
using JalleNia.Mobile.SharedCode.DataAccessLayer;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class Category : BaseEntity, IHasTypeDiscriminator
    {
        private List<Forum> forums;

        public string Name { get; set; }
        public string ParentId { get; set; }
        public string Password { get; set; }

        [Ignore, PropertyBag(typeof(Permission), "OwnerId")]
        public List<Permission> Permissions { get; set; }

        /// <summary>
        /// Forums are loaded by ParentCategoryId; on save, rows with this category's Id are deleted
        /// first.
        /// </summary>
        [Ignore, PropertyBag(typeof(Forum), "ParentCategoryId")]
        public List<Forum> Forums
        {
            get { return forums; }
            set
            {
                forums = value;
                if (forums == null) return;

                // Only forums already in the list when it is assigned get ParentCategory set to
                // this category; forums added to the list afterwards are not linked.
                forums.ForEach(forum => forum.ParentCategory = this);
            }
        }

        /// <summary>
        /// Fixed value, the same for every Category instance.
        /// </summary>
        public TypeDiscriminator Discriminator
        {
            get { return TypeDiscriminator.Category; }
        }
    }
}
