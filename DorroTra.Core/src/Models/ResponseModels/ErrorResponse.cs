/*
 * Error part of a reply. Compare Code with CodeInvalidAuthentication, whose value 401 matches the
 * HTTP Unauthorized status.
 */
using Newtonsoft.Json;

namespace DorroTra.Core.Models.ResponseModels
{
    public class ErrorResponse
    {
        public const int CodeInvalidAuthentication = 401;

        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("dev")]
        public DebugResponse Debug { get; set; }
    }
}
