/*
 * Vote direction for a post; default(PostRating) is up (0).
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public enum PostRating
    {

        up = 0x0,


        down = 0x1,

    }


}
