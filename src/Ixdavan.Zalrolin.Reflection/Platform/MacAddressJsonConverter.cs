/*
 * Converts MacAddress values to and from a JSON object with one "Mac" property holding the address
 * text. Writing uses the value's ToString, and reading builds a new MacAddress from that property.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.Reflection.Platform
{
    public class MacAddressJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(MacAddress);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            JObject o = new(new JProperty("Mac", value.ToString()));
            o.WriteTo(writer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var obj = JToken.ReadFrom(reader) as JObject;

            // A token that is not an object, or has no Mac property, leaves mac empty instead of
            // throwing, so a MacAddress is still returned.
            var mac = "";
            if (obj?["Mac"] is not null)
            {
                mac = obj["Mac"].ToString();
            }

            return new MacAddress(mac);
        }
    }
}
