/*
 * Outcome of an upload: OK or BadRequest, plus the response text or an error message.
 */
namespace MvvmCrossLib.Net.HttpClient
{
    public enum HttpStatusCode
    {
        OK = 200,
        BadRequest = 400
    }

    public class HttpResponse
    {
        public HttpStatusCode Status { get; set; }
        public string Error { get; set; }
        public string Response { get; set; }
    }
}
