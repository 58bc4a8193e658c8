/*
 * Envelope for server replies. The non-generic base holds success and error, so code can check
 * them without knowing the payload type; the generic class adds data.
 */
using Newtonsoft.Json;
using DorroTra.Core.Interfaces;

namespace DorroTra.Core.Models.ResponseModels
{
    public class BaseResponse<T> : BaseResponse, IResponseModel<T>
    {
        [JsonProperty("data")]
        public T Data { get; set; }
    }

    public class BaseResponse
    {
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("error")]
        public ErrorResponse Error { get; set; }
    }
}
