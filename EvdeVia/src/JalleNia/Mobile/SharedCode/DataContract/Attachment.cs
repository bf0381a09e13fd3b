/*
 * Attachment with a string Url that adds a scaled URL and pixel width and height, plus two string
 * constants.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class Attachment : Attachment<string>
    {
        public const string Post = "post";
        public const string Message = "msg";
        public string ScaledUrl { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
