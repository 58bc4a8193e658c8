/*
 * Holds one shipping address from the service for binding. Most setters store their value through
 * the MvvmCross base class and raise a change notification. The name and address setters also
 * notify the composite Name and Address strings built from those parts. Several fields are plain
 * auto-properties that raise no notification. GetHash adds a subset of the fields into a change
 * fingerprint.
 */
using Newtonsoft.Json;
using MvvmCross.ViewModels;
using DorroTra.Core.Interfaces;

namespace DorroTra.Core.Models
{
    /// <summary>
    /// Mapping class for JSON TORDALOR service GetCustomerShippingListResurce member
    /// </summary>
    public class CustomerShipping : MvxNotifyPropertyChanged, IDbModel
    {
        [JsonIgnore]
        private string _shipFirstName = string.Empty;
        [JsonIgnore]
        private string _shipLastName = string.Empty;
        [JsonIgnore]
        private string _shipCompany = string.Empty;
        [JsonIgnore]
        private string _shipPhone = string.Empty;
        private string _shipAddressTypeName;
        private string _info;
        private string _shipZip = string.Empty;
        private string _shipCountryCode;
        private string _shipCountryName;
        private string _shipCity;
        [JsonIgnore]
        private string _shipAddress1 = string.Empty;
        [JsonIgnore]
        private string _shipAddress2 = string.Empty;
        [JsonIgnore]
        private string _shipNonUsStateName;
        private int _shipAddressType;


        /// <summary>
        /// Joins the first and last names with one space, so two empty names give a single space.
        /// </summary>
        [JsonIgnore]
        public string Name => ShipFirstName + " " + ShipLastName;

        /// <summary>
        /// Builds two lines: address 1 and address 2, then city, state code, zip and country code.
        /// Empty parts keep their separators, so an empty ShipAddress2 still leaves ", " before the
        /// line break.
        /// </summary>
        [JsonIgnore]
        public string Address => ShipAddress1 + ", " + ShipAddress2 + "\n" + ShipCity + ", " + ShipStateCode + " " + ShipZip + ", " + ShipCountryCode;

        /// <summary>
        /// Localized yes or no text taken from AsDefault, computed on each read.
        /// </summary>
        [JsonIgnore]
        public string AsDefaultLabel => AsDefault ? Resources.Strings.ShippingDefaultYes :
            Resources.Strings.ShippingDefaultNo;

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("ship_first_name")]
        public string ShipFirstName
        {
            get => _shipFirstName;
            set
            {
                SetProperty(ref _shipFirstName, value);
                // Name is built from both name fields, so each of their setters also raises a
                // change for it.
                RaisePropertyChanged(()=>Name);
            }
        }

        [JsonProperty("ship_last_name")]
        public string ShipLastName
        {
            get => _shipLastName;
            set
            {
                SetProperty(ref _shipLastName, value);
                RaisePropertyChanged(()=>Name);
            }
        }

        [JsonProperty("ship_company")]
        public string ShipCompany
        {
            get => _shipCompany;
            set
            {
                SetProperty(ref _shipCompany, value);
            }
        }

        [JsonProperty("ship_phone")]
        public string ShipPhone
        {
            get => _shipPhone;
            // SetProperty stores the value and raises the change only when the value differs.
            set => SetProperty(ref _shipPhone, value);
        }

        [JsonProperty("ship_address_type")]
        public int ShipAddressType
        {
            get => _shipAddressType;
            set => SetProperty(ref _shipAddressType, value);
        }

        [JsonProperty("ship_address_type_name")]
        public string ShipAddressTypeName
        {
            get => _shipAddressTypeName;
            set => SetProperty(ref _shipAddressTypeName, value);
        }

        [JsonProperty("info")]
        public string Info
        {
            get => _info;
            set => SetProperty(ref _info, value);
        }

        /// <summary>
        /// An auto-property that starts at Constants.DEFAULT_ID_COUNTRY and raises no change
        /// notification. It is the only country value that GetHash adds.
        /// </summary>
        [JsonProperty("ship_id_country")]
        public int ShipIdCountry { get; set; } = Constants.DEFAULT_ID_COUNTRY;

        [JsonProperty("ship_country_code")]
        public string ShipCountryCode
        {
            get => _shipCountryCode;
            set => SetProperty(ref _shipCountryCode, value);
        }

        [JsonProperty("ship_country_name")]
        public string ShipCountryName
        {
            get => _shipCountryName;
            set => SetProperty(ref _shipCountryName, value);
        }

        /// <summary>
        /// Nullable, so a missing or null ship_id_state stays null instead of becoming 0.
        /// </summary>
        [JsonProperty("ship_id_state")]
        public int? ShipIdState { get; set; }

        /// <summary>
        /// A plain auto-property with no notification; Address reads it as the state code.
        /// </summary>
        [JsonProperty("ship_state_code")]
        public string ShipStateCode { get; set; }

        [JsonProperty("ship_state_name")]
        public string ShipStateName { get; set; }

        [JsonProperty("ship_zip")]
        public string ShipZip
        {
            get => _shipZip;
            set => SetProperty(ref _shipZip, value);
        }

        [JsonProperty("ship_city")]
        public string ShipCity
        {
            get => _shipCity;
            set => SetProperty(ref _shipCity, value);
        }

        [JsonProperty("ship_address1")]
        public string ShipAddress1
        {
            get => _shipAddress1;
            set
            {
                SetProperty(ref _shipAddress1, value);
                // Address is notified after the field is stored, whether or not the value changed.
                RaisePropertyChanged(() => Address);
            }
        }

        [JsonProperty("ship_address2")]
        public string ShipAddress2
        {
            get => _shipAddress2;
            set
            {
                SetProperty(ref _shipAddress2, value);
                RaisePropertyChanged(() => Address);
            }
        }

        [JsonProperty("ship_non_us_state_name")]
        public string ShipNonUsStateName
        {
            get => _shipNonUsStateName;
            set
            {
                // Assigns the field directly, without SetProperty, so only Address is notified and
                // no change is raised for this property.
                _shipNonUsStateName = value;
                RaisePropertyChanged(() => Address);
            }
        }

        /// <summary>
        /// A plain auto-property; AsDefaultLabel reads it on each access.
        /// </summary>
        [JsonProperty("as_default")]
        public bool AsDefault { get; set; }

        /// <summary>
        /// Joins the first and last names with no separator, and null parts add nothing.
        /// </summary>
        [JsonIgnore]
        public string ButtonDeleteAccessibilityId => "ButtonDeleteShippingAddressOf" + ShipFirstName + ShipLastName;
        [JsonIgnore]
        public string ButtonEditAccessibilityId => "ButtonEditShippingAddressOf" + ShipFirstName + ShipLastName;

        /// <summary>
        /// A change fingerprint made by adding values together; the sum may wrap around, and a
        /// null string field, as the service may send, counts as zero.
        /// </summary>
        public double GetHash() =>
            Id + (_shipFirstName?.GetHashCode() ?? 0) + (_shipLastName?.GetHashCode() ?? 0) + (_shipCompany?.GetHashCode() ?? 0) +
            (_shipPhone?.GetHashCode() ?? 0) + _shipAddressType + ShipIdCountry + (_shipZip?.GetHashCode() ?? 0) +
            (_shipAddress1?.GetHashCode() ?? 0) + (_shipAddress2?.GetHashCode() ?? 0);
    }
}
