/*
 * Pairs two int keys that link the two sides of a many-to-many relation.
 */
namespace  JalleNia.Mobile.SharedCode.DataContract
{
    public interface IMany2ManyRelation
    {
        int FirstKey { get; set; }
        int OtherKey { get; set; }
    }
}
