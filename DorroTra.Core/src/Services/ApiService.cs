/*
 * Concrete API service with a parameterless constructor that adds nothing to its WrapperApiService
 * base.
 */
using Newtonsoft.Json;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;
using DorroTra.Core.Models.ResponseModels;

namespace DorroTra.Core.Services
{
    public class ApiService : WrapperApiService
    {
        public ApiService() { }
    }
}
