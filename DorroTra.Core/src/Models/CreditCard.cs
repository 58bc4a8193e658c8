/*
 * Holds one stored credit card as the service returns it, for binding in the UI. Json.NET fills
 * the values through the property setters, and each setter raises a change notification through
 * the MvvmCross base class. The expiration date is kept twice: as a DateTime, and as the Month and
 * Year strings that the CcExpDate setter derives from it. The formatted date, CreditCardValidator
 * and GetHash all read those strings, not the date. The other read-only properties build masked,
 * labelled and accessibility text from the stored values each time they are read.
 */
using System;
using Newtonsoft.Json;
using MvvmCross.ViewModels;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Resources;

namespace DorroTra.Core.Models
{
    /// <summary>
    /// Mapping class for JSON TORDALOR service GetCustomerArCreditCardListResurce result
    /// </summary>
    public class CreditCard : MvxNotifyPropertyChanged, IDbModel
    {
        private int _ccIdCountry;
        private string _ccNum = string.Empty;
        private string _ccType = string.Empty;
        private DateTime _ccExpDate;
        private string _holderName = string.Empty;
        private string _cvv = string.Empty;
        private string _ccCompany = string.Empty;
        private string _ccZip = string.Empty;
        private string _ccCity = string.Empty;
        private string _ccCountryName = string.Empty;
        private string _ccAddress = string.Empty;
        private string _ccAddress2 = string.Empty;
        private bool _asDefault;
        /// <summary>
        /// _month and _year stay null until their setters run, but the constructor sets CcExpDate,
        /// which fills both, so a new card starts with them set.
        /// </summary>
        private string _month;
        private string _year;

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("holder_name")]
        public string HolderName
        {
            get => _holderName;
            set
            {
                SetProperty(ref _holderName, value);
            }
        }

        /// <summary>
        /// Removes only ordinary space characters, not tabs or other whitespace; a null holder name
        /// gives an empty string.
        /// </summary>
        [JsonIgnore]
        public string HolderNameWoSpaces => HolderName?.Replace(" ", "") ?? string.Empty;

        [JsonProperty("anet_customer_payment_profile_is_validated")]
        public bool AnetCustomerPaymentProfileIsValidated { get; set; }

        [JsonProperty("cc_num")]
        public string CcNum
        {
            get => _ccNum;
            set
            {
                SetProperty(ref _ccNum, value);
            }
        }

        [JsonProperty("cc_type")]
        public string CcType
        {
            get => _ccType;
            set
            {
                SetProperty(ref _ccType, value);
            }
        }

        /// <summary>
        /// The cc_exp_date value passes through BadDateFixingConverter before it reaches the setter
        /// below.
        /// </summary>
        [JsonProperty("cc_exp_date")]
        [JsonConverter(typeof(BadDateFixingConverter))]
        public DateTime CcExpDate
        {
            get => _ccExpDate;
            set
            {
                SetProperty(ref _ccExpDate, value);
                // Month becomes two digits and Year four digits, both taken from the stored date,
                // so a date in March gives "03". Setting Month or Year later does not change
                // CcExpDate, and only CcExpDate is written to JSON because both strings are
                // ignored.
                Month = _ccExpDate.ToString("MM");
                Year = _ccExpDate.ToString("yyyy");
            }
        }

        [JsonProperty("ccv")]
        public string Cvv
        {
            get => _cvv;
            set
            {
                SetProperty(ref _cvv, value);
            }
        }

        [JsonProperty("cc_company")]
        public string CcCompany
        {
            get => _ccCompany;
            set
            {
                SetProperty(ref _ccCompany, value);
            }
        }

        [JsonProperty("cc_zip")]
        public string CcZip
        {
            get => _ccZip;
            set
            {
                SetProperty(ref _ccZip, value);
            }
        }

        [JsonProperty("cc_city")]
        public string CcCity
        {
            get => _ccCity;
            set
            {
                SetProperty(ref _ccCity, value);
            }
        }

        [JsonProperty("cc_id_country")]
        public int CcIdCountry
        {
            get => _ccIdCountry;
            set
            {
                SetProperty(ref _ccIdCountry, value);
            }
        }

