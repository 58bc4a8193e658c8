/*
 * Handles signing in, signing out and changing the password against the web API, and keeps the
 * session token in Settings. LoginRequest posts the credentials together with device details.
 * Login wraps it and stores the returned token. Logout clears the token and resets the shared API
 * instance without sending any request. Request failures are logged, and exceptions become a null
 * result.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCrossLib.Helper;
using MvvmCrossLib.Helper.Logs;
using MvvmCrossLib.Net.HttpClient;
using Newtonsoft.Json;
using DorroTra.Core.Annotations;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models;
using DorroTra.Core.Models.ResponseModels;
using DorroTra.Core.Services;
using DorroTra.Core.ViewModels;

namespace DorroTra.Core.Services
{
    public class CredentialsApiService : UsageLimitNotificationApiService
    {
        public Customer Customer { get; set; }

        public async Task<BaseResponse<Login>> LoginRequest(string email, string password)
        {
            try
            {
                var deviceInfo = Mvx.IoCProvider?.Resolve<IDeviceHelper>()?.GetDeviceInfo();

                // Starts from the common field set and adds credentials and device data; without a
                // device helper, the timezone and device id are sent as null.
                var httpContent = InstanceApiService.FieldsIsDebug();
                httpContent.Add(new HttpContent("username", email));
                httpContent.Add(new HttpContent("pswd", password));
                httpContent.Add(new HttpContent("timezone_offset", deviceInfo?.TimeZone));
                // Any platform other than Android is reported as iOS.
                httpContent.Add(new HttpContent("platform", BaseViewModel.IsAndroid() ? "Android" : "iOS"));
                httpContent.Add(new HttpContent("device_id", deviceInfo?.Identifier));

                var response = await Post<BaseResponse<Login>>(LoginUrl, httpContent, true);
                // An unsuccessful response is only logged and is still returned, so callers must
                // check Success themselves.
                if (response?.Data == null || !response.Success)
                {
                    Logs.LogInfo("Login not successful");
                }

                return response;
            }
            catch (Exception ex)
            {
                LogExceptionRequest(ex, LoginUrl);
            }

            return null;
        }

        [CanBeNull]
        public async Task<BaseResponse> Login(string email, string password)
        {
            // The token is empty while the request runs; afterwards it holds the returned token,
            // or null when the login failed or threw.
            Settings.Token = string.Empty;
            var response = await LoginRequest(email, password);
            Settings.Token = response?.Data?.Token;

            return response;
        }

        [CanBeNull]
        public async Task<BaseResponse> Logout()
        {
            Settings.Token = string.Empty;
            // Flags the push token for re-sending and calls ResetInstance on the shared API
            // holder; the returned task always yields null.
            Settings.PushTokenNeedToBeUpdated = true;
            InstanceApiService.ResetInstance();
            return await Task.FromResult((BaseResponse)null);
        }

        [CanBeNull]
        public async Task<BaseResponse<bool>> CustomerChangePassword(string currPswd, string newPswd)
        {
            LogStartRequest(ChangePasswordUrl);

            try
            {
                // Unlike the login request, this one carries the session token along with the
                // fields.
                var httpContent = FieldsWithToken();
                httpContent.Add(new HttpContent("currentPassword", currPswd));
                httpContent.Add(new HttpContent("newPassword", newPswd));

                var response = await Post<BaseResponse<bool>>(ChangePasswordUrl, httpContent, true);

                LogEndRequest(ChangePasswordUrl);

                // Success and failure both return the response and only failure is logged, while
                // an exception yields null.
                if (response != null && response.Success)
                {
                    return response;
                }

                Logs.LogInfo("Setting is null");
                return response;
            }
            catch (Exception ex)
            {
                LogExceptionRequest(ex, ChangePasswordUrl);
            }

            return null;
        }
    }
}
