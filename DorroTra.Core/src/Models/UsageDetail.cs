/*
 * Defines a usage row and a header row that derives from it, so both fit in the one UsageDetail
 * list that Usage builds.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using DorroTra.Core.Annotations;
using DorroTra.Core.Models.OrderDetail;

namespace DorroTra.Core.Models
{
    public class UsageDetail : BaseTableCellModel
    {
        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("used")]
        public string Used { get; set; }

        [JsonProperty("call_type")]
        public string CallType { get; set; }

        [JsonProperty("called_number")]
        public string CalledNumber { get; set; }

        /// <summary>
        /// Price and Total use capitalised keys, unlike the other keys here.
        /// </summary>
        [JsonProperty("Price")]
        public string Price { get; set; }

        [JsonProperty("Total")]
        public string Total { get; set; }

    }

    public class UsageHeader : UsageDetail
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("sub_total")]
        public string SubTotal { get; set; }

        [JsonProperty("count")]
        public int TotalRows { get; set; }

        [JsonProperty("usage_detail_url")]
        [CanBeNull]
        public string UsageDetailUrl { get; set; }

        /// <summary>
        /// Marked JsonIgnore, so JSON never fills Rows. It stays null until code sets it, and Usage
        /// then skips it.
        /// </summary>
        [JsonIgnore]
        public List<UsageDetail> Rows { get; set; }

    }
}
