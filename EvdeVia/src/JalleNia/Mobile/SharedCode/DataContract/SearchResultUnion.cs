/*
 * Wraps one result for union lists. The discriminator is forwarded from the wrapped item, and the
 * explicit IUnion members return it as an int and the data as object. Id is independent of the
 * data.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class SearchResultUnion<T>: IUnion, IHasTypeDiscriminator where T: IHasTypeDiscriminator
	{
		#region IUnion

		readonly T data;
		int IUnion.Discriminator
		{
			get
			{
				return (int)this.Discriminator;
			}
		}

		object IUnion.Data
		{
			get { return data; }
		}
		#endregion

		public SearchResultUnion(T data)
		{
			this.data = data;
		}

		public T Data
		{
			get { return data; }
		}

		#region IEntity

		public int Id { get; set; }
		#endregion

		#region IHasTypeDiscriminator
		public TypeDiscriminator Discriminator
		{
			get
			{
				return data.Discriminator;
			}
		}
		#endregion
	}
}
