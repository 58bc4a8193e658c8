/*
 * Holds the endpoint URLs and the shared request layer that the API services derive from. Requests
 * go through Post, which sends form fields built by FieldsWithToken, or through Get, which sends a
 * bearer header. Each request then retries a pending push-token update and passes the reply
 * through CheckResponse, which tells ApiListener about invalid authentication. List and GetObject
 * wrap Get, unwrap BaseResponse.Data and turn failures into null or default. One lazily built
 * ApiService in Instance carries the listener and the notification, settings and shipping
 * properties, and ResetInstance drops it. CacheFile downloads a file with the bearer token into a
 * file-manager path and reuses a copy that is already there.
 */
using MvvmCross;
using MvvmCrossLib.Helper.Logs;
using MvvmCrossLib.Net.HttpClient;
using MvvmCrossLib.Service;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using HttpContent = MvvmCrossLib.Net.HttpClient.HttpContent;
using System.Threading.Tasks;
using DorroTra.Core.Annotations;
using DorroTra.Core.Helpers;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Models;
using DorroTra.Core.Models.OrderDetail;
using DorroTra.Core.Models.ResponseModels;

namespace DorroTra.Core.Services
{
    /// <summary>
    /// Public constants can be passed from outside to List or GetObject, which take a raw URL.
    /// Protected ones are reachable only from derived services.
    /// </summary>
    public abstract class EndpointsApiService : BaseHttpService
    {
        // login & password
        protected const string LoginUrl = "https://api.example/rest_v1/rest/login";

        protected const string LogoutUrl = "https://api.example/rest_v1/rest/logout";
        protected const string ChangePasswordUrl = "https://api.example/rest_v1/customerDevice/changePassword";

        // user & settings & usage limit
        public const string CustomerUrl = "https://api.example/rest_v1/customerDevice/getCustomer";

        public const string CustomerStateUrl = "https://api.example/rest_v1/customerDevice/getCustomerState";
        public const string SetPushTokenUrl = "https://api.example/rest_v1/customerDevice/setPushToken";
        public const string UsageLimitUrl = "https://api.example/rest_v1/customerDevice/getUsageLimitNotification";
        protected const string UsageLimitUpdateUrl = "https://api.example/rest_v1/customerDevice/setUsageLimitNotification";

        // CreditCard
        public const string CreditCardListUrl = "https://api.example/rest_v1/creditCard/list";

        public const string CreditCardGetUrl = "https://api.example/rest_v1/creditCard/get";
        protected const string CreditCardUpdateUrl = "https://api.example/rest_v1/creditCard/update";
        protected const string CreditCardCreateUrl = "https://api.example/rest_v1/creditCard/create";
        protected const string CreditCardDeleteUrl = "https://api.example/rest_v1/creditCard/delete";
        protected const string CreditCardDefaultUrl = "https://api.example/rest_v1/creditCard/setdefault";

        // Order
        public const string OrderListUrl = "https://api.example/rest_v1/order/list";

        public const string OrderUrl = "https://api.example/rest_v1/order/get";

        // Shipping
        public const string ShippingListUrl = "https://api.example/rest_v1/shipping/list";
        protected const string ShippingUrl = "https://api.example/rest_v1/shipping/get";
        protected const string ShippingCreateUrl = "https://api.example/rest_v1/shipping/create";
        protected const string ShippingUpdateUrl = "https://api.example/rest_v1/shipping/update";
        protected const string ShippingDeleteUrl = "https://api.example/rest_v1/shipping/delete";
        protected const string ShippingDefaultUrl = "https://api.example/rest_v1/shipping/setdefault";

        // Prepaid
        public const string PrepaidListUrl = "https://api.example/rest_v1/prepaid/list";

        protected const string PrepaidReloadUrl = "https://api.example/rest_v1/prepaid/getReload";
        protected const string PrepaidCreateOrderFromUrl = "https://api.example/rest_v1/prepaid/createOrderFrom";

        // Contract
        public const string ContractListInvoiceUrl = "https://api.example/rest_v1/contract/listInvoice";

        public const string ContractListContractItemUrl = "https://api.example/rest_v1/contract/listContractItem";

        // dashboard
        protected const string DashboardItemsUrl = "https://api.example/rest_v1/site/GetPromotionItems";
    }

