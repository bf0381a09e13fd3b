using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Data.Contract
{
    /// <summary>
    /// An attachment picked on the device and not uploaded yet: where the picture is (Uri) and the
    /// file that is uploaded (FilePath).
    /// </summary>
    public class NewAttachment : Attachment
    {
        public Android.Net.Uri Uri { get; set; }

        public string FilePath { get; set; }
    }

    /// <summary>
    /// Action mode over the checked attachments of an edit screen.
    /// </summary>
    public interface IHasActionModeAttachments : IHasActionMode<Attachment>
    {
    }
}
