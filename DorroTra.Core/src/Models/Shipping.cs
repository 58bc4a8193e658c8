/*
 * Describes one shipping option. Id reads the "id_shipping" key, and the three costs are floats
 * that stay 0 when their keys are missing.
 */
using Newtonsoft.Json;
using DorroTra.Core.Interfaces;

namespace DorroTra.Core.Models
{
    public class Shipping : IDbModel
    {
        [JsonProperty("id_shipping")]
        public int Id { get; set; }

        [JsonProperty("shipping_name")]
        public string Name;

        /// <summary>
        /// Nullable, so a missing or null key leaves no id rather than 0.
        /// </summary>
        [JsonProperty("id_shipping_return")]
        public int? IdShippingReturn;

        [JsonProperty("shipping_return_name")]
        public string ReturnName;

        [JsonProperty("shipping_cost")]
        public float Cost;

        [JsonProperty("shipping_cost_saturday")]
        public float CostSaturday;

        [JsonProperty("shipping_cost_return")]
        public float CostReturn;
    }
}
