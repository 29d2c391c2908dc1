using Infrastructure.Security;
using Newtonsoft.Json;

namespace Infrastructure.Helpers
{
    public static class JsonHelper
    {
        /// <summary>
        /// A null object gives null, so callers can tell "no value" from the text "null".
        /// </summary>
        public static string SerializeObjectToJson(this object obj)
        {
            return obj == null ? null : JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// The JSON text passed through Encryption.Encrypt; Encryption.Decrypt gives it back.
        /// </summary>
        public static string SerializeObjectToEncryptedJson(object obj)
        {
            return Encryption.Encrypt(SerializeObjectToJson(obj));
        }

        public static T DeserializeJsonToObject<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
