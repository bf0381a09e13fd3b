/*
 * Relation attribute carrying a type and an optional property name.
 */
using System;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public class PropertyBagAttribute : RelationAttribute
    {
        public Type Type { get; set; }
        public string PropertyName { get; set; }

        /// <summary>
        /// With this constructor, PropertyName stays null.
        /// </summary>
        public PropertyBagAttribute(Type type)
        {
            Type = type;
        }

        /// <summary>
        /// Chains to the one-argument constructor, so Type is set first.
        /// </summary>
        public PropertyBagAttribute(Type type, string propertyName)
            : this(type)
        {
            PropertyName = propertyName;
        }
    }
}
