/*
 * A named on/off permission stored with an auto-increment Id. OwnerId is the key Forum.Permissions
 * matches on.
 */
using System;
using SQLite;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class Permission : IEntity
    {
        #region SQLite

        /// <summary>
        /// These attributes apply to Id; the region lines in between do not break that.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        #endregion

        #region IEntity
        public int Id { get; set; }
        #endregion
        
        public string Type { get; set; }

        public bool IsEnabled { get; set; }

        public int OwnerId { get; set; }
    }
}
