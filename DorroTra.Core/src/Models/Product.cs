/*
 * Describes one product line from JSON as public fields. Quantity is an int, while QuantitySp is a
 * string. The two price lists are references that stay null when their keys are absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DorroTra.Core.Models
{
    public class Product
    {
        [JsonProperty("name")]
        public string Name;

        [JsonProperty("imei")]
        public string Imei;

        [JsonProperty("item_sp_number")]
        public string ItemSpNumber;

        [JsonProperty("item_price")]
        public float ItemPrice;

        [JsonProperty("item_sp_price")]
        public float ItemSpPrice;

        [JsonProperty("is_prepaid")]
        public bool IsPrepaid;

        [JsonProperty("quantity")]
        public int Quantity;

        [JsonProperty("quantity_sp")]
        public string QuantitySp;

        [JsonProperty("price_sp_list")]
        public List<float> PriceSpList;

        [JsonProperty("total_sp_list")]
        public List<float> TotalSpList;

        [JsonProperty("option_switchable_total")]
        public string OptionSwitchableTotal;
    }
}
