/*
 * Sends the credit card requests (get one, create, update, delete, set default) as form POSTs.
 * Each form starts from FieldsWithToken, so it carries is_dev and the current token. Create and
 * update build their forms in CreditCardFields, while get, delete and default send only the token
 * fields plus the card id. All of them go through the inherited Post, which reports a 401 to the
 * listener and retries a pending push token. Exceptions are logged and swallowed, so a failed call
 * gives null to the caller.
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
    /// <summary>
    /// Extends OrderApiService and calls FieldsWithToken, Post and the logging helpers from
    /// InstanceApiService further up the chain.
    /// </summary>
    public class CreditCardApiService : OrderApiService
    {
        public List<CreditCard> CreditCardList { get; set; }

        /// <summary>
        /// Returns null when the card is missing or the request fails, with no indication of which.
        /// </summary>
        [CanBeNull]
        public async Task<CreditCard> CreditCard(int id)
        {
            // Logged before the try, so the start line appears even if building the fields throws.
            // Post logs start and end again, so each request URL shows up twice in the log.
            LogStartRequest(CreditCardGetUrl);
            try
            {
                var fields = FieldsWithToken();
                fields.Add(new HttpContent("id", id.ToString()));

                // The true argument is isSendLog, which Post passes on to PostAsync.
                BaseResponse<CreditCard> response = await Post<BaseResponse<CreditCard>>(CreditCardGetUrl, fields, true);

                LogEndRequest(CreditCardGetUrl);
                // Both conditions are needed. A successful reply with null Data, or a failed reply
                // that still carries Data, both fall through to the log line and give null.
                if (response?.Data != null && response.Success)
                {
                    return response.Data;
                }

                Logs.LogInfo("CreditCard is null");
                return null;
            }
            catch (Exception e)
            {
                LogExceptionRequest(e, CreditCardGetUrl);
            }

            return null;
        }

        /// <summary>
        /// Returns the raw response so the caller can read Success and Error itself. A null card
        /// gives null without any request.
        /// </summary>
        [CanBeNull]
        public async Task<BaseResponse<CreditCard>> CreditCardUpdate(CreditCard creditCard)
        {
            // The check comes before LogStartRequest, so a null card leaves no request lines in
            // the log.
            if (creditCard == null)
            {
                return null;
            }
            LogStartRequest(CreditCardUpdateUrl);
            try
            {
                List<HttpContent> fields = CreditCardFields(creditCard);
                // Sends the same field set as creation plus id, which marks this as an update.
                fields.Add(new HttpContent("id", creditCard.Id.ToString()));

                BaseResponse<CreditCard> response = await Post<BaseResponse<CreditCard>>(CreditCardUpdateUrl, fields, true);

                LogEndRequest(CreditCardUpdateUrl);
                return response;
            }
            catch (Exception e)
            {
                LogExceptionRequest(e, CreditCardUpdateUrl);
            }

            return null;
        }

        /// <summary>
        /// Unlike CreditCardUpdate there is no null guard. A null card throws inside
        /// CreditCardFields, and because that happens within the try, the exception is logged and
        /// the method returns null.
        /// </summary>
        [CanBeNull]
        public async Task<BaseResponse<CreditCard>> CreditCardCreate(
            [NotNull] CreditCard creditCard)
        {
            LogStartRequest(CreditCardCreateUrl);

            try
            {
                List<HttpContent> fields = CreditCardFields(creditCard);

                BaseResponse<CreditCard> response = await base.Post<BaseResponse<CreditCard>>(CreditCardCreateUrl, fields, true);

                LogEndRequest(CreditCardCreateUrl);

                return response;
            }
            catch (Exception e)
            {
                LogExceptionRequest(e, CreditCardCreateUrl);
            }

            return null;
        }

        /// <summary>
        /// Declared to return the non-generic BaseResponse, so any card data in the reply is not
        /// visible to callers through this type.
        /// </summary>
        [CanBeNull]
        public async Task<BaseResponse> CreditCardDelete(int id)
        {
            LogStartRequest(CreditCardDeleteUrl);
            try
            {
                var fields = FieldsWithToken();
                fields.Add(new HttpContent("id", id.ToString()));

                BaseResponse<CreditCard> response = await Post<BaseResponse<CreditCard>>(CreditCardDeleteUrl, fields, true);

                LogEndRequest(CreditCardDeleteUrl);
                // The reply is a BaseResponse<CreditCard> returned as its base BaseResponse, so
                // callers read only Success and Error.
                return response;
            }
            catch (Exception e)
            {
                LogExceptionRequest(e, CreditCardDeleteUrl);
            }

            return null;
        }

        [CanBeNull]
        public async Task<BaseResponse> CreditCardDefault(int id)
        {
            LogStartRequest(CreditCardDefaultUrl);
            try
            {
                var fields = FieldsWithToken();
                fields.Add(new HttpContent("id", id.ToString()));

                // Setting a default expects a string payload, unlike the other card calls. It is
                // returned as plain BaseResponse, like CreditCardDelete.
                BaseResponse<string> response =
                    await Post<BaseResponse<string>>(CreditCardDefaultUrl, fields, true);

                LogEndRequest(CreditCardDefaultUrl);
                return response;
            }
            catch (Exception e)
            {
                LogExceptionRequest(e, CreditCardDefaultUrl);
            }

            return null;
        }

        /// <summary>
        /// The form key for creditCard.Cvv is spelled ccv; changing it would change the field the
        /// server receives.
        /// </summary>
        [NotNull]
        protected List<HttpContent> CreditCardFields([NotNull] CreditCard creditCard)
        {
            // The card form begins with is_dev and token. CreditCardUpdate then appends id after
            // as_default, so the order of the fields differs between create and update only by
            // that last entry.
            List<HttpContent> fields = FieldsWithToken();
            fields.Add(new HttpContent("holder_name", creditCard.HolderName));
            fields.Add(new HttpContent("cc_num", creditCard.CcNum));
            fields.Add(new HttpContent("ccv", creditCard.Cvv));
            fields.Add(new HttpContent("month", creditCard.Month));
            fields.Add(new HttpContent("year", creditCard.Year));
            fields.Add(new HttpContent("cc_company", creditCard.CcCompany));
            // Only the country id and as_default are converted with ToString. The other properties
            // are passed as they are.
            fields.Add(new HttpContent("cc_id_country", creditCard.CcIdCountry.ToString()));
            fields.Add(new HttpContent("cc_zip", creditCard.CcZip));
            fields.Add(new HttpContent("cc_city", creditCard.CcCity));
            fields.Add(new HttpContent("cc_address", creditCard.CcAddress));
            fields.Add(new HttpContent("cc_address2", creditCard.CcAddress2));
            // The boolean is sent as 1 or 0.
            fields.Add(new HttpContent("as_default", (creditCard.AsDefault ? 1 : 0).ToString()));
            return fields;
        }
    }
}
