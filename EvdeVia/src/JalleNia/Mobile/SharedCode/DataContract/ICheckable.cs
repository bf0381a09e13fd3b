/*
 * Marks an item that carries its own settable checked flag.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public interface ICheckable
    {
        bool IsChecked { get; set; }
    }
}
