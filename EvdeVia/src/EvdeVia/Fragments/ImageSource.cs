/*
 * Where a picked image comes from: the camera or the gallery.
 */
namespace EvdeVia.Fragments
{
    public enum ImageSource
    {
        Camera,
        Gallery
    }
}
