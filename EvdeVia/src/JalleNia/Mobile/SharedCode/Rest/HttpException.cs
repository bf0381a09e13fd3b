namespace JalleNia.Mobile.SharedCode.Rest
{
    /// <summary>
    /// The service answered with an HTTP status other than 200.
    /// </summary>
    public class HttpException : NorrimexException
    {
        public HttpException(string message)
            : base(message)
        { }
    }
}
