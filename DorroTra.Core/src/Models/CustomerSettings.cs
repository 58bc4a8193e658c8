/*
 * Holds the yes/no flags the service returns about a customer's account, one bool per JSON key. A
 * key missing from the payload leaves its flag false, the default for bool.
 */
using Newtonsoft.Json;

namespace DorroTra.Core.Models
{
    /// <summary>
    /// Customer settings mapping class for JSON TORDALOR service result
    /// </summary>
    public class CustomerSettings
    {
        [JsonProperty("has_contract")]
        public bool HasContract { get; set; }

        [JsonProperty("has_invoice")]
        public bool HasInvoice { get; set; }

        [JsonProperty("has_order")]
        public bool HasOrder { get; set; }

        [JsonProperty("has_prepaid")]
        public bool HasPrepaid { get; set; }

        [JsonProperty("has_credit_card")]
        public bool HasCreditCard { get; set; }

        [JsonProperty("has_shipping_address")]
        public bool HasShippingAddress { get; set; }

        [JsonProperty("is_affiliate")]
        public bool IsAffiliate { get; set; }
    }
}
