/*
 * Marks a property as a relation to the entity type given by Type, through the named property.
 */
using System;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public class ForeignKeyAttribute : RelationAttribute
    {
        public Type Type { get; set; }
        public string PropertyName { get; set; }

        public ForeignKeyAttribute(Type type, string propertyName)
        {
            Type = type;
            PropertyName = propertyName;
        }
    }
}
