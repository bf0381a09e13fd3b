using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace JalleNia.Mobile.SharedCode.Utils
{
    /// <summary>
    /// JSON in the same serializer as the service client. Writing uses the runtime type, so a value
    /// held as an interface (ITopic) is written as its class and can be read back as that class.
    /// </summary>
    public static class JsonExtensions
    {
        public static string Write2Json<T>(this T data)
        {
            if (data == null)
                return null;
            var serializer = new DataContractJsonSerializer(data.GetType());
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, data);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T ReadFromJson<T>(this string json)
        {
            if (json == null)
                return default(T);
            var serializer = new DataContractJsonSerializer(typeof(T));
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
