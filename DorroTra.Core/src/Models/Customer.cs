/*
 * Holds a customer's profile as read from JSON and shown in bound views: names, company, emails,
 * phones and a postal address. Bound properties keep their values in backing fields through
 * SetProperty, and their setters also raise change for the computed values that read them:
 * FullName, HideEmail2, HidePhone2, the two formatted phones and Address. Several values are
 * public fields rather than properties, so writing them notifies nothing, and a view sees them
 * only when some other change makes it read again. Phone text is shaped by the static
 * FormatPhoneNumber, which picks a pattern from the string's length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using MvvmCross.ViewModels;
using DorroTra.Core.Interfaces;

namespace DorroTra.Core.Models
{
    /// <summary>
    /// There is no constructor, so every string backing field starts as null until JSON or a view
    /// sets it.
    /// </summary>
    public class Customer : MvxNotifyPropertyChanged, IDbModel
    {
        private string _firstName;
        private string _lastName;
        private string _company;
        private string _email2;
        private string _email;
        private string _phone;
        private string _phone2;
        private string _zip;
        private string _address1;
        private string _address2;
        private string _city;
        private string _stateCode;
        private string _countryCode;
        private string _addressType;
        private string _addressTypeName;

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("first_name")]
        public string FirstName
        {
            get => _firstName;
            set
            {
                // RaisePropertyChanged below runs whether or not SetProperty found a new value, so
                // FullName is announced on every assignment, even a repeated one.
                SetProperty(ref _firstName, value);
                // FullName is derived from both name parts, so each setter announces it too.
                RaisePropertyChanged(() => FullName);
            }
        }

        [JsonProperty("last_name")]
        public string LastName
        {
            get => _lastName;
            set
            {
                SetProperty(ref _lastName, value);
                RaisePropertyChanged(() => FullName);
            }
        }

        [JsonProperty("company")]
        public string Company
        {
            get => _company;
            set
            {
                SetProperty(ref _company, value);
            }
        }

        /// <summary>
        /// These are plain fields, so changes to them notify nothing.
        /// </summary>
        [JsonProperty("id_state")]
        public string IdState;

        [JsonProperty("state_name")]
        public string StateName;

        [JsonProperty("id_country")]
        public string IdCountry;

        [JsonProperty("country_name")]
        public string CountryName;

        [JsonProperty("non_us_state_name")]
        public string NonUsStateName;

        [JsonProperty("full_address")]
        public string FullAddress;

        [JsonProperty("email")]
        public string Email
        {
            get => _email;
            set
            {
                SetProperty(ref _email, value);
            }
        }

        [JsonProperty("email2")]
        public string Email2
        {
            get => _email2;
            set
            {
                SetProperty(ref _email2, value);
                // HideEmail2 depends on Email2, so the view must be told it has changed.
                RaisePropertyChanged(() => HideEmail2);
            }
        }

        [JsonProperty("phone")]
        public string Phone
        {
            get => _phone;
            set
            {
                SetProperty(ref _phone, value);
                // PhoneFormatted is computed on each read, so announcing it makes bound views call
                // FormatPhoneNumber again with the new value.
                RaisePropertyChanged(() => PhoneFormatted);
            }
        }

        [JsonProperty("phone2")]
        public string Phone2
        {
            get => _phone2;
            set
            {
                SetProperty(ref _phone2, value);
                // Phone2 feeds two derived values, the row visibility and its formatted text, so
                // both are announced.
                RaisePropertyChanged(() => HidePhone2);
                RaisePropertyChanged(() => Phone2Formatted);
            }
        }

        [JsonProperty("address1")]
        public string Address1
        {
            get => _address1;
            set
            {
                SetProperty(ref _address1, value);
                // Each address part setter announces Address, so a view showing the joined text
                // refreshes after any one of them changes.
                RaisePropertyChanged(() => Address);
            }
        }

        [JsonProperty("address2")]
        public string Address2
        {
            get => _address2;
            set
            {
                SetProperty(ref _address2, value);
                RaisePropertyChanged(() => Address);
            }
        }

        [JsonProperty("city")]
        public string City
        {
            get => _city;
            set
            {
                SetProperty(ref _city, value);
                RaisePropertyChanged(() => Address);
            }
        }

        [JsonProperty("state_code")]
        public string StateCode
        {
            get => _stateCode;
            set
            {
                SetProperty(ref _stateCode, value);
                RaisePropertyChanged(() => Address);
            }
        }

        [JsonProperty("country_code")]
        public string CountryCode
        {
            get => _countryCode;
            set
            {
                SetProperty(ref _countryCode, value);
                RaisePropertyChanged(() => Address);
            }
        }

        [JsonProperty("zip")]
        public string Zip
        {
            get => _zip;
            set
            {
                SetProperty(ref _zip, value);
                RaisePropertyChanged(() => Address);
            }
        }

        [JsonProperty("address_type")]
        public string AddressType
        {
            get => _addressType;
            set
            {
                SetProperty(ref _addressType, value);
            }
        }

        [JsonProperty("address_type_name")]
        public string AddressTypeName
        {
            get => _addressTypeName;
            set
            {
                SetProperty(ref _addressTypeName, value);
            }
        }

        /// <summary>
        /// Joins the parts as they stand; unset parts leave empty spaces and separators, and
        /// CountryName is a field that raises no change of its own.
        /// </summary>
        [JsonIgnore]
        public string Address => Address1 + " " + Address2 + "\n" + City + ", " + StateCode + " " + Zip + "\n" + CountryName;

        /// <summary>
        /// Filled from JSON as a plain field; replacing or editing the list raises no change for
        /// Industry.
        /// </summary>
        [JsonProperty("industries")]
        public List<RefObject> Industries;

        /// <summary>
        /// Shows the first industry's name only; a null or empty list gives null.
        /// </summary>
        [JsonIgnore]
        public string Industry => Industries?.FirstOrDefault()?.Name;

        /// <summary>
        /// Concatenation treats null as empty, so an unset customer gives a single space and "Ann"
        /// with a null last name gives "Ann ".
        /// </summary>
        [JsonIgnore]
        public string FullName => FirstName + " " + LastName;

        [JsonProperty("usage_alarm_email")]
        public string UsageAlarmEmail;

        /// <summary>
        /// True for both null and "", so a blank second email hides its row just as a missing one
        /// does.
        /// </summary>
        [JsonIgnore]
        public bool HideEmail2 => string.IsNullOrEmpty(Email2);

        [JsonIgnore]
        public bool HidePhone2 => string.IsNullOrEmpty(Phone2);

        [JsonIgnore]
        public string PhoneFormatted => FormatPhoneNumber(Phone);

        [JsonIgnore]
        public string Phone2Formatted => FormatPhoneNumber(Phone2);

        /// <summary>
        /// Formats by digit count, e.g. "5551234567" gives "(555)-123-4567" and "15551234567" gives
        /// "1(555)-123-4567"; other lengths, or input the patterns do not match, are returned
        /// unchanged.
        /// </summary>
        public static string FormatPhoneNumber(string phoneNumber)
        {
            // Null gives an empty string so the bound formatted fields never show null.
            if (phoneNumber == null)
            {
                return System.String.Empty;
            }

            // Length counts every character, so dashes or spaces push a number into another case,
            // where the pattern then needs digits in the places it expects.
            switch (phoneNumber.Length)
            {
                // Seven characters give a local number without area code brackets, e.g. "5551234"
                // becomes "555-1234".
                case 7:
                    return Regex.Replace(phoneNumber, @"(\d\d\d)(\d\d\d\d)", "$1-$2");
                // Nine digits are split 3-3-3.
                case 9:
                    return Regex.Replace(phoneNumber, @"(\d\d\d)(\d\d\d)(\d\d\d)", "($1)-$2-$3");
                case 10:
                    // Regex.Replace gives back its input unchanged when nothing matches, e.g. "555
                    // 123 45" has ten characters but no ten digits in a row, so it keeps its
                    // spaces.
                    return Regex.Replace(phoneNumber, @"(\d\d\d)(\d\d\d)(\d\d\d\d)", "($1)-$2-$3");
                default:
                    // A longer input needs at least eleven digits in a row to match, so
                    // "555-123-4567", twelve characters long, is returned as typed.
                    if (phoneNumber.Length > 10)
                    {
                        // The greedy leading group takes all extra digits as a prefix in front of
                        // the last ten.
                        return Regex.Replace(phoneNumber, @"(\d+)(\d\d\d)(\d\d\d)(\d\d\d\d)", "$1($2)-$3-$4");
                    }

                    break;
            }

            // Reached for lengths 0 to 6 and 8, and after a longer input whose pattern did not
            // match.
            return phoneNumber;
        }
    }
}
