namespace JalleNia.Mobile.SharedCode.DataContract
{
    /// <summary>
    /// The outcome of a registration request, with the server's status and message.
    /// </summary>
    public class RegistrationResult
    {
        public bool Success { get; set; }

        public string Status { get; set; }

        public string Message { get; set; }
    }
}
