using System;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    /// <summary>
    /// Describes a many-to-many relation through a separate link type.
    /// </summary>
    public class ManyToManyAttribute : RelationAttribute
    {
        public Type ForeingType { get; set; }
        public Type Many2ManyType { get; set; }

        public ManyToManyAttribute(Type foreingType, Type many2ManyType)
        {
            ForeingType = foreingType;
            Many2ManyType = many2ManyType;
        }
    }
}
