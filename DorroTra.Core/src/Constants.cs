/*
 * Holds app-wide settings: the REST base URL that request paths are appended to, an HTTP timeout
 * and credit card year bounds.
 */
namespace DorroTra.Core
{
    public static class Constants
    {
        public const bool Debug = true;
        public const string BaseUrl = "https://api.example/rest_v1/";
        public const int DEFAULT_ID_COUNTRY = 211;
        public static int HTTP_CLIENT_TIMEOUT = 30;
        public static int MIN_CREDIT_CARD_YEAR = 2013;
        public static int MAX_CREDIT_CARD_YEAR = 2028;
    }
}
