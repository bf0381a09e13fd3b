/*
 * Wraps either a forum or a list header so both can sit in one list. The constructor used sets the
 * discriminator, and Id and Data then read from whichever item was wrapped.
 */
using JalleNia.Mobile.SharedCode.DataContract;
using EvdeVia.Adapters.Data;

namespace EvdeVia.Adapters
{
    public class ForumListItemUnion: IEntity, IUnion
    {
        public enum DataDiscriminator
        {
            Forum,
            Header
        }

        public ForumListItemUnion(Forum forum)
        {
            Forum = forum;
            Discriminator = DataDiscriminator.Forum;
        }

        public ForumListItemUnion(ListHeader header)
        {
            Header = header;
            Discriminator = DataDiscriminator.Header;
        }

        /// <summary>
        /// Explicit IEntity id, read from and written to the wrapped item like the public Id below.
        /// </summary>
        int IEntity.Id
        {
            get { return Id; }
            // Writes the id to the wrapped object through IEntity.
            set { ((IEntity)Data).Id = value; }
        }

        int IUnion.Discriminator
        {
            // Exposed as a number: Forum is 0 and Header is 1.
            get { return (int) Discriminator; }
        }

        public int Id
        {
            get
            {
                // Reads the id from the forum or the header, depending on which was wrapped.
                return Discriminator == DataDiscriminator.Forum ? Forum.Id : Header.Id;
            }
        }

        public Forum Forum { get; private set; }
        public ListHeader Header { get; private set; }

        public DataDiscriminator Discriminator { get; private set; }

        public object Data
        {
            get { return Discriminator == DataDiscriminator.Forum ? (object) Forum : Header; }
        }
    }
}
