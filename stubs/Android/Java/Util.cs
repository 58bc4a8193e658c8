// Stand-in for Java.Util, Java.Net, Javax.Net.Ssl and Xamarin.Android.Net (Android host): written from this repository's callers; not the real API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Java.Util
{
    public class TimeZone : Java.Lang.Object
    {
        /// <summary>
        /// The ID is the .NET local zone id, which on Windows is a Windows zone name rather than
        /// the IANA name Java reports.
        /// </summary>
        public static TimeZone Default => new TimeZone { ID = TimeZoneInfo.Local.Id };

        public string ID { get; private set; }
    }

    public class UUID : Java.Lang.Object
    {
        private readonly Guid _value;

        private UUID(Guid value)
        {
            _value = value;
        }

        /// <summary>Parses the 8-4-4-4-12 hex form.</summary>
        public static UUID FromString(string name) => Guid.TryParseExact(name, "D", out var value)
            ? new UUID(value)
            : throw new Java.Lang.Exception("IllegalArgumentException: Invalid UUID string: " + name);

        public override bool Equals(object obj) => obj is UUID other && other._value == _value;

        public override int GetHashCode() => _value.GetHashCode();

        public override string ToString() => _value.ToString();
    }
}

namespace Java.Net
{
    public enum HttpStatus
    {
        Ok = 200
    }

    public class URL : Java.Lang.Object
    {
        private readonly Uri _uri;

        public URL(string spec)
        {
            _uri = new Uri(spec);
        }

        public string Protocol => _uri.Scheme;

        public URLConnection OpenConnection() => _uri.Scheme == "https" ? new Javax.Net.Ssl.HttpsURLConnection(_uri) : new HttpURLConnection(_uri);

        /// <summary>A GET of its own; returns the body.</summary>
        public Stream OpenStream()
        {
            var connection = (HttpURLConnection)OpenConnection();
            return connection.InputStream;
        }

        public override string ToString() => _uri.OriginalString;
    }

    public abstract class URLConnection : Java.Lang.Object
    {
        public bool DoInput { get; set; } = true;
        public bool DoOutput { get; set; }
        public bool UseCaches { get; set; } = true;
    }

    /// <summary>
    /// Sends its request through the phone's network (Xamarin.Android.Net.AndroidClientHandler) when the response is
    /// first asked for; what the caller writes to OutputStream becomes the body.
    /// </summary>
    public class HttpURLConnection : URLConnection
    {
        private readonly Uri _uri;
        private readonly List<KeyValuePair<string, string>> _properties = new List<KeyValuePair<string, string>>();
        private MemoryStream _body;
        private HttpClient _client;
        private HttpResponseMessage _response;

        internal HttpURLConnection(Uri uri)
        {
            _uri = uri;
        }

        public string RequestMethod { get; set; } = "GET";

        /// <summary>
        /// Each call appends, so a repeated key sends the header twice, unlike Java, where
        /// setRequestProperty replaces the earlier value.
        /// </summary>
        public void SetRequestProperty(string key, string value) => _properties.Add(new KeyValuePair<string, string>(key, value));

        /// <summary>
        /// The chunk length is ignored; the body is always buffered whole and sent with the
        /// request.
        /// </summary>
        public void SetChunkedStreamingMode(int chunkLength)
        {
        }

        public Stream OutputStream => _body ??= new MemoryStream();

        public void Connect() => GetResponse();

        public HttpStatus ResponseCode => (HttpStatus)(int)GetResponse().StatusCode;

        public string ResponseMessage => GetResponse().ReasonPhrase;

        public int ContentLength => (int)(GetResponse().Content.Headers.ContentLength ?? -1);

        /// <summary>
        /// The body is returned even for an error status, unlike Java, whose getInputStream throws
        /// for codes of 400 and above.
        /// </summary>
        public Stream InputStream => GetResponse().Content.ReadAsStream();

        public void Disconnect()
        {
            _response?.Dispose();
            _client?.Dispose();
        }

        private HttpResponseMessage GetResponse()
        {
            if (_response != null)
            {
                return _response;
            }

            var request = new HttpRequestMessage(new HttpMethod(RequestMethod), _uri);
            if (_body != null)
            {
                request.Content = new ByteArrayContent(_body.ToArray());
            }

            foreach (var property in _properties)
            {
                if (!request.Headers.TryAddWithoutValidation(property.Key, property.Value))
                {
                    request.Content ??= new ByteArrayContent(Array.Empty<byte>());
                    request.Content.Headers.TryAddWithoutValidation(property.Key, property.Value);
                }
            }

            _client = new HttpClient(new Xamarin.Android.Net.AndroidClientHandler());
            _response = _client.Send(request, HttpCompletionOption.ResponseHeadersRead);
            return _response;
        }
    }
}

namespace Javax.Net.Ssl
{
    public class HttpsURLConnection : Java.Net.HttpURLConnection
    {
        internal HttpsURLConnection(Uri uri) : base(uri)
        {
        }
    }
}

namespace Xamarin.Android.Net
{
    /// <summary>
    /// The phone's network: a request whose host is named in ANDROID_HOST_MAP ("host=http://127.0.0.1:PORT;host2=...")
    /// goes to the mapped address (path and query kept); any other request goes out unchanged.
    /// </summary>
    public class AndroidClientHandler : HttpClientHandler
    {
        /// <summary>The phone counts a request in flight as work, so waiting for an idle phone waits for its answer.</summary>
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Redirect(request);
            AndroidHost.UiThread.BeginBackground();
            try
            {
                return await base.SendAsync(request, cancellationToken);
            }
            finally
            {
                AndroidHost.UiThread.EndBackground();
            }
        }

        protected override HttpResponseMessage Send(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Redirect(request);
            AndroidHost.UiThread.BeginBackground();
            try
            {
                return base.Send(request, cancellationToken);
            }
            finally
            {
                AndroidHost.UiThread.EndBackground();
            }
        }

        private static void Redirect(HttpRequestMessage request)
        {
            var uri = request.RequestUri;
            var map = System.Environment.GetEnvironmentVariable("ANDROID_HOST_MAP") ?? "";
            var target = map.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(entry => entry.Split('=', 2))
                .FirstOrDefault(pair => pair.Length == 2 && string.Equals(pair[0].Trim(), uri?.Host, StringComparison.OrdinalIgnoreCase));
            if (target != null)
            {
                // The Host header keeps the original authority, so the mapped server still sees
                // the host name the caller asked for.
                request.Headers.Host ??= uri.Authority;
                request.RequestUri = new Uri(new Uri(target[1].Trim()), uri.PathAndQuery);
            }
        }
    }
}
