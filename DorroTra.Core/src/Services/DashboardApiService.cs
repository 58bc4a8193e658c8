/*
 * Fetches the dashboard's promotion items by posting the is_dev and token fields to
 * DashboardItemsUrl and unwrapping BaseResponse.Data. Every failure returns null.
 */
using MvvmCross.ViewModels;
using MvvmCrossLib.Helper.Logs;
using System;
using System.Threading.Tasks;
using DorroTra.Core.Annotations;
using DorroTra.Core.Models;
using DorroTra.Core.Models.ResponseModels;

namespace DorroTra.Core.Services
{
    public class DashboardApiService : InstanceApiService
    {
        [CanBeNull]
        public async Task<MvxObservableCollection<DashboardItem>> DashboardItems()
        {
            LogStartRequest(DashboardItemsUrl);

            try
            {
                var fields = FieldsWithToken();

                BaseResponse<MvxObservableCollection<DashboardItem>> response =
                    await Post<BaseResponse<MvxObservableCollection<DashboardItem>>>(DashboardItemsUrl, fields, true);

                LogEndRequest(DashboardItemsUrl);
                // A reply with no Data or with Success false returns null here. An exception from
                // Post is logged in the catch and also ends in null, so callers can't tell these
                // cases apart.
                if (response?.Data != null && response.Success)
                {
                    return response.Data;
                }
                    
                Logs.LogInfo("Dashboard DashboardItems is null");
                return null;
            }
            catch (Exception e)
            {
                LogExceptionRequest(e, DashboardItemsUrl);
            }

            return null;
        }
    }
}
