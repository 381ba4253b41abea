/*
 * Lets Json.NET store an IPEndPoint as a JSON object holding the address as text and the port as a
 * number.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ixdavan.Infra.IO.Serialization.Json
{
    /// <summary>
    /// Writes an IPEndPoint as an object with "Address" and "Port" and reads the same shape back.
    /// </summary>
    public class IPEndPointJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IPEndPoint);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var endPoint = (IPEndPoint)value;
            var o = new JObject(new JProperty("Address", endPoint.Address.ToString()), new JProperty("Port", endPoint.Port));
            // Written through a JObject, so the properties come out as Address, then Port.
            o.WriteTo(writer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            // Loads the whole object, consuming it from the reader; property names are matched
            // case-sensitively.
            var o = JObject.Load(reader);
            // A port outside 0 to 65535 makes the IPEndPoint constructor throw
            // ArgumentOutOfRangeException.
            return new IPEndPoint(IPAddress.Parse((string)o["Address"]), (int)o["Port"]);
        }
    }
}
