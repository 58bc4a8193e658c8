/*
 * Base for table cell models that carry a file list. InvoiceUrl returns the Value of the first
 * file named exactly "Invoice", or an empty string if Files is null or no file matches.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace DorroTra.Core.Models.OrderDetail
{
    public class BaseTableCellModel : MvxNotifyPropertyChanged
    {
        [JsonProperty("files")]
        public List<OrderDetailFile> Files { get; set; }

        [JsonIgnore]
        public string InvoiceUrl => Files?.FirstOrDefault(i => i != null && i.Name.Equals("Invoice"))?.Value ?? string.Empty; 

    }
}
