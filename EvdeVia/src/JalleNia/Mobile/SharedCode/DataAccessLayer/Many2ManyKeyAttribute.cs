/*
 * Attribute recording the relation type for a many-to-many key property.
 */
using System;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public class Many2ManyKeyAttribute : Attribute
    {
        public Type RelationType { get; set; }

        public Many2ManyKeyAttribute(Type relationType)
        {
            RelationType = relationType;
        }
    }
}