        [JsonProperty("cc_country_name")]
        public string CcCountryName
        {
            get => _ccCountryName;
            set
            {
                SetProperty(ref _ccCountryName, value);
            }
        }

        [JsonProperty("cc_address")]
        public string CcAddress
        {
            get => _ccAddress;
            set
            {
                SetProperty(ref _ccAddress, value);
            }
        }

        [JsonProperty("cc_address2")]
        public string CcAddress2
        {
            get => _ccAddress2;
            set
            {
                SetProperty(ref _ccAddress2, value);
            }
        }

        [JsonProperty("as_default")]
        public bool AsDefault
        {
            get => _asDefault;
            set
            {
                SetProperty(ref _asDefault, value);
            }
        }

        /// <summary>
        /// Localized Yes or No text taken from AsDefault, computed on each read.
        /// </summary>
        [JsonIgnore]
        public string AsDefaultLabel => AsDefault ? Strings.Yes : Strings.No;

        [JsonProperty("is_payment")]
        public bool IsPayment { get; set; }

        [JsonIgnore]
        public string Month
        {
            get => _month;
            set
            {
                SetProperty(ref _month, value);
                // Raised every time the setter runs, even when SetProperty finds the value
                // unchanged, so bindings to CcExpDateFormatted refresh.
                RaisePropertyChanged(()=>CcExpDateFormatted);
            }
        }

        [JsonIgnore]
        public string Year
        {
            get => _year;
            set
            {
                SetProperty(ref _year, value);
                RaisePropertyChanged(() =>CcExpDateFormatted);
            }
        }

        /// <summary>
        /// With Month "03" and Year "2030" this reads "03 / 2030"; if either part is null, only its
        /// separator remains.
        /// </summary>
        [JsonIgnore]
        public string CcExpDateFormatted => $"{Month} / {Year}";

        /// <summary>
        /// Keeps the last ShowLastChars characters, or the whole number if it is shorter. For
        /// example, "4111111111111111" shows "1111" and "12" stays "12". An empty or null number
        /// leaves the masked prefix with nothing after it.
        /// </summary>
        [JsonIgnore]
        public string FormattedWithLeadingAsterisk => "**** **** **** " + (CcNum?.Substring(CcNum.Length - (CcNum.Length >= ShowLastChars ? ShowLastChars : CcNum.Length)) ?? string.Empty);

        private const int ShowLastChars = 4;

        /// <summary>
        /// A null HolderName adds nothing, so only the fixed prefix remains.
        /// </summary>
        [JsonIgnore]
        public string ButtonDeleteAccessibilityId => "ButtonDeleteCreditCardOf" + HolderName;

        [JsonIgnore]
        public string ButtonEditAccessibilityId => "ButtonEditCreditCardOf" + HolderName;

        /// <summary>
        /// Adds field hashes into a change fingerprint; the sum can wrap around, so equal results
        /// do not prove equal cards. A null string field, as JSON may give, counts as zero.
        /// </summary>
        public double GetHash() =>
            Id + (_holderName?.GetHashCode() ?? 0) + (_ccNum?.GetHashCode() ?? 0) + 
            (_month?.GetHashCode() ?? 0) + (_year?.GetHashCode() ?? 0) + (_ccCompany?.GetHashCode() ?? 0) +
            _ccIdCountry + (_ccZip?.GetHashCode() ?? 0) + (_ccCity?.GetHashCode() ?? 0) +
            (_ccAddress?.GetHashCode() ?? 0) + (_ccAddress2?.GetHashCode() ?? 0);

        /// <summary>
        /// Setting the CcExpDate property here, not its field, runs its setter, so Month and Year
        /// start out as the current month and year. Json.NET later overwrites them when the payload
        /// contains cc_exp_date.
        /// </summary>
        public CreditCard()
        {
            CcExpDate = DateTime.Now;
            // The country starts at Constants.DEFAULT_ID_COUNTRY until a cc_id_country value
            // replaces it.
            CcIdCountry = Constants.DEFAULT_ID_COUNTRY;
        }
    }
}
