/*
 * Entity with read-only content, author and int date, plus a settable attachment list.
 */
using System.Collections.Generic;


namespace JalleNia.Mobile.SharedCode.DataContract
{
    public interface IHasContentWithAttachments : IEntity
    {
        string Content { get; }

        List<Attachment> Attachments { get; set; }

        IMemberHeader ContentAuthor { get; }

        int ContentDate { get; }

    }
}
