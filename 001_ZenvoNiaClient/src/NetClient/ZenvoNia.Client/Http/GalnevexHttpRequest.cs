/*
 * Sends one HTTP request asynchronously and reports the outcome through four abstract hooks that a
 * subclass implements. Request picks the path by HttpRequestType: None and DataDownload POST an
 * encrypted, compressed body through _ReadCallback and then wait for the response. FileDownload
 * sends no body and streams the response into the file path passed as the request string.
 * _BeginResponse starts the response and arms a thread-pool timer that aborts the request when the
 * timeout elapses; _AsyncFinishWebRequest then decrypts text replies or copies bytes and calls
 * OnNotify. Callbacks run on thread-pool threads and read requestMessage and requestType from
 * fields, so a second Request on the same instance overwrites what the first one's callbacks still
 * use.
 */
using System.Net;
using System.IO;
using ZenvoNia.Common;
using System.Text;
using System;
using System.Threading;

namespace ZenvoNia.Client
{
    public abstract class GalnevexHttpRequest
    {
        /// <summary>
        /// Milliseconds, since the value is assigned straight to HttpWebRequest.Timeout.
        /// </summary>
        public const int kDefaultTimeOut = 30000; // 단위 시간
        /// <summary>
        /// Size of the buffer used when copying a download response; each Read fills at most this
        /// many bytes (10,240).
        /// </summary>
        public const int kMaxBytesToRead = 10 * 1024;
        public const int kMaxDataPatchSize = 10 * 1024;

        /// <summary>
        /// For None and DataDownload this is the JSON body to send; for FileDownload it is reused
        /// as the local path the response is written to, and it is passed back through OnNotify.
        /// </summary>
        private string requestMessage;
        private string notifyMessage; // 응답메시지

        private HttpWebRequest webRequest;
        private HttpRequestType requestType = HttpRequestType.None;

        /// <summary>
        /// Called after every buffer read of a FileDownload with the running byte total, e.g.
        /// 10240, then 20480, so a subclass can show progress.
        /// </summary>
        protected abstract void OnProcess(int currentTotalDownSize);
        /// <summary>
        /// Receives the decrypted reply text for None and DataDownload, or the local file path for
        /// FileDownload.
        /// </summary>
        protected abstract void OnNotify(string notifyMessage);
        protected abstract void OnException(Exception ex);
        protected abstract void OnWebException(WebException webEx);

        /// <summary>
        /// 서버로 전송
        /// </summary>
        public void Request(string url, string request, HttpRequestType requestType = HttpRequestType.None, int timeOut = kDefaultTimeOut)
        {
            try
            {
                // Stored before the async calls begin because the callbacks read these fields
                // rather than receiving them as arguments.
                requestMessage = request;
                this.requestType = requestType;
                switch (this.requestType)
                {
                    case HttpRequestType.None:
                    case HttpRequestType.DataDownload:
                        
                        webRequest = (HttpWebRequest)WebRequest.Create(url);
                        webRequest.Method = "POST";
                        webRequest.ContentType = "application/json; charset=utf-8";
                        webRequest.Timeout = timeOut;
                        // The body is written only once the request stream is ready; _ReadCallback
                        // then chains into _BeginResponse.
                        webRequest.BeginGetRequestStream(_ReadCallback, webRequest);
                        break;
                    case HttpRequestType.FileDownload:
                        webRequest = (HttpWebRequest)WebRequest.Create(url);
                        webRequest.Timeout = timeOut;
                        // No body is written for a file download, so the response is requested
                        // directly with the default GET method.
                        _BeginResponse();
                        break;
                }
            }
            catch (WebException ex) { OnWebException(ex); }
            catch (Exception ex) { OnException(ex); }
        }

        private void _BeginResponse()
        {
            // The request object is passed as the async state so both the finish callback and the
            // timeout callback can reach it.
            var result = (IAsyncResult)webRequest.BeginGetResponse(_AsyncFinishWebRequest, webRequest);
            // HttpWebRequest.Timeout does not apply to asynchronous calls, so a one-shot wait on
            // the result handle aborts the request after the same number of milliseconds; the
            // final true makes it fire at most once.
            ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, _AsyncTimeoutCallback, webRequest,
                webRequest.Timeout, true);

            GalnevexDebug.DebugFormat("HttpRequest : Url : {0}", webRequest.RequestUri.ToString());
        }

