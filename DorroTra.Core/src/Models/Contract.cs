/*
 * Model of one contract row, mapped from JSON property names; the amount fields stay as the
 * strings received, and one computed property is left out of serialization.
 */
using Newtonsoft.Json;
using DorroTra.Core.Interfaces;

namespace DorroTra.Core.Models
{
    /// <summary>
    /// Contract row from contract/listContractItem; amounts arrive as formatted strings.
    /// </summary>
    public class Contract : IDbModel
    {
        /// <summary>
        /// Id also feeds ButtonUsageAccessibilityId.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("plan_name")]
        public string PlanName { get; set; }

        [JsonProperty("included")]
        public string Included { get; set; }

        [JsonProperty("device")]
        public string Device { get; set; }

        [JsonProperty("monthly")]
        public string Monthly { get; set; }

        [JsonProperty("optional")]
        public string Optional { get; set; }

        [JsonProperty("surcharge")]
        public string Surcharge { get; set; }

        [JsonProperty("total")]
        public string Total { get; set; }

        [JsonProperty("buttons")]
        public RefButtons Buttons { get; set; }

        /// <summary>
        /// JsonIgnore keeps this derived id out of JSON; an Id of 42 gives "UsageForContract42".
        /// </summary>
        [JsonIgnore]
        public string ButtonUsageAccessibilityId => $"UsageForContract{Id}";
    }
}
