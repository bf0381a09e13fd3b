/*
 * An exception that carries the service URL information and the raw JSON data along with the usual
 * exception details. ToString appends both after the base text, for example "<base>,
 * ServiceUrlInfo: <url>, JsonData: <json>".
 */
using System;

namespace JalleNia.Mobile.SharedCode
{
    public class NorrimexInvalidJsonException : NorrimexException
    {
        /// <summary>
        /// This constructor passes no message or inner exception to the base.
        /// </summary>
        public NorrimexInvalidJsonException(string serviceUrlInfo, string jsonData)
        {
            ServiceUrlInfo = serviceUrlInfo;
            JsonData = jsonData;
        }

        public NorrimexInvalidJsonException(string message, Exception innerException, string serviceUrlInfo, string jsonData)
            : base(message, innerException)
        {
            ServiceUrlInfo = serviceUrlInfo;
            JsonData = jsonData;
        }

        public string ServiceUrlInfo
        {
            get;
            private set;
        }

        public string JsonData
        {
            get;
            private set;
        }

        public override string ToString()
        {
            return String.Format("{0}, ServiceUrlInfo: {1}, JsonData: {2}", base.ToString(), ServiceUrlInfo, JsonData);
        }
    }
}
