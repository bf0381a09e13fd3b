/*
 * One page of entities with the paging information that describes it.
 */
using System.Collections.Generic;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class PagedData<T> where T: IEntity
    {
		public List<T> Data { get; set; }
		public PagingParams Pages { get; set; }
	}
}
