/*
 * Platform HTTP contract: it builds clients and handlers from optional credentials and uploads
 * form fields while reporting to an IHttpHelperListener.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace MvvmCrossLib.Net.HttpClient
{
    /// <summary>
    /// The platform's HTTP: its handler carries the platform network settings.
    /// </summary>
    public interface IHttpHelper
    {
        System.Net.Http.HttpClient CreateClient(ICredentials credentials = null);

        HttpClientHandler GetHttpClientHandler(ICredentials credentials = null);

        Task<HttpResponse> UploadFile(string requestUri, List<HttpContent> fields, IHttpHelperListener listener = null);
    }

    /// <summary>
    /// ExtHttpClient.UploadFile calls only OnStart and, afterwards, OnFinish with the status it
    /// settled on.
    /// </summary>
    public interface IHttpHelperListener
    {
        void OnStart();

        /// <summary>
        /// Gives the total byte count and the count sent so far.
        /// </summary>
        void OnProgress(long total, long progress);

        void OnFinish(HttpStatusCode status);
    }

    /// <summary>
    /// Carries the same two counts, total and BytesUploadded.
    /// </summary>
    public class MessageUploadFileProgress
    {
        public long TotalBytes { get; set; }
        public long BytesUploadded { get; set; }
    }
}
