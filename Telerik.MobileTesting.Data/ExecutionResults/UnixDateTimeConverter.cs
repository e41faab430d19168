/*
 * Converts DateTime values to and from JSON integers that count milliseconds since the Unix epoch
 * in UTC, as used by the start and end times of every result class.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class UnixDateTimeConverter : DateTimeConverterBase
    {

        private static readonly DateTime UnixStartDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The cast needs the reader to hold a long, which is how Json.NET reads integer
            // tokens. The result has Kind Utc, and 1500 gives 1.5 seconds past the epoch.
            long unixMillis = (long)reader.Value;
            return UnixStartDate.AddMilliseconds(unixMillis);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Convert.ToInt64 rounds the fractional milliseconds. A local time is converted to UTC
            // first.
            long unixMillis = Convert.ToInt64((((DateTime)value).ToUniversalTime() - UnixStartDate).TotalMilliseconds);
            // The value goes out as a plain integer, so 1.5 seconds past the epoch is written as
            // 1500.
            serializer.Serialize(writer, unixMillis);
        }
    }
}