    /// <summary>
    /// DashboardApiService derives from this class and PrepaidApiService from that one, so both
    /// share the request pipeline defined below.
    /// </summary>
    public abstract class InstanceApiService : EndpointsApiService
    {
        [NotNull]
        private static readonly object SyncRoot = new object();

        [CanBeNull]
        public IApiListener ApiListener { get; set; }

        /// <summary>
        /// Volatile so that the unlocked first check in Instance reads the latest value written
        /// under the lock by another thread.
        /// </summary>
        private static volatile ApiService _instance;

        public UsageLimitNotification Notification { get; set; }

        public CustomerSettings CustomerSettings { get; set; }

        public List<CustomerShipping> ShippingList { get; set; }

        /// <summary>
        /// Double-checked locking. The unlocked test returns quickly once the object is built. The
        /// second test inside the lock stops two threads that both saw null from each building an
        /// ApiService.
        /// </summary>
        [NotNull]
        public static ApiService Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                lock (SyncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new ApiService();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// The next Instance access builds a new ApiService, so ApiListener, Notification,
        /// CustomerSettings and ShippingList set on the old one are not carried over. Code still
        /// holding the old reference keeps using it.
        /// </summary>
        protected static void ResetInstance()
        {
            _instance = null;
        }

        /// <summary>
        /// Returns a new list on each call, so callers can Add their own fields without affecting
        /// other requests.
        /// </summary>
        [NotNull]
        protected static List<HttpContent> FieldsIsDebug()
        {
            return new List<HttpContent>
            {
                new HttpContent("is_dev", "1")
            };
        }

        /// <summary>
        /// Fields come out in the order is_dev, token, then whatever the caller appends. The token
        /// is read from Settings at call time, so a token changed after login is used from the next
        /// request on.
        /// </summary>
        [NotNull]
        protected List<HttpContent> FieldsWithToken()
        {
            List<HttpContent> fields = FieldsIsDebug();

            fields.Add(new HttpContent("token", Settings.Token));

            return fields;
        }

        /// <summary>
        /// Awaiting Task.Run with an async lambda also waits for the inner request, so list is
        /// assigned before it is returned. Exceptions are caught inside, so a throw, a missing Data
        /// or Success false all give null.
        /// </summary>
        [CanBeNull]
        public async Task<List<T>> List<T>(string url)
        {
            List<T> list = null;

            await Task.Run(
                async () =>
                {
                    LogStartRequest(url);
                    try
                    {
                        BaseResponse<List<T>> response =
                            await Get<BaseResponse<List<T>>>(url);

                        LogEndRequest(url);

                        if (response?.Data != null && response.Success)
                        {
                            list = response.Data;
                        }
                        else
                        {
                            Logs.LogInfo($"List {typeof(T).Name} is null");
                        }
                    }
                    catch (Exception e)
                    {
                        LogExceptionRequest(e, url);
                    }
                });

            return list;
        }

        /// <summary>
        /// Unlike List, Success alone is enough here. A successful reply with no Data returns
        /// default(T), the same value a failed or throwing request gives, so for a reference type
        /// null doesn't tell the cases apart.
        /// </summary>
        public async Task<T> GetObject<T>(string url)
        {
            LogStartRequest(url);
            T result = default(T);

            await Task.Run(
                async () =>
                {
                    LogStartRequest(url);
                    try
                    {
                        BaseResponse<T> response =
                            await Get<BaseResponse<T>>(url);

                        if (response != null && response.Success)
                        {
                            result = response.Data;
                        }
                        else
                        {
                            Logs.LogInfo($"List {typeof(T).Name} is null");
                        }
                    }
                    catch (Exception e)
                    {
                        LogExceptionRequest(e, url);
                    }
                });

            return result;
        }

        /// <summary>
        /// Form POSTs in the derived services go through this method. Each field's ContentName is
        /// logged before sending.
        /// </summary>
        public async Task<T> Post<T>(
            string url,
            List<HttpContent> fields,
            bool isSendLog = false)
        {
            LogFields(fields);

            LogStartRequest(url);

            T response = await base.PostAsync<T>(url, fields, isSendLog);

            LogEndRequest(url);
            // A 401 reaches the listener through CheckResponse below.
            // Runs after every request, including failed ones. UpdatePushToken posts through
            // PostAsync, not through here, and the flag is cleared only on success, in
            // UpdatePushTokenIfNeeded below.
            await UpdatePushTokenIfNeeded();
            return CheckResponse(response);
        }

        /// <summary>
        /// Sends no form fields. The bearer header is set from the current Settings.Token before
        /// each call, so a new token applies from the next GET.
        /// </summary>
        public async Task<T> Get<T>(string url)
        {
            AddBearerAuthorization(Settings.Token);

            T response = await base.GetAsync<T>(url);

            await UpdatePushTokenIfNeeded();

            return CheckResponse(response);
        }

        /// <summary>
        /// Static and calls through Instance, so it always uses the shared ApiService whichever
        /// object made the request. If the update reports failure, the flag stays set and the
        /// update is tried again after the next Post or Get.
        /// </summary>
        private static async Task UpdatePushTokenIfNeeded()
        {
            if (Settings.PushTokenNeedToBeUpdated)
            {
                bool result = await Instance.UpdatePushToken(Settings.PushToken);
                if (result)
                {
                    Settings.PushTokenNeedToBeUpdated = false;
                }
            }
        }

        /// <summary>
        /// Every path returns the reply unchanged, or default(T) for null. The only effect is
        /// calling ApiListener when a BaseResponse carries an error whose Code equals
        /// ErrorResponse.CodeInvalidAuthentication. For example, Success false with that code
        /// notifies the listener, and the caller still receives the reply with Success false.
        /// </summary>
        private T CheckResponse<T>(T response)
        {
            if (response == null)
            {
                return default(T);
            }

            // Replies not derived from BaseResponse have no error to inspect, so they pass
            // straight through.
            if (!(response is BaseResponse responseObj))
            {
                return response;
            }

            if (responseObj.Success && responseObj.Error == null)
            {
                return response;
            }

            // Any reply without an Error returns here, whatever Success says.
            if (responseObj.Error == null)
            {
                return response;
            }

            if (ErrorResponse.CodeInvalidAuthentication == responseObj.Error.Code)
            {
                ApiListener?.OnInvalidAuthentication();
            }

            return response;
        }

        /// <summary>
        /// Uses the internal cache location by default.
        /// </summary>
        public async Task<string> CacheFile(string uriString)
        {
            return await CacheFile(uriString, true);
        }

        /// <summary>
        /// Creates a new HttpClient on each call, carrying the current token as a bearer header.
        /// </summary>
        public async Task<string> CacheFile(string uriString, bool inInternalCache)
        {
            using HttpClient client = new HttpClient();
            if(client.DefaultRequestHeaders != null)
            {
                client.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue("Bearer", Settings.Token);
            } 

            // A null URI gives an empty string, not null, while a null or failed HTTP response
            // gives null and saves nothing; callers must handle both.
            if (uriString != null)
            {
                // new Uri throws for a relative or malformed string, and that exception is not
                // caught here.
                Uri uri = new Uri(uriString);
                string fileName = System.IO.Path.GetFileName(uri.LocalPath);

                IFileManagerTordalor fileManager = Mvx.IoCProvider?.Resolve<IFileManagerTordalor>();
                string filePath = fileManager?.GetPathFileFromName(fileName, inInternalCache);
                // An existing file is returned without any request, so a changed remote file is
                // not fetched again. If the file manager can't be resolved, filePath is null,
                // File.Exists returns false and the download still runs, but the ?. call on
                // SaveFile then gives null.
                if (System.IO.File.Exists(filePath))
                    return filePath;

                using HttpResponseMessage response = await client.GetAsync(uriString);
                if (response == null || !response.IsSuccessStatusCode)
                {
                    return null;
                }

                byte[] result = await response.Content?.ReadAsByteArrayAsync();

                return fileManager?.SaveFile(fileName, inInternalCache, result);
            }

            return string.Empty;
        }

        protected void LogStartRequest(string url)
        {
            Logs.LogInfo($"Start request {url}");
        }

        protected void LogEndRequest(string url)
        {
            Logs.LogInfo($"End request {url}");
        }

        protected void LogExceptionRequest(Exception ex, string url)
        {
            Logs.LogEx(ex, $"RequestServerService {url} is failed");
        }

        /// <summary>
        /// A null list is ignored, and a null entry logs the prefix alone.
        /// </summary>
        protected void LogFields(List<HttpContent> fields)
        {
            if (fields == null)
            {
                return;
            }
            foreach (HttpContent field in fields)
            {
                Logs.Log("sending: " + field?.ContentName);
            }
        }
    }
}
