/*
 * Relation attribute naming both the foreign entity type and the Many2ManyType used for a
 * many-to-many relation.
 */
using System;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public class ManyToManyAttribute : RelationAttribute
    {
        public Type ForeignType { get; set; }
        public Type Many2ManyType { get; set; }

        public ManyToManyAttribute(Type foreignType, Type many2ManyType)
        {
            ForeignType = foreignType;
            Many2ManyType = many2ManyType;
        }
    }
}
