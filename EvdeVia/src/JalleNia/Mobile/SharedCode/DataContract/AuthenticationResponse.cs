/*
 * Service response whose payload type is SessionKeys; it adds no members.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class AuthenticationResponse : ServiceResponse<SessionKeys>
    {
    }
}
