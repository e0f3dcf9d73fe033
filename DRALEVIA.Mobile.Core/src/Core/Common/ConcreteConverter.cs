/*
 * Json.NET converter that reads whatever it is attached to as type T and writes values back
 * through the serializer unchanged.
 */
using Newtonsoft.Json;
using System;

namespace DRALEVIA.Mobile.Core.Common
{
    public class ConcreteConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Accepts every type, so whatever it is applied to is read as T.
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize<T>(reader);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
