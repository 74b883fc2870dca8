/*
 * Performs the same upload and download as the threaded manager, but as chains of Begin/End
 * callbacks on pool threads. A single RequestState travels through each chain as AsyncState.
 * Upload runs: request stream, write body, response, then reads of up to 1024 bytes into dataId.
 * Download runs: response, then reads into a buffer that doubles as it fills, before filling
 * dataContent, dataType and userId. Each step catches web and I/O errors and returns the status to
 * normal. Only a chain that succeeds raises its class's finishDelegate through FormMain.handler.
 */
using System;
using System.Text;
using System.Web;
using System.Net;
using System.Threading;
using System.IO;

namespace EvtaLor
{
    /// <summary>
    /// Carries all per-transfer state between callbacks, because every Begin call receives it and
    /// every callback gets it back from AsyncState.
    /// </summary>
    public class RequestState
    {
        public ChirpData chirpData;
        public HttpWebRequest request;
        public HttpWebResponse response;
        public Stream requestStream;
        public Stream responseStream;
        /// <summary>
        /// dataReadPos counts the bytes already in dataBuff. dataReadLen is the current capacity of
        /// dataBuff, and every read asks for only the space that remains.
        /// </summary>
        public int dataReadPos;
        public int dataReadLen;
        public byte[] dataBuff;
    }

    public class HttpUploadManager
    {
        private const string ServerAddress = "http://chirp-server.example/Chirp/Put.php";
        /// <summary>
        /// Timeout in milliseconds (120 s), passed to RegisterWaitForSingleObject.
        /// </summary>
        private const int DefaultTimeout = 120 * 1000;
        public delegate void UploadFinish(ChirpData data);
        public static event UploadFinish finishDelegate;

        public static void UploadChirpData(ChirpData data)
        {
            // The status guard matches the threaded manager's, so a second call while a transfer
            // is running does nothing.
            if (data.status != ChirpData.STATUS_NORMAL) return;
            data.status = ChirpData.STATUS_UPLOADING;
            try
            {
                string address = string.Format("{0}?dataType={1}&userId={2}", ServerAddress, HttpUtility.UrlEncode(data.dataType), HttpUtility.UrlEncode(data.userId));
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(address);
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";

                RequestState reqState = new RequestState();
                reqState.chirpData = data;
                reqState.request = request;

                // Nothing blocks here. RequCallback continues the chain once a request stream is
                // available.
                IAsyncResult result = request.BeginGetRequestStream(new AsyncCallback(RequCallback), reqState);

                // The wait is on the handle of this first Begin call and runs once, because
                // executeOnlyOnce is true. If no stream arrives within 120 s, TimeoutCallback
                // aborts the request.
                ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, TimeoutCallback, request, DefaultTimeout, true);
            }
            catch (WebException e)
            {
                Console.WriteLine(e);
                data.status = ChirpData.STATUS_NORMAL;
            }
        }

        /// <summary>
        /// When the wait ends in time, timedOut is false and nothing happens. An abort makes the
        /// pending End call throw a WebException, which its callback catches and uses to reset the
        /// status.
        /// </summary>
        private static void TimeoutCallback(object state, bool timedOut)
        {
            if (timedOut)
            {
                HttpWebRequest request = state as HttpWebRequest;
                if (request != null)
                    request.Abort();
            }
        }
        
        private static void RequCallback(IAsyncResult asynchronousResult)
        {
            try
            {
                RequestState reqState = (RequestState)asynchronousResult.AsyncState;
                ChirpData data = reqState.chirpData;
                HttpWebRequest request = reqState.request;

                // EndGetRequestStream rethrows any failure from the begin step, including an abort
                // by the timeout.
                Stream reqStream = request.EndGetRequestStream(asynchronousResult);
                reqState.requestStream = reqStream;

                // The stream is stored in reqState so WriteCallBack can end the write and close
                // it.
                reqStream.BeginWrite(data.dataContent, 0, data.dataContent.Length, new AsyncCallback(WriteCallBack), reqState);
            }
            catch (Exception e) when (e is WebException || e is IOException)
            {
                Console.WriteLine(e);
                ((RequestState)asynchronousResult.AsyncState).chirpData.status = ChirpData.STATUS_NORMAL;
            }
        }

