/*
 * Describes one order from JSON and adds read-only display values derived from it, each marked
 * JsonIgnore so it is neither read nor written. File links come from the inherited Files list,
 * matched by exact file name, and fall back to an empty string.
 */
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models.OrderDetail;

namespace DorroTra.Core.Models
{
    public class Order : BaseTableCellModel, IDbModel
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// Example: Id 42 gives "# 42".
        /// </summary>
        [JsonIgnore]
        public string IdFormatted => $"# {Id}";

        [JsonProperty("created")]
        [JsonConverter(typeof(BadDateFixingConverter))]
        public DateTime Created { get; set; }

        /// <summary>
        /// Uses the current culture's month names because no culture is passed. Created is a
        /// non-nullable DateTime, so this always formats some date.
        /// </summary>
        [JsonIgnore]
        public string CreatedFormatted => Created.ToString("MMM dd, yyyy");

        [JsonProperty("id_shipping")]
        public int? IdShipping { get; set; }

        [JsonProperty("shipping_name")]
        public string ShippingName { get; set; }

        [JsonProperty("address1")]
        public string Address1 { get; set; }

        [JsonProperty("address2")]
        public string Address2 { get; set; }

        /// <summary>
        /// Joins with one space even when Address2 is null or empty, which leaves a trailing space.
        /// </summary>
        [JsonIgnore]
        public string Address => Address1 + " " + Address2;

        [JsonProperty("zip")]
        public string Zip { get; set; }

        [JsonProperty("status")]
        public int? Status { get; set; }

        [JsonProperty("status_name")]
        public string StatusName { get; set; }

        [JsonProperty("buy_type")]
        public int? BuyType { get; set; }

        [JsonProperty("buy_type_name")]
        public string BuyTypeName { get; set; }

        [JsonProperty("total")]
        public float? Total { get; set; }

        /// <summary>
        /// Always formatted as US currency, so 1234.5 gives "$1,234.50". A null Total gives null.
        /// </summary>
        [JsonIgnore]
        public string TotalFormatted => Total?.ToString("C", CultureInfo.GetCultureInfo("en-US"));

        /// <summary>
        /// Puts each word on its own line, so "In Transit" becomes two lines. Null stays null.
        /// </summary>
        [JsonIgnore]
        public string StatusNameFormatted => StatusName?.Replace(" ", Environment.NewLine);

        [JsonIgnore]
        public string LineUsageUrl => Files?.FirstOrDefault(i => i != null && i.Name.Equals("Line Usage"))?.Value ??
                                      string.Empty;

        [JsonIgnore]
        public string FinalUrl => Files?.FirstOrDefault(i => i != null && i.Name.Equals("Final"))?.Value ??
                                  string.Empty;

        [JsonIgnore]
        public string ButtonDetailAccessibilityId => GetButtonDetailAccessibilityId(Id);

        /// <summary>
        /// Static so a view can build the same accessibility id from a bare id. Example: 42 gives
        /// "DetailForOrder42".
        /// </summary>
        public static string GetButtonDetailAccessibilityId(int id)
        {
            return $"DetailForOrder{id}";
        }
    }
}
