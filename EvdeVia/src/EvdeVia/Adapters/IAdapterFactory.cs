/*
 * Factory contract that builds a typed adapter for a given context; the optional parentId defaults
 * to null when a caller omits it.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract;
using EvdeVia.Adapters.Data;
using JalleNia.Mobile.SharedCode;


namespace EvdeVia.Adapters
{
    public interface IAdapterFactory<T> where T : class, IEntity
    {
        AbstractNorrimexAdapter<T> Create(Context context, int? parentId = null);
    }


    
}
