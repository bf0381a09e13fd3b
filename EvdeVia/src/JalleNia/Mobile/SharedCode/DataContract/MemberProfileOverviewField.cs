/*
 * A labelled, typed profile value. Its Id is assigned when the owning overview's Fields is set.
 */
using System;

namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class MemberProfileOverviewField: IEntity
	{
		public string Label { get; set; }
		public string Value { get; set; }
		public string Type { get; set; }

        #region IEntity

        public int Id { get; set; }
        #endregion
    }
}
