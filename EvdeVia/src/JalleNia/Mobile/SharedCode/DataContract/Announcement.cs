/*
 * Holds an announcement's title, content and poster. The PostedBy object is not a SQLite column;
 * only PostedById is stored, and the ForeignKey attribute ties that column back to a MemberHeader.
 */
using SQLite;
using JalleNia.Mobile.SharedCode.DataAccessLayer;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class Announcement : BaseEntity
    {
        private MemberHeader postedBy;

        public string Title { get; set; }
        public string Content { get; set; }

        [Ignore, ForeignKey(typeof(MemberHeader), "PostedById")]
        public MemberHeader PostedBy
        {
            get { return postedBy; }
            set
            {
                postedBy = value;
                // Assigning null leaves the earlier PostedById unchanged.
                if (postedBy != null)
                {
                    PostedById = postedBy.Id;
                }
            }
        }

        /// <summary>
        /// The stored column that the ForeignKey attribute on PostedBy names.
        /// </summary>
        public int PostedById { get; set; }

        //---------- Only nessecary for JalleNia API backcompatibility---------
        [Ignore]
        public bool IsLast { get; set; }
        [Ignore]
        public bool IsFirst { get; set; }
    }
}
