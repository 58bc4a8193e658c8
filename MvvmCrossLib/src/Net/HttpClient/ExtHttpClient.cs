/*
 * Every request goes through the one Client built in the constructor, so headers and a timeout set
 * through the other methods apply to all later calls. CreateContent builds the form bodies:
 * URL-encoded unless the content type starts with multipart/form-data, and in that case fields
 * with a FilePath become file parts read from disk. GET, DELETE, PUT and the POST variants return
 * the raw response task and let exceptions through. UploadFile catches them, brackets the post
 * with listener calls and returns an HttpResponse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using MvvmCross;

namespace MvvmCrossLib.Net.HttpClient
{
    /// <summary>
    /// Wraps System.Net.Http.HttpClient and sends lists of HttpContent as forms. The handler comes
    /// from the platform's IHttpHelper when one is registered.
    /// </summary>
    public class ExtHttpClient
    {
        /// <summary>
        /// May be null; only UploadFile calls it, through OnStart and OnFinish.
        /// </summary>
        private readonly IHttpHelperListener _listener;

        /// <summary>
        /// Each request method reads this property when it is called, so a replaced client takes
        /// effect on the next call.
        /// </summary>
        public System.Net.Http.HttpClient Client { get; set; }

        public ExtHttpClient(ICredentials credentials, IHttpHelperListener listener)
        {
            _listener = listener;
            var provider = Mvx.IoCProvider;
            // Mvx.IoCProvider can be null before MvvmCross sets up IoC; the check then falls back
            // to a plain handler.
            HttpClientHandler handler = provider != null && provider.CanResolve<IHttpHelper>()
                ? provider.Resolve<IHttpHelper>().GetHttpClientHandler(credentials)
                : null;
            // A null handler from the platform also ends here, in a plain handler carrying the
            // given credentials.
            Client = new System.Net.Http.HttpClient(handler ?? new HttpClientHandler { Credentials = credentials });
        }

        public void AddAuthorizationHeader(string scheme, string parameter)
        {
            // Replaces any earlier Authorization value, which stays on every later request until
            // ClearHeader is called.
            Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(scheme, parameter);
        }

        public void AddDefaultRequestHeaders(string key, string value)
        {
            // An existing key gets the value added rather than replaced, and a header the
            // collection refuses is dropped without an error.
            Client.DefaultRequestHeaders.TryAddWithoutValidation(key, value);
        }

        public void ClearHeader()
        {
            Client.DefaultRequestHeaders.Clear();
        }

        public void SetClientTimeout(TimeSpan timeout)
        {
            // HttpClient accepts a new timeout only before its first request; after that this call
            // throws.
            Client.Timeout = timeout;
        }

        public Task<HttpResponseMessage> GetAsync(string url)
        {
            return Client.GetAsync(url);
        }

        public Task<HttpResponseMessage> DeleteAsync(string url)
        {
            return Client.DeleteAsync(url);
        }

        public Task<HttpResponseMessage> PutAsync(string url, List<HttpContent> fields)
        {
            // The empty content type means PUT bodies are always URL-encoded, so file fields go
            // out only as name and value text.
            return Client.PutAsync(url, CreateContent(fields, ""));
        }

        /// <summary>
        /// contentType "multipart/form-data" sends a multipart form, anything else a URL-encoded one.
        /// </summary>
        public Task<HttpResponseMessage> PostAsync(string url, List<HttpContent> fields, string contentType)
        {
            return Client.PostAsync(url, CreateContent(fields, contentType));
        }

        public Task<HttpResponseMessage> PostJsonAsync(string url, string json)
        {
            return Client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json"));
        }

        /// <summary>
        /// Returns as soon as the headers are read; the body is streamed from the content.
        /// </summary>
        public Task<HttpResponseMessage> PostStreamAsync(string url, List<HttpContent> fields, string contentType)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = CreateContent(fields, contentType) };
            // The caller owns the response and must read and dispose it, because the body stays on
            // the connection until it is consumed.
            return Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead);
        }

        /// <summary>
        /// Posts the fields and the file as a multipart form; the file goes in the part "file".
        /// Failures come back as BadRequest with the message in Error.
        /// </summary>
        public async Task<HttpResponse> UploadFile(string url, string filePath, List<HttpContent> fields)
        {
            // Status starts at 0, which is neither OK nor BadRequest; both the try and the catch
            // set it.
            var httpResponse = new HttpResponse();
            // OnFinish below runs after success and after a caught failure alike, so each OnStart
            // is followed by one OnFinish.
            _listener?.OnStart();
            try
            {
                // Copies the caller's list so it stays unchanged. A null list throws here and ends
                // in the catch. The file part goes last with the file's name as ContentValue, e.g.
                // /tmp/a.jpg is sent as a.jpg in part "file" with no Content-Type.
                var parts = new List<HttpContent>(fields)
                {
                    new HttpContent("file", Path.GetFileName(filePath)) { FilePath = filePath }
                };
                // CreateContent runs inside the try, so a missing file throws from
                // File.ReadAllBytes and is caught below.
                using (var result = await Client.PostAsync(url, CreateContent(parts, "multipart/form-data")))
                {
                    // Any non-2xx code becomes BadRequest, e.g. 401 or 500 both report 400, but
                    // the body is still read into Response.
                    httpResponse.Status = result.IsSuccessStatusCode ? HttpStatusCode.OK : HttpStatusCode.BadRequest;
                    httpResponse.Response = await result.Content.ReadAsStringAsync();
                }
            }
            catch (Exception ex)
            {
                // Network errors, timeouts and unreadable files all land here, and Response stays
                // null.
                httpResponse.Status = HttpStatusCode.BadRequest;
                httpResponse.Error = ex.Message;
            }
            _listener?.OnFinish(httpResponse.Status);
            return httpResponse;
        }

        private static System.Net.Http.HttpContent CreateContent(List<HttpContent> fields, string contentType)
        {
            // A null type counts as URL-encoded. StartsWith lets "multipart/form-data; boundary=x"
            // still select multipart.
            if (contentType == null || !contentType.StartsWith("multipart/form-data"))
            {
                // Uses only names and values; FilePath and FileType are ignored, and duplicate
                // names are sent as repeated pairs.
                return new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.ContentName, f.ContentValue)));
            }

            var content = new MultipartFormDataContent();
            foreach (var field in fields)
            {
                // A field without FilePath is a text part even if FileType is set; a null value is
                // sent as an empty string.
                if (string.IsNullOrEmpty(field.FilePath))
                {
                    content.Add(new StringContent(field.ContentValue ?? ""), field.ContentName);
                    continue;
                }
                // Reads the whole file into memory in one step.
                var file = new ByteArrayContent(File.ReadAllBytes(field.FilePath));
                if (field.FileType != ContentFileType.None)
                {
                    file.Headers.ContentType = MediaTypeHeaderValue.Parse(field.GetFileTypeString());
                }
                // ContentValue becomes the part's file name in its Content-Disposition header;
                // with FileType None the part has no Content-Type.
                content.Add(file, field.ContentName, field.ContentValue);
            }
            return content;
        }
    }
}
