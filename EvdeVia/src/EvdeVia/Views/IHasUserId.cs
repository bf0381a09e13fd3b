/*
 * Marks a view or object that carries a settable integer user id.
 */
namespace EvdeVia.Views
{
    public interface IHasUserId
    {
        int UserId { get; set; }
    }
}
