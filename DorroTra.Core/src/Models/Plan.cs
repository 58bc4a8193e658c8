/*
 * Describes one plan entry from JSON as public fields. Missing numeric or boolean keys leave their
 * defaults, so prices read as 0 and flags as false. Only CountChildSp is nullable, so only it can
 * tell a missing count from a zero.
 */
using Newtonsoft.Json;

namespace DorroTra.Core.Models
{
    public class Plan
    {
        [JsonProperty("is_linked")]
        public bool IsLinked;

        [JsonProperty("count_child_sp")]
        public int? CountChildSp;

        [JsonProperty("from_kit")]
        public bool FromKit;

        [JsonProperty("item_name")]
        public string ItemName;

        [JsonProperty("item_sp_name")]
        public string ItemSpName;

        [JsonProperty("imei")]
        public string Imei;

        [JsonProperty("msisdn")]
        public string Msisdn;

        [JsonProperty("sim_id")]
        public string SimId;

        [JsonProperty("item_sp_us_number")]
        public string ItemSpUsNumber;

        [JsonProperty("user_label")]
        public string UserLabel;

        /// <summary>
        /// Prices are single-precision floats, not decimals.
        /// </summary>
        [JsonProperty("item_sp_price")]
        public float ItemSpPrice;

        [JsonProperty("item_price")]
        public float ItemPrice;

        [JsonProperty("rent_insurance")]
        public float RentInsurance;

        [JsonProperty("rent_activation")]
        public float RentActivation;

        [JsonProperty("rent_deposit")]
        public float RentDeposit;

        [JsonProperty("bundle_weekly_label")]
        public string BundleWeeklyLabel;
    }
}