        private void _ReadCallback(IAsyncResult result)
        {
            try
            {
                var myRequest = result.AsyncState as HttpWebRequest;
                using (var stream = myRequest.EndGetRequestStream(result))
                {
                    // The payload goes through the shared encrypt-and-compress routine and is sent
                    // as UTF-8, matching the decrypt step applied to replies.
                    string sendMessage = Global.DefaultEncryptNCompress(requestMessage);
                    byte[] data = Encoding.UTF8.GetBytes(sendMessage);
                    stream.Write(data, 0, data.Length);
                    stream.Flush();
                    stream.Close();
                }
                // The response is requested only after the body has been fully written and the
                // stream closed.
                _BeginResponse();
            }
            catch (WebException ex) { OnWebException(ex); }
            catch (Exception ex) { OnException(ex); }
        }

        // Abort the request if the timer fires.
        private void _AsyncTimeoutCallback(object state, bool timedOut)
        {
            // If the request timed out, abort it.
            if (timedOut)
            {
                // Abort makes the pending EndGetResponse throw a WebException, which reaches
                // OnWebException in _AsyncFinishWebRequest.
                var request = state as HttpWebRequest;
                if (null != request)
                {
                    request.Abort();
                }
            }
        }

        private void _AsyncFinishWebRequest(IAsyncResult result)
        {
            var request = result.AsyncState as HttpWebRequest;
            if (null == request) return;
            
            try
            {
                var response = request.EndGetResponse(result) as HttpWebResponse;
                if (null == response) return;

                // None replies are read as one string; every other type is copied through a
                // buffer, into memory for DataDownload or into a file for FileDownload.
                switch (requestType)
                {
                    case HttpRequestType.None:
                        {
                            using (var sr = new StreamReader(response.GetResponseStream()))
                            {
                                notifyMessage = sr.ReadToEnd();
                                notifyMessage = Global.DefaultDecryptNDeCompress(notifyMessage);
                                OnNotify(notifyMessage);
                            }
                        }
                        break;
                    default:
                        {
                            using (var dataStream = response.GetResponseStream())
                            {
                                Stream outFile = null;
                                switch (requestType)
                                {
                                    case HttpRequestType.DataDownload:
                                        outFile = new MemoryStream();
                                        break;
                                    case HttpRequestType.FileDownload:
                                        // FileMode.Create overwrites any existing file at that
                                        // path.
                                        outFile = File.Open(requestMessage, FileMode.Create, FileAccess.Write, FileShare.None);
                                        break;
                                }

                                try
                                {
                                //데이타를 읽어 들이는 부분입니다.
                                var buffer = new byte[GalnevexHttpRequest.kMaxBytesToRead];
                                int currentTotalDownloadSize = 0;
                                int sizeCurrent = 0;
                                // Read returns 0 at end of stream, which ends the loop after one
                                // last empty Write and, for files, one last OnProcess call with an
                                // unchanged total.
                                do
                                {
                                    // Read the entire file and save it locally.
                                    sizeCurrent = dataStream.Read(buffer, 0, GalnevexHttpRequest.kMaxBytesToRead);
                                    currentTotalDownloadSize += sizeCurrent;
                                    outFile.Write(buffer, 0, sizeCurrent);

                                    if (HttpRequestType.FileDownload == requestType)
                                        OnProcess(currentTotalDownloadSize);

                                } while (sizeCurrent > 0);

                                switch (requestType)
                                {
                                    case HttpRequestType.DataDownload:
                                        // The memory stream is rewound so the reader starts at the
                                        // first downloaded byte rather than at the end.
                                        outFile.Position = 0;
                                        using (var sr = new StreamReader(outFile))
                                        {                                            
                                            notifyMessage = sr.ReadToEnd();
                                            notifyMessage = Global.DefaultDecryptNDeCompress(notifyMessage);
                                            OnNotify(notifyMessage);
                                        }
                                        break;
                                    case HttpRequestType.FileDownload:
                                        OnNotify(requestMessage);
                                        break;
                                }

                                }
                                finally
                                {
                                    // Closes the file handle or memory buffer even when reading or
                                    // the OnNotify hook throws.
                                    if (null != outFile) outFile.Close();
                                }
                            }
                        }
                        break;
                }
            }
            catch (WebException ex)
            {
                // Timeout aborts arrive here as well as network errors.
                OnWebException(ex);

                var noti = new FindServerNotify();
                noti.ErrorCode = WebExceptionStatus.Timeout == ex.Status ? -60 : -59;
                noti.ErrorMessage = ex.Status.ToString();
            }
            catch (Exception ex) { OnException(ex); }
        }
    }
}
