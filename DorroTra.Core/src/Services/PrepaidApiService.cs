/*
 * Handles two prepaid calls: reading a reload by id, and creating an order from a reload paid with
 * a chosen credit card. Each call builds the token fields, appends its ids, sends them through
 * Post and returns BaseResponse.Data. It returns null when Data is missing, Success is false or
 * Post throws. Neither method keeps state between calls, and neither depends on the other having
 * run first.
 */
using MvvmCrossLib.Helper.Logs;
using MvvmCrossLib.Net.HttpClient;
using System;
using System.Threading.Tasks;
using DorroTra.Core.Annotations;
using DorroTra.Core.Models;
using DorroTra.Core.Models.ResponseModels;

namespace DorroTra.Core.Services
{
    public class PrepaidApiService : DashboardApiService
    {
        [CanBeNull]
        public async Task<Reload> LoadReload(int id)
        {
            LogStartRequest(PrepaidReloadUrl);

            try
            {
                var fields = FieldsWithToken();
                fields.Add(new HttpContent("id", id.ToString()));

                BaseResponse<Reload> response = await Post<BaseResponse<Reload>>(PrepaidReloadUrl, fields, true);

                LogEndRequest(PrepaidReloadUrl);
                // Success false and a missing Data are handled the same way, so callers only ever
                // see a Reload or null.
                if (response?.Data != null && response.Success)
                {
                    return response.Data;
                }
                else
                {
                    Logs.LogInfo("Prepaid/getReload is null");
                    return null;
                }
            }
            catch (Exception e)
            {
                LogExceptionRequest(e, PrepaidReloadUrl);
            }

            return null;
        }

        [CanBeNull]
        public async Task<RefObject> CreateOrderFromReload(int id, int idCreditCard)
        {
            LogStartRequest(PrepaidCreateOrderFromUrl);

            try
            {
                var fields = FieldsWithToken();
                fields.Add(new HttpContent("id", id.ToString()));
                // The card is sent as id_cc beside the reload id. Fields go out in the order they
                // were added: is_dev, token, id, id_cc.
                fields.Add(new HttpContent("id_cc", idCreditCard.ToString()));

                BaseResponse<RefObject> response = await Post<BaseResponse<RefObject>>(PrepaidCreateOrderFromUrl, fields, true);

                LogEndRequest(PrepaidCreateOrderFromUrl);
                if (response?.Data != null && response.Success)
                {
                    return response.Data;
                }
                else
                {
                    Logs.LogInfo("Prepaid/CreateOrderFrom is null");
                    return null;
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so the method falls through to the final
                // null.
                LogExceptionRequest(e, PrepaidCreateOrderFromUrl);
            }

            return null;
        }
    }
}
