/*
 * Lets Json.NET store an IPAddress as a plain JSON string.
 */
using System;
using System.Net;
using Newtonsoft.Json;

namespace Ixdavan.Infra.IO.Serialization.Json
{
    /// <summary>
    /// Writes an IPAddress as its string form and reads it back.
    /// </summary>
    public class IPAddressJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Only the exact type matches.
            return objectType == typeof(IPAddress);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            // A JSON null gives null. Any other token's value is cast to string and parsed, so
            // text that isn't an address throws FormatException.
            return IPAddress.Parse((string)reader.Value);
        }
    }
}
