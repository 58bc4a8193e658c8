/*
 * Sends shipping address requests to the backend: fetch one by id, create, update, delete, and
 * mark one as default. Each public method starts from the token fields returned by
 * FieldsWithToken, adds its own form fields and posts to a fixed URL, with logging around the
 * call. Create and update share CustomerShippingFields for the address body, and update also adds
 * the id. An exception raised inside a request block is logged and turned into a null result, so
 * callers see such failures only as null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCrossLib.Helper.Logs;
using MvvmCrossLib.Net.HttpClient;
using DorroTra.Core.Annotations;
using DorroTra.Core.Models;
using DorroTra.Core.Models.ResponseModels;

namespace DorroTra.Core.Services
{
    public class ShippingApiService : PrepaidApiService
    {
        /// <summary>
        /// Returns the record only when the response exists, its Data is non-null and Success is
        /// true. Any other case logs a note and gives null, so a null result does not say which
        /// check failed.
        /// </summary>
        [CanBeNull]
        public async Task<CustomerShipping> CustomerShipping(int id)
        {
            LogStartRequest(ShippingUrl);
            try
            {
                var fields = FieldsWithToken();
                fields.Add(new HttpContent("id", id.ToString()));
                var response = await Post<BaseResponse<CustomerShipping>>(ShippingUrl, fields);

                LogEndRequest(ShippingUrl);

                if (response?.Data != null && response.Success)
                {
                    return response.Data;
                }

                Logs.LogInfo("CustomerShipping is null");
                return null;
            }
            catch (Exception ex)
            {
                LogExceptionRequest(ex, ShippingUrl);
            }

            return null;
        }

        /// <summary>
        /// A null argument returns null at once, with no logging or request. Otherwise the raw
        /// response is returned, so the caller must read Success and Error itself. Its payload type
        /// is CreditCard.
        /// </summary>
        [CanBeNull]
        public async Task<BaseResponse<CreditCard>> CustomerShippingUpdate(CustomerShipping customerShipping)
        {
            if (customerShipping == null) return null;
            const string url = ShippingUpdateUrl;

            LogStartRequest(url);
            try
            {
                var fields = CustomerShippingFields(customerShipping);
                // The id is appended after the address fields so the server knows which stored
                // record to change; create sends no id.
                fields.Add(new HttpContent("id", customerShipping.Id.ToString()));
                var response = await Post<BaseResponse<CreditCard>>(url, fields);

                LogEndRequest(url);
                return response;
            }
            catch (Exception ex)
            {
                LogExceptionRequest(ex, url);
            }

            return null;
        }

        /// <summary>
        /// There is no null guard here: a null argument makes CustomerShippingFields throw on its
        /// first property read, and the catch logs that and returns null.
        /// </summary>
        [CanBeNull]
        public async Task<BaseResponse<CustomerShipping>> CustomerShippingCreate([NotNull] CustomerShipping customerShipping)
        {
            const string url = ShippingCreateUrl;
            LogStartRequest(url);
            try
            {
                var fields = CustomerShippingFields(customerShipping);
                var response = await Post<BaseResponse<CustomerShipping>>(url, fields);
                LogEndRequest(url);
                return response;
            }
            catch (Exception ex)
            {
                LogExceptionRequest(ex, url);
            }

            return null;
        }

        /// <summary>
        /// Posts the token and id, then hands back the response, parsed with CustomerShipping data,
        /// as a plain BaseResponse; null can also mean an exception was caught.
        /// </summary>
        [CanBeNull]
        public async Task<BaseResponse> CustomerShippingDelete(int id)
        {
            const string url = ShippingDeleteUrl;
            LogStartRequest(url);
            try
            {
                var fields = FieldsWithToken();
                fields.Add(new HttpContent("id", id.ToString()));
                
                var response = await Post<BaseResponse<CustomerShipping>>(url, fields);
                LogEndRequest(url);
                return response;
            }
            catch (Exception ex)
            {
                LogExceptionRequest(ex, url);
            }

            return null;
        }

        /// <summary>
        /// Follows the same steps as delete, but the response is parsed with Shipping as its data
        /// type before being returned as BaseResponse.
        /// </summary>
        [CanBeNull]
        public async Task<BaseResponse> CustomerShippingDefault(int id)
        {
            const string url = ShippingDefaultUrl;
            LogStartRequest(url);
            try
            {
                var fields = FieldsWithToken();
                fields.Add(new HttpContent("id", id.ToString()));

                var response = await Post<BaseResponse<Shipping>>(url, fields);
                LogEndRequest(url);
                return response;
            }
            catch (Exception ex)
            {
                LogExceptionRequest(ex, url);
            }

            return null;
        }

        /// <summary>
        /// Builds the address form body on top of the token fields by adding ten ship_ entries,
        /// with address type and country id sent through ToString(). Both create and update use
        /// this, so a field added here reaches both requests.
        /// </summary>
        [NotNull]
        private List<HttpContent> CustomerShippingFields([NotNull] CustomerShipping customerShipping)
        {
            var fields = FieldsWithToken();

            fields.Add(new HttpContent("ship_first_name", customerShipping.ShipFirstName));
            fields.Add(new HttpContent("ship_last_name", customerShipping.ShipLastName));
            fields.Add(new HttpContent("ship_company", customerShipping.ShipCompany));
            fields.Add(new HttpContent("ship_phone", customerShipping.ShipPhone));
            fields.Add(new HttpContent("ship_address_type", customerShipping.ShipAddressType.ToString()));
            fields.Add(new HttpContent("ship_id_country", customerShipping.ShipIdCountry.ToString()));
            fields.Add(new HttpContent("ship_zip", customerShipping.ShipZip));
            fields.Add(new HttpContent("ship_city", customerShipping.ShipCity));
            fields.Add(new HttpContent("ship_address1", customerShipping.ShipAddress1));
            fields.Add(new HttpContent("ship_address2", customerShipping.ShipAddress2));

            return fields;
        }
    }
}
