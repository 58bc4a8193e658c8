/*
 * Sends GET, POST, PUT, DELETE and file-upload requests through one ExtHttpClient and turns each
 * response body into a typed result. The constructor builds that client once, letting subclasses
 * supply credentials and an HttpClient through two virtual hooks. Each request method reads the
 * body as text, passes it to DeserializeObjectAsync, and on any exception logs it and returns
 * default(T) instead of throwing. Form-field requests first pass through AddBaseParameters, which
 * appends the Token property as a "token" field when it is set. Header and timeout methods all act
 * on the same client instance.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using MvvmCrossLib.Helper.Logs;
using MvvmCrossLib.Net.HttpClient;
using Newtonsoft.Json;
using HttpContent = MvvmCrossLib.Net.HttpClient.HttpContent;

namespace MvvmCrossLib.Service
{
    public class BaseHttpService
    {
        private ExtHttpClient Client;
        public string Token { get; set; }

        /// <summary>
        /// Init runs inside this base constructor, so overrides of GetHttpClient and GetCredentials
        /// execute before any derived constructor body and cannot rely on fields that body assigns.
        /// </summary>
        public BaseHttpService()
        {
            Init();
        }

        void Init()
        {
            Client = new ExtHttpClient(GetCredentials(), null);

            var baseClient = GetHttpClient();

            // A null from GetHttpClient leaves in place whatever HttpClient the ExtHttpClient
            // constructor set up.
            if (baseClient != null)
            {
                Client.Client = baseClient;
            }
        }

        protected virtual HttpClient GetHttpClient()
        {
            return null;
        }

        protected virtual ICredentials GetCredentials()
        {
            return null;
        }

        public void AddBearerAuthorization(string token)
        {
            Client?.AddAuthorizationHeader("Bearer", token);
        }

        public void SetClientTimeout(int seconds)
        {
            Client.SetClientTimeout(TimeSpan.FromSeconds(seconds));
        }

        /// <summary>
        /// When T is string the body is returned as-is, because JsonConvert would only accept it as
        /// a quoted JSON string; for example a body of hello comes back as "hello". A parse failure
        /// is logged and yields default(T).
        /// </summary>
        public static Task<T> DeserializeObjectAsync<T>(string value)
        {
            try
            {
                if (typeof(T) == typeof(string))
                {
                    return Task.FromResult((T)Convert.ChangeType(value, typeof(T)));
                }

                return Task.FromResult(JsonConvert.DeserializeObject<T>(value));

            }
            catch (Exception ex)
            {
                ex.LogEx("DeserializeObjectAsync " + "Value: " + value);
            }

            return Task.FromResult(default(T));
        }


        public async Task<T> DeleteAsync<T>(string url)
        {
            try
            {
                // Unlike GetAsync, the status code is not checked here, so an error body is also
                // fed to the deserializer.
                using (var result = await Client.DeleteAsync(url))
                {
                    return await DeserializeObjectAsync<T>(await result.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                ex.LogEx("DeleteAsync " + "Url: " + url);
            }

            return default(T);
        }

        public async Task<T> PutAsync<T>(string url, List<HttpContent> fields)
        {
            try
            {

                // AddBaseParameters adds to the caller's own list, so passing the same list to a
                // second call adds a second token field. A null list with Token set throws inside
                // the try and ends as default(T).
                var reqFields = AddBaseParameters(fields);

                using (var result = await Client.PutAsync(url, reqFields))
                {
                    return await DeserializeObjectAsync<T>(await result.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                ex.LogEx("PutAsync " + "Url: " + url);
            }

            return default(T);
        }

        public async Task<T> PostAsync<T>(string url, List<HttpContent> fields, bool isSendLog = false, string contentType = "")
        {
            try
            {
                var reqFields = AddBaseParameters(fields);

                // contentType defaults to an empty string and is handed to ExtHttpClient
                // unchanged.
                using (var result = await Client.PostAsync(url, reqFields, contentType))
                {
                    using (var content = result.Content)
                    {
                        string strContent = await content.ReadAsStringAsync();

                        Logs.LogInfo("url=" + url + ", responce=" + strContent, isSendLog);

                        return await DeserializeObjectAsync<T>(strContent);
                    }

                }
            }
            catch (Exception ex)
            {
                ex.LogEx("PostAsync " + "Url: " + url);
            }
            return default(T);
        }

        /// <summary>
        /// The raw JSON body is not routed through AddBaseParameters, so Token is not added to it.
        /// </summary>
        public async Task<T> PostJsonAsync<T>(string url, string json)
        {
            try
            {
                using (var result = await Client.PostJsonAsync(url, json))
                {
                    var strContent = await result.Content.ReadAsStringAsync();
                    Logs.LogInfo(strContent);

                    return await DeserializeObjectAsync<T>(strContent);
                }


            }
            catch (Exception ex)
            {
                ex.LogEx("PostJsonAsync " + "Url: " + url);
            }
            return default(T);
        }

        public async Task<T> PostStreamAsync<T>(string url, List<HttpContent> fields, bool isSendLog = false, string contentType = "")
        {
            try
            {
                var reqFields = AddBaseParameters(fields);

                // Same flow as PostAsync except the request goes out through
                // ExtHttpClient.PostStreamAsync.
                using (var result = await Client.PostStreamAsync(url, reqFields, contentType))
                {
                    using (var content = result.Content)
                    {
                        string strContent = await content.ReadAsStringAsync();

                        Logs.LogInfo("url=" + url + ", responce=" + strContent, isSendLog);

                        return await DeserializeObjectAsync<T>(strContent);
                    }

                }
            }
            catch (Exception ex)
            {
                ex.LogEx("PostStreamAsync " + "Url: " + url);
            }
            return default(T);
        }


        public async Task<T> UploadFile<T>(string url, String filePath, List<HttpContent> fields)
        {
            try
            {
                var reqFields = AddBaseParameters(fields);

                // The upload result exposes its body as a plain Response string, so there is no
                // response object to dispose here.
                var result = await Client.UploadFile(url, filePath, reqFields);

                var strContent = result.Response;

                Logs.LogInfo(strContent);
                return await DeserializeObjectAsync<T>(strContent);
            }
            catch (Exception ex)
            {
                ex.LogEx("UploadFile " + "Url: " + url);
            }

            return default(T);

        }

        public async Task<T> GetAsync<T>(string url)
        {
            // Declared outside the try so the catch block can log whatever body was read before
            // the failure.
            string response = "";
            try
            {
                using (var result = await Client.GetAsync(url).ConfigureAwait(false))
                {
                    if (result.IsSuccessStatusCode)
                    {
                        response = await result.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // Only the first 100 characters are logged; a 250-character body logs
                        // characters 0 to 99, and a 40-character body logs all 40.
                        Logs.LogInfo(url + " response = " + response.Substring(0, response.Length > 100 ? 100 : response.Length));
                        return await DeserializeObjectAsync<T>(response);
                    }
                    else
                    {
                        // On a non-success status nothing is deserialized: URL, status, body and
                        // request are logged together and the method falls through to default(T).
                        // The parts are appended without separators.
                        var sbErr = new StringBuilder(url);
                        sbErr.Append("statusCode = " + result.StatusCode);
                        sbErr.Append("content = " + await result.Content.ReadAsStringAsync().ConfigureAwait(false));
                        sbErr.Append("requestMessage = " + result.RequestMessage);
                        Logs.LogInfo(sbErr.ToString(), true);
                    }

                }
            }
            catch (Exception ex)
            {
                Logs.LogInfo("GetAsync " + "response - " + response, true);
                ex.LogEx("GetAsync " + "Url: " + url, true);
            }
            return default(T);
        }

        public void AddAuthorizationHeader(string scheme, string param)
        {
            Client.AddAuthorizationHeader(scheme, param);
        }

        public void AddRequestHeaderValue(string key, string param)
        {
            Client.AddDefaultRequestHeaders(key, param);
        }

        public void ClearHeader()
        {
            Client.ClearHeader();
        }

        /// <summary>
        /// Returns the same list it was given, with a "token" field appended only when Token is
        /// non-null; an empty string token is still added.
        /// </summary>
        List<HttpContent> AddBaseParameters(List<HttpContent> fields)
        {
            if (Token != null)
            {
                fields.Add(new HttpContent("token", Token));
            }

            return fields;
        }

    }
}
