/*
 * Callback that receives the Uri of an updated image, typed as System.Uri.
 */
using System;

namespace EvdeVia.Utils
{
    public interface IImageUpdated
    {
        void UpdatedImage(Uri uri);
    }


}