        private static void WriteCallBack(IAsyncResult asyncResult)
        {
            try
            {
                RequestState reqState = (RequestState)asyncResult.AsyncState;
                Stream reqStream = reqState.requestStream;

                reqStream.EndWrite(asyncResult);
                // Closing the request stream finishes the body; only after that is the response
                // requested.
                reqStream.Close();
                reqState.request.BeginGetResponse(new AsyncCallback(RespCallback), reqState);
            }
            catch (Exception e) when (e is WebException || e is IOException)
            {
                Console.WriteLine(e);
                ((RequestState)asyncResult.AsyncState).chirpData.status = ChirpData.STATUS_NORMAL;
            }
        }

        private static void RespCallback(IAsyncResult asynchronousResult)
        {
            try
            {
                RequestState reqState = (RequestState)asynchronousResult.AsyncState;
                HttpWebRequest request = reqState.request;
                HttpWebResponse response = (HttpWebResponse)request.EndGetResponse(asynchronousResult);

                Stream respStream = response.GetResponseStream();
                reqState.response = response;
                reqState.responseStream = respStream;
                // Upload reserves 1024 bytes for the reply, so any id beyond that length is cut
                // off.
                reqState.dataReadPos = 0;
                reqState.dataReadLen = 1024;
                reqState.dataBuff = new byte[reqState.dataReadLen];

                respStream.BeginRead(reqState.dataBuff, 0, reqState.dataReadLen, new AsyncCallback(ReadCallBack), reqState);
            }
            catch (Exception e) when (e is WebException || e is IOException)
            {
                Console.WriteLine(e);
                ((RequestState)asynchronousResult.AsyncState).chirpData.status = ChirpData.STATUS_NORMAL;
            }
        }

