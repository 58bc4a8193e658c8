using System;
using System.Globalization;
using Newtonsoft.Json;

namespace DorroTra.Core.Helpers
{
    /// <summary>
    /// Reads server dates leniently: an empty, zero ("0000-00-00") or otherwise unreadable date
    /// becomes null, or DateTime.MinValue for a non-nullable DateTime, instead of failing the whole
    /// reply.
    /// </summary>
    public class BadDateFixingConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTime) || objectType == typeof(DateTime?);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Date)
            {
                return (DateTime)reader.Value;
            }
            if (reader.TokenType == JsonToken.String
                && DateTime.TryParse((string)reader.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
            {
                return date;
            }
            return objectType == typeof(DateTime?) ? (object)null : DateTime.MinValue;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value);
        }
    }
}
