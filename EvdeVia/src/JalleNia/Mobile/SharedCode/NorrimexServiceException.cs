namespace JalleNia.Mobile.SharedCode
{
    /// <summary>
    /// An error that the service answered in its envelope; Message is the service's error message.
    /// </summary>
    public class NorrimexServiceException : NorrimexException
    {
        public NorrimexServiceException(string errorCode, string errorMessage, string serviceUrlInfo)
            : base(errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
            ServiceUrlInfo = serviceUrlInfo;
        }

        public string ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; }
        public string ServiceUrlInfo { get; private set; }
    }

    /// <summary>
    /// BANNED_MEMBER: the error data is the e-mail address the member can write to.
    /// </summary>
    public class NorrimexMemberBannedException : NorrimexServiceException
    {
        public NorrimexMemberBannedException(string errorCode, string errorData, string errorMessage, string serviceUrlInfo)
            : base(errorCode, errorMessage, serviceUrlInfo)
        {
            EmailAddress = errorData;
        }

        public string EmailAddress { get; private set; }
    }
}
