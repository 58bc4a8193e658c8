/*
 * Holds usage limit notification settings for contract, rent and prepaid: on or off switches with
 * Sms variants, an alarm and a step value for each, and an alarm email string. Every property
 * keeps a private backing field and assigns it through SetProperty, which stores the value and
 * raises PropertyChanged only when it differs. Bound views therefore update both on edits and when
 * JSON deserialization assigns values through the setters.
 */
using Newtonsoft.Json;
using MvvmCross.ViewModels;

namespace DorroTra.Core.Models
{
    public class UsageLimitNotification : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Private backing fields carry no JsonProperty, so Newtonsoft reads and writes only the
        /// public properties below.
        /// </summary>
        private string _usageAlarmEmail;
        private bool _usageLimitNotificationContract;
        private bool _usageLimitNotificationContractSms;
        private bool _usageLimitNotificationRent;
        private bool _usageLimitNotificationRentSms;
        private int _prepaidPercentLimitStep;
        private int _prepaidPercentLimitAlarm;
        private float _contractSumLimitStep;
        private float _contractSumLimitAlarm;
        private int _contractPercentLimitStep;
        private int _contractPercentLimitAlarm;
        private float _rentSumLimitStep;
        private float _rentSumLimitAlarm;
        private int _rentPercentLimitStep;
        private int _rentPercentLimitAlarm;
        private bool _usageLimitNotificationPrepaidSms;
        private bool _usageLimitNotificationPrepaid;

        /// <summary>
        /// Each switch maps to a snake_case key. A missing key leaves the field false, and no
        /// change event fires for that default.
        /// </summary>
        [JsonProperty("usage_limit_notification_contract")]
        public bool UsageLimitNotificationContract
        {
            get => _usageLimitNotificationContract;
            set => SetProperty(ref _usageLimitNotificationContract, value);
        }

        [JsonProperty("usage_limit_notification_contract_sms")]
        public bool UsageLimitNotificationContractSms
        {
            get => _usageLimitNotificationContractSms;
            set => SetProperty(ref _usageLimitNotificationContractSms, value);
        }

        [JsonProperty("usage_limit_notification_rent")]
        public bool UsageLimitNotificationRent
        {
            get => _usageLimitNotificationRent;
            set => SetProperty(ref _usageLimitNotificationRent, value);
        }

        [JsonProperty("usage_limit_notification_rent_sms")]
        public bool UsageLimitNotificationRentSms
        {
            get => _usageLimitNotificationRentSms;
            set => SetProperty(ref _usageLimitNotificationRentSms, value);
        }

        [JsonProperty("usage_limit_notification_prepaid")]
        public bool UsageLimitNotificationPrepaid
        {
            get => _usageLimitNotificationPrepaid;
            set => SetProperty(ref _usageLimitNotificationPrepaid, value);
        }

        [JsonProperty("usage_limit_notification_prepaid_sms")]
        public bool UsageLimitNotificationPrepaidSms
        {
            get => _usageLimitNotificationPrepaidSms;
            set => SetProperty(ref _usageLimitNotificationPrepaidSms, value);
        }

        /// <summary>
        /// Percentages are whole numbers. NotificationValidator limits rent, contract and prepaid
        /// percentages to 0 through MaxPercentLimit.
        /// </summary>
        [JsonProperty("rent_percent_limit_alarm")]
        public int RentPercentLimitAlarm
        {
            get => _rentPercentLimitAlarm;
            set => SetProperty(ref _rentPercentLimitAlarm, value);
        }

        [JsonProperty("rent_percent_limit_step")]
        public int RentPercentLimitStep
        {
            get => _rentPercentLimitStep;
            set => SetProperty(ref _rentPercentLimitStep, value);
        }

        /// <summary>
        /// Sum values are float, so unlike the int percent values they keep fractions such as 12.5.
        /// </summary>
        [JsonProperty("rent_sum_limit_alarm")]
        public float RentSumLimitAlarm
        {
            get => _rentSumLimitAlarm;
            set => SetProperty(ref _rentSumLimitAlarm, value);
        }

        /// <summary>
        /// Each group pairs an alarm with a step value of the same type. Nothing here checks one
        /// against the other or against the MaxLength limits.
        /// </summary>
        [JsonProperty("rent_sum_limit_step")]
        public float RentSumLimitStep
        {
            get => _rentSumLimitStep;
            set => SetProperty(ref _rentSumLimitStep, value);
        }

        [JsonProperty("contract_percent_limit_alarm")]
        public int ContractPercentLimitAlarm
        {
            get => _contractPercentLimitAlarm;
            set => SetProperty(ref _contractPercentLimitAlarm, value);
        }

        [JsonProperty("contract_percent_limit_step")]
        public int ContractPercentLimitStep
        {
            get => _contractPercentLimitStep;
            set => SetProperty(ref _contractPercentLimitStep, value);
        }

        [JsonProperty("contract_sum_limit_alarm")]
        public float ContractSumLimitAlarm
        {
            get => _contractSumLimitAlarm;
            set => SetProperty(ref _contractSumLimitAlarm, value);
        }

        [JsonProperty("contract_sum_limit_step")]
        public float ContractSumLimitStep
        {
            get => _contractSumLimitStep;
            set => SetProperty(ref _contractSumLimitStep, value);
        }

        /// <summary>
        /// Prepaid percentages are checked like the rent and contract ones.
        /// </summary>
        [JsonProperty("prepaid_percent_limit_alarm")]
        public int PrepaidPercentLimitAlarm
        {
            get => _prepaidPercentLimitAlarm;
            set => SetProperty(ref _prepaidPercentLimitAlarm, value);
        }

        /// <summary>
        /// Prepaid has a step next to its alarm, like rent and contract, but it has only percent
        /// values and no sum values.
        /// </summary>
        [JsonProperty("prepaid_percent_limit_step")]
        public int PrepaidPercentLimitStep
        {
            get => _prepaidPercentLimitStep;
            set => SetProperty(ref _prepaidPercentLimitStep, value);
        }

        /// <summary>
        /// No format or length check happens here; SetProperty stores any string, including null.
        /// </summary>
        [JsonProperty("usage_alarm_email")]
        public string UsageAlarmEmail
        {
            get => _usageAlarmEmail;
            set => SetProperty(ref _usageAlarmEmail, value);
        }
    }
}
