/*
 * Describes one invoice as read from JSON, with every money amount kept as the string the server
 * sent, so nothing here adds or checks the amounts. Through BaseTableCellModel it also carries the
 * attached file list and its InvoiceUrl lookup, and it raises property change notifications like
 * the other table cell models.
 */
using Newtonsoft.Json;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models.OrderDetail;

namespace DorroTra.Core.Models
{
    public class Invoice : BaseTableCellModel, IDbModel
    {

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("id_customer_contract")]
        public int IdContract { get; set; }

        /// <summary>
        /// This key is capitalised, unlike its siblings. Both dates here are nullable DateTime, so
        /// they can stay null, unlike Order.Created, which always holds a value.
        /// </summary>
        [JsonProperty("Created")]
        [JsonConverter(typeof(BadDateFixingConverter))]
        public System.DateTime? Created { get; set; }

        [JsonProperty("for_month")]
        [JsonConverter(typeof(BadDateFixingConverter))]
        public System.DateTime? ForMonth { get; set; }

        [JsonProperty("mrc")]
        public string Mrc { get; set; }

        [JsonProperty("NetworkFee")]
        public string NetworkFee { get; set; }

        [JsonProperty("optional")]
        public string Optional { get; set; }

        [JsonProperty("overage")]
        public string Overage { get; set; }

        [JsonProperty("surcharge")]
        public string Surcharge { get; set; }

        [JsonProperty("termination_fee")]
        public string TerminationFee { get; set; }

        /// <summary>
        /// The JSON key is "due", while the property is named PastDue.
        /// </summary>
        [JsonProperty("due")]
        public string PastDue { get; set; }

        [JsonProperty("prepayment")]
        public string Prepayment { get; set; }

        [JsonProperty("total")]
        public string Total { get; set; }

        [JsonProperty("paid")]
        public int Paid { get; set; }

        [JsonProperty("paid_name")]
        public string PaidName { get; set; }

        [JsonProperty("rollover")]
        public string Rollover { get; set; }

        [JsonProperty("buttons")]
        public RefButtons Buttons { get; set; }

    }
}
