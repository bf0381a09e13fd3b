/*
 * Envelope for service replies, holding a success flag, error details, paging and
 * push-notification items. The generic form adds the typed Data payload.
 */
using System.Collections.Generic;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class ServiceResponse<T>:ServiceResponse
    {
        public T Data { get; set; }
    }

    public class ServiceResponse
    {
        public bool Success { get; set; }
        public ErrorResponse Error { get; set; }
        public PagingParams Pages { get; set; }
        public List<DataItem> PushNotifications { get; set; }

        public class ErrorResponse
        {
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public string ErrorData { get; set; }
        }
    }
}
