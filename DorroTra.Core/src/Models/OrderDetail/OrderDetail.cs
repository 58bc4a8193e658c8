using System.Collections.Generic;
using Newtonsoft.Json;

namespace DorroTra.Core.Models.OrderDetail
{
    /// <summary>
    /// Reply of order/get. All shown values arrive as formatted strings.
    /// </summary>
    public class OrderDetail
    {
        [JsonProperty("is_rent")]
        public bool IsRent { get; set; }

        /// <summary>
        /// Starts empty, as the view model reads its Count without a null check.
        /// </summary>
        [JsonProperty("totals")]
        public List<OrderDetailTotal> OrderDetailTotal { get; set; } = new List<OrderDetailTotal>();

        [JsonProperty("service_plans")]
        public List<OrderDetailServicePlan> OrderDetailServicePlans { get; set; }

        [JsonProperty("products")]
        public List<OrderDetailProduct> OrderDetailProducts { get; set; }

        [JsonProperty("kits")]
        public List<OrderDetailProduct> OrderDetailKits { get; set; }

        [JsonProperty("additionals")]
        public List<OrderDetailAdditional> OrderDetailAdditionals { get; set; }
    }

    public class OrderDetailTotal
    {
        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    public class OrderDetailServicePlan
    {
        [JsonProperty("device")]
        public string Device { get; set; }

        [JsonProperty("plan_name")]
        public string PlanName { get; set; }

        [JsonProperty("recurring_fee")]
        public string RecurringFee { get; set; }

        [JsonProperty("included")]
        public string Included { get; set; }

        [JsonProperty("total")]
        public string Total { get; set; }

        [JsonProperty("price")]
        public string Price { get; set; }
    }

    /// <summary>
    /// A product line; kit lines have the same shape without Includes.
    /// </summary>
    public class OrderDetailProduct
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("price")]
        public string Price { get; set; }

        [JsonProperty("qty")]
        public string Qty { get; set; }

        [JsonProperty("total")]
        public string Total { get; set; }

        [JsonProperty("includes")]
        public string Includes { get; set; }
    }

    public class OrderDetailAdditional
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("price")]
        public string Price { get; set; }
    }

    /// <summary>
    /// A document attached to a row: Name is the button label, Value the file URL.
    /// </summary>
    public class OrderDetailFile
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
