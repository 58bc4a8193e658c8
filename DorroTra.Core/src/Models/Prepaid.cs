/*
 * Describes a prepaid line's included and used minutes and data, plus its service end date. The
 * used percentages come from JSON as whole numbers; they are not computed here from the used and
 * included values.
 */
using System;
using Newtonsoft.Json;
using DorroTra.Core.Helpers;

namespace DorroTra.Core.Models
{
    public class Prepaid
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("item_sp_number")]
        public string ItemSpNumber { get; set; }

        [JsonProperty("incl_mins")]
        public int InclMins { get; set; }

        [JsonProperty("used_mins")]
        public int UsedMins { get; set; }

        [JsonProperty("used_mins_percentage")]
        public int UsedMinsPercentage { get; set; }

        [JsonProperty("incl_data")]
        public int InclData { get; set; }

        [JsonProperty("used_data")]
        public float UsedData { get; set; }

        [JsonProperty("used_data_percentage")]
        public int UsedDataPercentage { get; set; }

        [JsonProperty("service_end")]
        [JsonConverter(typeof(BadDateFixingConverter))]
        public DateTime ServiceEnd { get; set; }

        /// <summary>
        /// Has no JsonIgnore, so serializing a Prepaid also writes this value. It uses the current
        /// culture's month names.
        /// </summary>
        public string ServiceEndFormatted => ServiceEnd.ToString("MMM dd, yyyy");

        [JsonProperty("reload_label")]
        public string ReloadLabel { get; set; }

        [JsonProperty("reload_id")]
        public int ReloadId { get; set; }
    }
}
