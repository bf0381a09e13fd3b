/*
 * A session identifier plus a renewal key, with a flag marking a renewal in progress.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class SessionKeys
    {
        public string SessionId { get; set; }
        public string RenewalKey { get; set; }
        public bool IsRenewing { get; set; }
    }
}