        /// <summary>
        /// Each completed read either asks for the rest of the buffer or finishes the transfer. A
        /// zero-byte read, meaning end of stream, or a full buffer both end the loop.
        /// </summary>
        private static void ReadCallBack(IAsyncResult asyncResult)
        {
            try
            {
                RequestState reqState = (RequestState)asyncResult.AsyncState;
                ChirpData chirpData = reqState.chirpData;
                Stream respStream = reqState.responseStream;

                int read = respStream.EndRead(asyncResult);
                reqState.dataReadPos += read;
                // For example, reads of 600 and then 424 bytes reach 1024 and stop. A read of 600
                // followed by 0 stops with dataReadPos = 600.
                if (read > 0 && reqState.dataReadPos < reqState.dataReadLen)
                {
                    respStream.BeginRead(reqState.dataBuff, reqState.dataReadPos, reqState.dataReadLen - reqState.dataReadPos, new AsyncCallback(ReadCallBack), reqState);
                }
                else
                {
                    respStream.Close();
                    // The id is the UTF-8 text of exactly the bytes received, with no trimming.
                    chirpData.dataId = Encoding.UTF8.GetString(reqState.dataBuff, 0, reqState.dataReadPos);
                    chirpData.status = ChirpData.STATUS_NORMAL;

                    // Raised from a thread-pool thread, so the handler is run through
                    // FormMain.handler.Invoke.
                    if (finishDelegate != null)
                        FormMain.handler.Invoke(finishDelegate, chirpData);
                }
            }
            catch (Exception e) when (e is WebException || e is IOException)
            {
                Console.WriteLine(e);
                ((RequestState)asyncResult.AsyncState).chirpData.status = ChirpData.STATUS_NORMAL;
            }
        }
    }

    /// <summary>
    /// The download counterpart. Its chain has no request-body steps, and its buffer grows until
    /// the server closes the stream.
    /// </summary>
    public class HttpDownloadManager
    {
        private const string ServerAddress = "http://chirp-server.example/Chirp/Get.php";
        private const int DefaultTimeout = 120 * 1000;
        public delegate void DownloadFinish(ChirpData data);
        public static event DownloadFinish finishDelegate;

        public static void DownloadChirpData(ChirpData data)
        {
            if (data.status != ChirpData.STATUS_NORMAL) return;
            data.status = ChirpData.STATUS_DOWNLOADING;

            try
            {
                // dataId is inserted into the query without encoding, as in the threaded download.
                string address = string.Format("{0}?id={1}", ServerAddress, data.dataId);
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(address);

                RequestState reqState = new RequestState();
                reqState.chirpData = data;
                reqState.request = request;

                IAsyncResult result = request.BeginGetResponse(new AsyncCallback(RespCallback), reqState);

                // Here the 120 s limit watches BeginGetResponse; the timeout reacts only if no
                // response arrives within that time.
                ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, TimeoutCallback, request, DefaultTimeout, true);
            }
            catch (WebException e)
            {
                Console.WriteLine(e);
                data.status = ChirpData.STATUS_NORMAL;
            }
        }

        private static void TimeoutCallback(object state, bool timedOut)
        {
            if (timedOut)
            {
                HttpWebRequest request = state as HttpWebRequest;
                if (request != null)
                    request.Abort();
            }
        }

        /// <summary>
        /// Sets up the read loop with a 1024-byte starting buffer, which ReadCallBack enlarges as
        /// needed.
        /// </summary>
        private static void RespCallback(IAsyncResult asynchronousResult)
        {
            try
            {
                RequestState reqState = (RequestState)asynchronousResult.AsyncState;
                HttpWebRequest request = reqState.request;
                HttpWebResponse response = (HttpWebResponse)request.EndGetResponse(asynchronousResult);

                Stream respStream = response.GetResponseStream();
                reqState.response = response;
                reqState.responseStream = respStream;
                reqState.dataReadPos = 0;
                reqState.dataReadLen = 1024;
                reqState.dataBuff = new byte[reqState.dataReadLen];

                respStream.BeginRead(reqState.dataBuff, 0, reqState.dataReadLen, new AsyncCallback(ReadCallBack), reqState);
            }
            catch (Exception e) when (e is WebException || e is IOException)
            {
                Console.WriteLine(e);
                ((RequestState)asynchronousResult.AsyncState).chirpData.status = ChirpData.STATUS_NORMAL;
            }
        }

        /// <summary>
        /// Reads until the stream returns 0, doubling dataBuff whenever it is full. For a 3000-byte
        /// body, the buffer fills to 1024 and grows to 2048, fills again and grows to 4096. The
        /// next reads reach 3000, and a final 0 read ends the loop.
        /// </summary>
        private static void ReadCallBack(IAsyncResult asyncResult)
        {
            try
            {
                RequestState reqState = (RequestState)asyncResult.AsyncState;
                Stream respStream = reqState.responseStream;
                int read = respStream.EndRead(asyncResult);
                reqState.dataReadPos += read;
                if (read > 0)
                {
                    // The buffer grows only after it fills, so every BeginRead asks for at least
                    // one byte.
                    if (reqState.dataReadPos >= reqState.dataReadLen)
                    {
                        reqState.dataReadLen *= 2;
                        Array.Resize(ref reqState.dataBuff, reqState.dataReadLen);
                    }
                    respStream.BeginRead(reqState.dataBuff, reqState.dataReadPos, reqState.dataReadLen - reqState.dataReadPos, new AsyncCallback(ReadCallBack), reqState);
                }
                else
                {
                    ChirpData chirpData = reqState.chirpData;
                    HttpWebResponse response = reqState.response;

                    respStream.Close();
                    // Trims the buffer to the bytes actually received (3000 in the example above),
                    // and that array becomes dataContent.
                    Array.Resize(ref reqState.dataBuff, reqState.dataReadPos);
                    chirpData.dataContent = reqState.dataBuff;
                    chirpData.dataType = response.ContentType;
                    // userId is URL-decoded from the User-id header, matching the encoding that
                    // upload sends.
                    chirpData.userId = HttpUtility.UrlDecode(response.Headers["User-id"]);
                    chirpData.status = ChirpData.STATUS_NORMAL;

                    if (finishDelegate != null)
                        FormMain.handler.Invoke(finishDelegate, chirpData);
                }
            }
            catch (Exception e) when (e is WebException || e is IOException)
            {
                Console.WriteLine(e);
                ((RequestState)asyncResult.AsyncState).chirpData.status = ChirpData.STATUS_NORMAL;
            }
        }
    }
}
