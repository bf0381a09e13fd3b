/*
 * Base attribute shared by the relation markers; it carries no data.
 */
using System;

namespace JalleNia.Mobile.SharedCode.DataAccessLayer
{
    public class RelationAttribute : Attribute
    {
        public RelationAttribute()
        {
        }
    }
}
