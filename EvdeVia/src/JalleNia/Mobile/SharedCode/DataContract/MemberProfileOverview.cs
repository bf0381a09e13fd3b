/*
 * A titled group of profile fields. Ids come from one static counter shared by overviews and their
 * fields. For example, a first overview gets 1, and assigning it three fields numbers them 2, 3
 * and 4.
 */
using System.Collections.Generic;

namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class MemberProfileOverview: IEntity
	{
		public string Title { get; set; }

        private static int idGenerator;

		private List<MemberProfileOverviewField> fields;
		public List<MemberProfileOverviewField> Fields
		{
			get { return fields; }
			set
			{
				fields = value;
                if (fields == null) return;

                foreach (var field in fields)
                {
                    // Reassigning Fields renumbers every field with fresh values.
                    idGenerator++;
                    field.Id = idGenerator;
                }
			}
		}

        public int Id { get; set; }

        public MemberProfileOverview()
        {
            idGenerator++;
            this.Id = idGenerator;
        }
	}
}
