/*
 * Describes one reload choice as public fields. ServiceEnd is a non-nullable DateTime read through
 * BadDateFixingConverter, and Price is a float.
 */
using System;
using Newtonsoft.Json;
using DorroTra.Core.Helpers;

namespace DorroTra.Core.Models
{
    public class Reload
    {
        [JsonProperty("incl_mins")]
        public int InclMins;

        [JsonProperty("incl_data")]
        public int InclData;

        [JsonProperty("service_end")]
        [JsonConverter(typeof(BadDateFixingConverter))]
        public DateTime ServiceEnd;

        [JsonProperty("price")]
        public float Price;
    }
}
