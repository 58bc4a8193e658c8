/*
 * Holds one dashboard entry from the service: a name, an image, a link and a starting value. Each
 * setter raises a change notification, and, as the CanBeNull markers state, any of these may be
 * null. StartingFullName places Starting into a localized template.
 */
using Newtonsoft.Json;
using MvvmCross.ViewModels;
using DorroTra.Core.Annotations;
using DorroTra.Core.Resources;

namespace DorroTra.Core.Models
{
    /// <summary>
    /// Mapping class for member of result of JSON TORDALOR service GetDashWinningItemsResource
    /// </summary>
    public class DashboardItem : MvxNotifyPropertyChanged
    {
        private string _name;

        [JsonProperty("name")]
        [CanBeNull]
        public string Name
        {
            get => _name;
            set
            {
                SetProperty(ref _name, value);
            }
        }

        private string _image;

        [JsonProperty("image")]
        [CanBeNull]
        public string Image
        {
            get => _image;
            set
            {
                SetProperty(ref _image, value);
            }
        }

        private string _url;

        [JsonProperty("url")]
        [CanBeNull]
        public string Url
        {
            get => _url;
            set
            {
                SetProperty(ref _url, value);
            }
        }

        private decimal? _starting;

        [JsonProperty("starting")]
        [CanBeNull]
        public decimal? Starting
        {
            get => _starting;
            set
            {
                SetProperty(ref _starting, value);
            }
        }

        /// <summary>
        /// string.Format puts Starting into the template, and a null Starting fills its placeholder
        /// with an empty string. The template's own format decides how the decimal appears.
        /// </summary>
        [JsonIgnore]
        public string StartingFullName => string.Format(Strings.DashboardStartingFrom, Starting);
    }
}
