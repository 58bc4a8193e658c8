/*
 * Sends a multipart/form-data POST through Android's HttpURLConnection, and builds
 * AndroidClientHandler-backed HttpClient instances. The https upload copies the default
 * Authorization header from the last client built. UploadFile writes the body on a thread-pool
 * task: it opens an http or https connection in chunked mode and writes each field as one part.
 * Text goes through UploadFileTypeNone, 3GP audio through UploadFileTypeAudio, and other files are
 * streamed inline in 2 KB chunks; then the closing boundary is written and the response read.
 * Failures become a BadRequest status carrying the exception message rather than being thrown, and
 * the listener's OnFinish gets the final status. CreateClient must run before an https upload,
 * because that connection reads the stored client's headers.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using MvvmCrossLib.Helper.Logs;
using System.Collections.Generic;
using System.Net;                
using Xamarin.Android.Net;
using MvvmCrossLib.Net.HttpClient;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading;
using MvvmCross;
using System.IO;
using Java.IO;
using System.Text;
using Javax.Net.Ssl;
using Java.Net;
using MvvmCrossLib.IO;
using MvvmCrossLib.EventFirer;
using HttpStatusCode = MvvmCrossLib.Net.HttpClient.HttpStatusCode;
using HttpContent = MvvmCrossLib.Net.HttpClient.HttpContent;
using File = Java.IO.File;

namespace MvvmCrossLib.Droid.Net.HttpClient
{
    /// <summary>
	/// HttpHelper is not Thread Safe. 
	/// HttpHelper.CreateClient, HttpHelper.GetHttpClientHandler and HttpHelper.UploadFile should be executed in single thread
    /// </summary>
    public class HttpHelper : IHttpHelper
    {
        /// <summary>
        /// Set by CreateClient and read only by CreateHttpsConnection; each CreateClient replaces
        /// it, so the latest client's default headers are the ones an https upload uses.
        /// </summary>
        private System.Net.Http.HttpClient _httpClient = null;
        public System.Net.Http.HttpClient CreateClient(ICredentials credentials = null)
        {
            HttpClientHandler httpClientHandler = GetHttpClientHandler(credentials);
            
            // A null handler from a failed GetHttpClientHandler goes straight into the HttpClient
            // constructor, which throws ArgumentNullException for null.
            _httpClient = new System.Net.Http.HttpClient(httpClientHandler);

            return _httpClient;
        }

		public HttpClientHandler GetHttpClientHandler(ICredentials credentials = null)
		{
			AndroidClientHandler httpClientHandler = null;

            try
            {
                httpClientHandler = new AndroidClientHandler();
                httpClientHandler.Credentials = credentials;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and null is returned, so callers must check the
                // result.
                Logs.LogEx(ex, "MvvmCrossLib.Droid.Net.HttpClient GetHttpClientHandler is failed");
            }

            return httpClientHandler;			
		}

        /// <summary>
        /// Status is OK only when the server answers 200; on a caught failure it is BadRequest and
        /// Error holds the exception message. A null fields list sends a body that holds just the
        /// closing boundary.
        /// </summary>
        public async Task<HttpResponse> UploadFile(string requestUri, List<HttpContent> fields, IHttpHelperListener listener = null)
        {
            var httpResponse = new HttpResponse();

            try
            {
                // OnStart comes before any network work, and the finally below always calls
                // OnFinish, so the two callbacks pair up even when setup throws.
                listener?.OnStart();

                var lineEnd = "\r\n";
                var twoHyphens = "--";
                // Tick count in lowercase hex, so the separator varies with the clock; each part
                // opens with "--" + boundary + CRLF and the body ends with "--" + boundary + "--"
                // + CRLF.
                var boundary = "----------" + DateTime.Now.Ticks.ToString("x");
                // 2048 bytes: the chunk size for chunked streaming, the largest read per file
                // chunk, and the response read buffer.
                var maxBufferSize = 2 * 1024;
                // Reset for each streamed file part, so the final log reports only the last such
                // part's byte count.
                long writeCnt = 0;

                // The blocking Java stream calls run off the caller's thread; the lambda catches
                // its own exceptions, so the awaited task normally completes without throwing.
                await Task.Run(() =>
                {
                    HttpURLConnection connection = null;
                    try
                    {
                        URL url = new URL(requestUri);

                        // The scheme picks the builder; only the https builder adds the
                        // Authorization header taken from _httpClient.
                        if(url.Protocol== "https")
                            connection = CreateHttpsConnection(url, boundary, maxBufferSize);
                        else
                            connection = CreateHttpConnection(url, boundary, maxBufferSize);

                        


                        string pathToOurFile = "";
                        int bytesRead, bytesAvailable;
                        byte[] buffer;


                        long progress = 0;
                        long totalLength = 0;

                        DataOutputStream outputStream = null;

                        // outputStream and dataOutputStream name the same stream, so the using
                        // still disposes it after outputStream is set to null.
                        using (DataOutputStream dataOutputStream = outputStream = new DataOutputStream(connection.OutputStream))
                        {
                            // Get data from Content
                            if (fields != null)
                            {
                                foreach (HttpContent item in fields)
                                {
                                    // Parts are written in list order: None is a plain text field,
                                    // Audio3GP uses the single-read helper, and any other type is
                                    // streamed below with a Content-Type line from
                                    // GetFileTypeString.
                                    if (item.FileType == ContentFileType.None)
                                    {
                                        // Text parts add their UTF-8 byte count to progress;
                                        // totalLength is passed in as counted so far.
                                        progress = UploadFileTypeNone(listener, outputStream, lineEnd, twoHyphens, boundary, progress, totalLength, item);
                                    }
                                    else if(item.FileType == ContentFileType.Audio3GP)
                                    {
                                        // Audio parts add their file length to totalLength but
                                        // report no progress.
                                        totalLength = UploadFileTypeAudio(outputStream, out pathToOurFile, lineEnd, twoHyphens, boundary, out bytesRead, out bytesAvailable, out buffer, maxBufferSize, totalLength, item);
                                    }
                                    else
                                    {
                                        pathToOurFile = item.FilePath;
                                        // The length comes from loading the whole file through the
                                        // resolved IFileManager; here it only feeds totalLength
                                        // for progress callbacks.
                                        var len = (Mvx.IoCProvider?.Resolve<IFileManager>()?.GetBytesFromPath(pathToOurFile)).Length;
                                        if (len > 0)
                                        {
                                            totalLength += len;
                                        }

                                        using (FileInputStream fileInputStream = new FileInputStream(new File(item.FilePath)))
                                        {
                                            outputStream.WriteBytes(twoHyphens + boundary + lineEnd);

                                            // The field name is ContentName and the filename sent
                                            // to the server is ContentValue, not the path.
                                            outputStream.WriteBytes(string.Format("Content-Disposition: form-data; name=\"{0}\";filename=\"{1}\"" + lineEnd
                                                , item.ContentName, item.ContentValue));

                                            outputStream.WriteBytes(string.Format("Content-Type: {0}" + lineEnd + lineEnd, item.GetFileTypeString()));



                                            // For a local file Available gives the unread byte
                                            // count; a read size of min(available, 2048) ends the
                                            // loop once it reaches 0, because reading 0 bytes
                                            // returns 0.
                                            bytesAvailable = fileInputStream.Available();

                                            int total = bytesAvailable;

                                            int bufferSize = Math.Min(bytesAvailable, maxBufferSize);


                                            // Sized once from the first chunk, so an empty file
                                            // gets a zero-length buffer, the first read returns 0
                                            // and the part carries headers but no content.
                                            buffer = new byte[bufferSize];
                                            writeCnt = 0;


                                            bytesRead = fileInputStream.Read(buffer, 0, bufferSize);

                                            MessageUploadFileProgress messageUploadFileProgress = new MessageUploadFileProgress()
                                            {
                                                TotalBytes = total
                                            };
                                            // BytesUploadded adds the size requested before each
                                            // write; for a 5000-byte file it goes 2048, 4096,
                                            // 5000, then adds 0 when the last read asks for
                                            // nothing.
                                            messageUploadFileProgress.BytesUploadded += bufferSize;

                                            try
                                            {
                                                while (bytesRead > 0)
                                                {
                                                    try
                                                    {

                                                        outputStream.Write(buffer, 0, bytesRead);
                                                        writeCnt += bytesRead;

                                                        // progress and writeCnt count bytes actually read,
                                                        // and progress runs across all parts.
                                                        progress += bytesRead;

                                                        if (listener != null)
                                                        {
                                                            listener.OnProgress(totalLength, progress);
                                                        }

                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        Logs.LogEx(ex, "UploadFile is failed 1");
                                                        // A failed write ends the upload as failed
                                                        // through the catch below.
                                                        throw;
                                                    }

                                                    bytesAvailable = fileInputStream.Available();
                                                    bufferSize = Math.Min(bytesAvailable, maxBufferSize);

                                                    bytesRead = fileInputStream.Read(buffer, 0, bufferSize);
                                                    messageUploadFileProgress.BytesUploadded += bufferSize;

                                                    // The divisor is at least 1, so files under 100
                                                    // bytes do not divide by zero; any integer modulo 1
                                                    // is 0, so the event is raised after every chunk.
                                                    if ((messageUploadFileProgress.BytesUploadded / Math.Max(1L, messageUploadFileProgress.TotalBytes / 100)) % 1 == 0)
                                                    {
                                                        SafePartnerEventFirer.Instance.RaiseEvent("uploadFileProgress", messageUploadFileProgress);
                                                    }
                                                }


                                            }
                                            catch (Exception ex)
                                            {
                                                httpResponse.Status = HttpStatusCode.BadRequest;
                                                httpResponse.Error = ex.Message;

                                                Logs.LogEx(ex, "UploadFile is failed 2");

                                                fileInputStream.Close();
                                                outputStream.Flush();
                                                outputStream.Close();

                                                outputStream = null;
                                                connection.Disconnect();

                                                // Returns from the Task.Run lambda with the stream
                                                // closed and the connection released; the final
                                                // boundary and response read are skipped.
                                                return;
                                            }

                                            // CRLF ends the part's content before the next
                                            // boundary line.
                                            outputStream.WriteBytes(lineEnd);
                                            fileInputStream.Close();
                                        }
                                    }
                                }
                            }
                            



                            // The closing delimiter "--" + boundary + "--" ends the multipart
                            // body.
                            outputStream.WriteBytes(twoHyphens + boundary + twoHyphens + lineEnd);


                            // Reading ResponseCode finishes sending the request and waits for the
                            // status line, so it must follow the last body write.
                            HttpStatus responseCode = connection.ResponseCode;

                            // Only 200 sets OK; other codes leave Status at the HttpResponse
                            // default and skip reading the body.
                            if (responseCode == HttpStatus.Ok)
                            {
                                httpResponse.Status = HttpStatusCode.OK;

                                try
                                {
                                    string sResponse = string.Empty;

                                    using (InputStream inputStream = new BufferedInputStream(connection.InputStream))
                                    using (MemoryStream responseBytes = new MemoryStream())
                                    {
                                        // Reuses buffer at the full 2048 bytes; Read returns -1 at
                                        // end of stream.
                                        buffer = new byte[maxBufferSize];

                                        int read;
                                        while ((read = inputStream.Read(buffer, 0, maxBufferSize)) != -1)
                                        {
                                            // The chunks are collected and decoded once, so a
                                            // multibyte UTF-8 character split across two reads
                                            // stays whole.
                                            responseBytes.Write(buffer, 0, read);
                                        }

                                        inputStream.Close();
                                        sResponse = Encoding.UTF8.GetString(responseBytes.ToArray());
                                    }
                                    
                                    httpResponse.Response = sResponse;
                                }
                                catch (Exception ex)
                                {
                                    httpResponse.Status = HttpStatusCode.BadRequest;
                                    httpResponse.Error = ex.Message;

                                    Logs.LogEx(ex, "UploadFile is failed 3");
                                }
                            }

                            // A non-200 answer, or a 200 with an empty body, leaves Response
                            // holding the server's status message text instead.
                            if(string.IsNullOrEmpty(httpResponse.Response))
                            {
                                httpResponse.Response = connection.ResponseMessage;
                            }

                            // Flushed and closed after the response is read; nulling outputStream
                            // leaves disposal to the using.
                            outputStream.Flush();
                            outputStream.Close();

                            outputStream = null;
                        }

                        connection.Disconnect();

                        // writeCnt / 1024 is whole kilobytes, e.g. 5000 bytes logs 4Kb.
                        Logs.LogInfo($"HttpHelper UploadFile End. Buffer:{maxBufferSize}, writeCnt:{writeCnt / 1024}Kb");
                    }
                    catch (Exception ex)
                    {
                        httpResponse.Status = HttpStatusCode.BadRequest;
                        httpResponse.Error = ex.Message;

                        Logs.LogEx(ex, "UploadFile is failed 4");
                        // connection is null when URL parsing or opening failed.
                        connection?.Disconnect();
                    }
                });
            }
            catch (Exception ex)
            {
                // Catches failures outside the lambda, such as a throwing OnStart, with the same
                // BadRequest outcome.
                httpResponse.Status = HttpStatusCode.BadRequest;
                httpResponse.Error = ex.Message;

                Logs.LogEx(ex, "UploadFile is failed 5");
            }
            finally
            {
                // Runs on every path with the Status the upload ended with.
                listener?.OnFinish(httpResponse.Status);
            }

            return httpResponse;
        }

        /// <summary>
        /// Returns totalLength plus this file's length. The file is read with one Read into a
        /// buffer of Available() bytes and written whole, with no Content-Type line. The out
        /// parameters hand the path, byte count and buffer back to UploadFile's locals.
        /// </summary>
        private long UploadFileTypeAudio(DataOutputStream outputStream, out string pathToOurFile, string lineEnd, string twoHyphens, string boundary, out int bytesRead, out int bytesAvailable, out byte[] buffer, int maxBufferSize, long totalLength, HttpContent item)
        {
            pathToOurFile = item.FilePath;

            var bytes = Mvx.IoCProvider?.Resolve<IFileManager>()?.GetBytesFromPath(pathToOurFile);
            var len = bytes.Length;
            if (len > 0)
            {
                totalLength += len;
            }

            using (FileInputStream fileInputStream = new FileInputStream(new File(item.FilePath)))
            {
                outputStream.WriteBytes(twoHyphens + boundary + lineEnd);
                // Two CRLFs end the headers right here, since this part has no Content-Type line.
                outputStream.WriteBytes(string.Format("Content-Disposition: form-data; name=\"{0}\";filename=\"{1}\"" + lineEnd + lineEnd
                    , item.ContentName, item.ContentValue));

                bytesAvailable = fileInputStream.Available();

                buffer = new byte[bytesAvailable];
                // The count Read returns, not the buffer length, decides how many bytes are
                // written.
                bytesRead = fileInputStream.Read(buffer, 0, bytesAvailable);

                outputStream.Write(buffer, 0, bytesRead);
                outputStream.WriteBytes(lineEnd);

                fileInputStream.Close();
            }

            return totalLength;
        }

  


        /// <summary>
        /// Writes one text part and returns the updated progress. The value is UTF-8-encoded.
        /// </summary>
        private long UploadFileTypeNone(IHttpHelperListener listener, DataOutputStream outputStream, string lineEnd, string twoHyphens, string boundary, long progress, long totalLength, HttpContent item)
        {
            outputStream.WriteBytes(twoHyphens + boundary + lineEnd);

            outputStream.WriteBytes(string.Format("Content-Disposition: form-data;name=\"{0}\"" + lineEnd + lineEnd, item.ContentName));

            try
            {
                // A null or empty value still yields a part with headers and an empty body; only
                // non-empty values add to progress.
                if (!string.IsNullOrEmpty(item.ContentValue))
                {
                    // Written as UTF-8 bytes with Write, unlike the header lines, which go through
                    // WriteBytes and keep only the low byte of each char.
                    var bytes = Encoding.UTF8.GetBytes(item.ContentValue);

                    outputStream.Write(bytes);
                    progress += bytes.Length;

                    if (listener != null)
                    {
                        listener.OnProgress(totalLength, progress);
                    }
                }

            }
            catch (Exception ex)
            {
                throw;
            }

            outputStream.WriteBytes(lineEnd);
            return progress;
        }

        /// <summary>
        /// Opens a POST connection and copies the Authorization header from _httpClient's defaults
        /// as scheme plus parameter, e.g. "Bearer abc". Throws NullReferenceException if
        /// CreateClient has not run; UploadFile's catch turns that into BadRequest.
        /// </summary>
        HttpsURLConnection CreateHttpsConnection(URL url, string boundary, int maxBufferSize)
        {
            HttpsURLConnection connection = (HttpsURLConnection)url.OpenConnection();

            connection.DoInput = true;
            connection.DoOutput = true;
            connection.UseCaches = false;
            // Chunked mode sends headers before the body length is known, so the body is streamed
            // in 2048-byte chunks instead of being held in memory.
            connection.SetChunkedStreamingMode(maxBufferSize);
            connection.RequestMethod = "POST";

            connection.SetRequestProperty("Connection", "Keep-Alive");


            connection.SetRequestProperty("Content-Type", "multipart/form-data;boundary=" + boundary);

            HttpRequestHeaders headers = _httpClient.DefaultRequestHeaders;
            if (headers.Authorization != null)
            {
                connection.SetRequestProperty("Authorization", headers.Authorization.Scheme + " " + headers.Authorization.Parameter);
            }

            return connection;
        }

        /// <summary>
        /// Same setup as the https builder, but no Authorization header is added.
        /// </summary>
        HttpURLConnection CreateHttpConnection(URL url, string boundary, int maxBufferSize)
        {
            HttpURLConnection connection = (HttpURLConnection)url.OpenConnection();
            connection.DoInput = true;
            connection.DoOutput = true;
            connection.UseCaches = false;
            connection.SetChunkedStreamingMode(maxBufferSize);
            connection.RequestMethod = "POST";

            connection.SetRequestProperty("Connection", "Keep-Alive");

            connection.SetRequestProperty("Content-Type", "multipart/form-data;boundary=" + boundary);

            return connection;
        }
    }
}
