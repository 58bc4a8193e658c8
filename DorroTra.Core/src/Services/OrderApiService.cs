/*
 * Fetches one order's detail by posting the token fields plus the order id to OrderUrl and
 * returning BaseResponse.Data. A reply without Data or without Success, or any exception from
 * Post, yields null, and only the log entry shows which case occurred.
 */
using System;
using System.Threading.Tasks;
using DorroTra.Core.Annotations;
using DorroTra.Core.Models.OrderDetail;
using DorroTra.Core.Models.ResponseModels;

namespace DorroTra.Core.Services
{
    public class OrderApiService : ShippingApiService
    {
        [CanBeNull]
        public async Task<OrderDetail> OrderDetail(int id)
        {
            LogStartRequest(OrderUrl);
            try
            {
                var fields = FieldsWithToken();
                // The id is sent as its decimal string, so 42 becomes "42". It follows is_dev and
                // token in the fresh list from FieldsWithToken.
                fields.Add(new MvvmCrossLib.Net.HttpClient.HttpContent("id", id.ToString()));

                BaseResponse<OrderDetail> response = await Post<BaseResponse<OrderDetail>>(OrderUrl, fields, true);

                LogEndRequest(OrderUrl);
                if (response?.Data != null && response.Success)
                {
                    return response.Data;
                }
                else
                {
                    MvvmCrossLib.Helper.Logs.Logs.LogInfo("OrderDetail is null");
                    return null;
                }
            }
            catch (Exception e)
            {
                LogExceptionRequest(e, OrderUrl);
            }

            return null;
        }
    }
}
