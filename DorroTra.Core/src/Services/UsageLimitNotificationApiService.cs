/*
 * Sends two notification settings requests to the backend: registering a push token and saving
 * usage limit alerts. Both start from the token fields, add their own form values, post to a fixed
 * URL and report the outcome as a bool. A null response, or an exception caught in the request
 * block, gives false. A response that carries an Error still returns its Success flag after the
 * message is logged.
 */
using MvvmCrossLib.Helper.Logs;
using MvvmCrossLib.Net.HttpClient;
using DorroTra.Core.Models;
using DorroTra.Core.Models.ResponseModels;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace DorroTra.Core.Services
{
    public class UsageLimitNotificationApiService : CreditCardApiService
    {
        /// <summary>
        /// Posts the push token through PostAsync and logs the full field list before sending. It
        /// returns false when there is no response; otherwise Success decides, even when an Error
        /// message was logged.
        /// </summary>
        public async Task<bool> UpdatePushToken(string token)
        {
            LogStartRequest(SetPushTokenUrl);
            try
            {
                var fields = FieldsWithToken();
                fields.Add(new HttpContent("push_token", token));
                LogFields(fields);

                var response = await PostAsync<BaseResponse<UsageLimitNotification>>(SetPushTokenUrl, fields);
                LogEndRequest(SetPushTokenUrl);

                if (response is null)
                {
                    return false;
                }

                if (response.Error != null)
                {
                    Logs.LogError(response.Error.Message);
                }

                return response.Success;
            }
            catch (Exception ex)
            {
                LogExceptionRequest(ex, SetPushTokenUrl);
            }

            return false;
        }

        public async Task<bool> UsageLimitNotificationUpdate(UsageLimitNotification notification)
        {
            // A null settings object returns false before any logging or request.
            if (notification == null) return false;
            const string url = UsageLimitUpdateUrl;

            LogStartRequest(url);
            try
            {
                var fields = FieldsWithToken();
                // Each flag is sent as "1" or "0" rather than the bool's own text. Contract, rent
                // and prepaid each have a plain switch and an _sms switch.
                fields.Add(new HttpContent("usage_limit_notification_contract", notification.UsageLimitNotificationContract ? "1" : "0"));
                fields.Add(new HttpContent("usage_limit_notification_contract_sms", notification.UsageLimitNotificationContractSms ? "1" : "0"));
                fields.Add(new HttpContent("usage_limit_notification_rent", notification.UsageLimitNotificationRent ? "1" : "0"));
                fields.Add(new HttpContent("usage_limit_notification_rent_sms", notification.UsageLimitNotificationRentSms ? "1" : "0"));
                fields.Add(new HttpContent("usage_limit_notification_prepaid", notification.UsageLimitNotificationPrepaid ? "1" : "0"));
                fields.Add(new HttpContent("usage_limit_notification_prepaid_sms", notification.UsageLimitNotificationPrepaidSms ? "1" : "0"));
                // Percent alarm and step values are written with plain ToString(), while the sum
                // values use InvariantCulture. So a sum of 12.5 is sent as "12.5", even on a
                // device whose culture would write "12,5".
                fields.Add(new HttpContent("rent_percent_limit_alarm", notification.RentPercentLimitAlarm.ToString()));
                fields.Add(new HttpContent("rent_percent_limit_step", notification.RentPercentLimitStep.ToString()));
                fields.Add(new HttpContent("rent_sum_limit_alarm", notification.RentSumLimitAlarm.ToString(CultureInfo.InvariantCulture)));
                fields.Add(new HttpContent("rent_sum_limit_step", notification.RentSumLimitStep.ToString(CultureInfo.InvariantCulture)));
                fields.Add(new HttpContent("contract_percent_limit_alarm", notification.ContractPercentLimitAlarm.ToString()));
                fields.Add(new HttpContent("contract_percent_limit_step", notification.ContractPercentLimitStep.ToString()));
                fields.Add(new HttpContent("contract_sum_limit_alarm", notification.ContractSumLimitAlarm.ToString(CultureInfo.InvariantCulture)));
                fields.Add(new HttpContent("contract_sum_limit_step", notification.ContractSumLimitStep.ToString(CultureInfo.InvariantCulture)));
                fields.Add(new HttpContent("prepaid_percent_limit_alarm", notification.PrepaidPercentLimitAlarm.ToString()));
                fields.Add(new HttpContent("prepaid_percent_limit_step", notification.PrepaidPercentLimitStep.ToString()));
                // The alert email is passed as it is; no format check happens here.
                fields.Add(new HttpContent("usage_alarm_email", notification.UsageAlarmEmail));

                var response = await Post<BaseResponse<UsageLimitNotification>>(url, fields);
                LogEndRequest(url);

                // Unlike the push token call, a null response here is logged as info before
                // returning false.
                if (response is null)
                {
                    Logs.LogInfo("UsageLimitNotification is null");
                    return false;
                }

                if (response.Error != null)
                {
                    Logs.LogError(response.Error.Message);
                }

                return response.Success;
            }
            catch (Exception ex)
            {
                LogExceptionRequest(ex, url);
            }

            return false;
        }
    }
}
