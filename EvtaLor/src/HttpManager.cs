/*
 * Uploads and downloads a ChirpData over HTTP, using a new thread for each transfer. The status
 * field acts as a guard: a transfer starts only from normal and returns the data to normal when it
 * ends. If it fails with a web or I/O error, only the status is reset. On success, the fields come
 * from the server reply and finishDelegate is run through FormMain.handler. Upload sends
 * dataContent and stores the returned id in dataId. Download fetches by dataId and fills in
 * dataContent, dataType and userId.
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
    /// Blocking HTTP calls, each run on its own new thread; completion is passed back through
    /// FormMain.handler.Invoke.
    /// </summary>
    public class HttpManager
    {
        private const string ServerAddress = "http://chirp-server.example/Chirp/";
        public delegate void FinishDelegate(ChirpData data);
        /// <summary>
        /// Raised only after a successful transfer. Handlers receive the same ChirpData instance
        /// that was passed to the start method, now updated.
        /// </summary>
        public static event FinishDelegate finishDelegate;

        public static void UploadChirpData(ChirpData data)
        {
            // Data that is already uploading or downloading is ignored, so one object never has
            // two transfers running at once.
            if (data.status != ChirpData.STATUS_NORMAL) return;
            data.status = ChirpData.STATUS_UPLOADING;

            Thread thread = new Thread(new ParameterizedThreadStart(UploadThread));
            thread.Start(data);
        }

        public static void DownloadChirpData(ChirpData data)
        {
            if (data.status != ChirpData.STATUS_NORMAL) return;
            data.status = ChirpData.STATUS_DOWNLOADING;

            Thread thread = new Thread(new ParameterizedThreadStart(DownloadThread));
            thread.Start(data);
        }

        private static void UploadThread(Object data) {
            ChirpData chirpData = (ChirpData)data;
            try
            {
                // dataType and userId travel URL-encoded in the query string. The bytes of
                // dataContent are written unchanged as the POST body.
                string address = string.Format("{0}Put.php?dataType={1}&userId={2}", ServerAddress, HttpUtility.UrlEncode(chirpData.dataType), HttpUtility.UrlEncode(chirpData.userId));
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(address);
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";

                Stream reqStream = request.GetRequestStream();
                reqStream.Write(chirpData.dataContent, 0, chirpData.dataContent.Length);
                reqStream.Close();

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                // Reads at most 256 bytes of the reply, looping because a single Read may return
                // fewer. For example, reads of 100 and then 200 bytes stop with pos = 256, and the
                // remaining 44 bytes are never read.
                int pos = 0;
                int len = 256;
                byte[] buff = new byte[len];
                Stream respStream = response.GetResponseStream();
                while (pos < len)
                {
                    int read = respStream.Read(buff, pos, len - pos);
                    if (read <= 0) break;
                    pos += read;
                }
                respStream.Close();

                chirpData.dataId = Encoding.UTF8.GetString(buff, 0, pos);
                // The status goes back to normal before the event runs, so a handler can start
                // another transfer on this same data.
                chirpData.status = ChirpData.STATUS_NORMAL;

                if (finishDelegate != null)
                    FormMain.handler.Invoke(finishDelegate, chirpData);

                response.Close();
            }
            catch (Exception e) when (e is WebException || e is IOException)
            {
                // A failed transfer returns the data to normal, so it can be transferred again.
                // No event is raised: its handlers would start the same transfer at once.
                Console.WriteLine(e);
                chirpData.status = ChirpData.STATUS_NORMAL;
            }
        }

        private static void DownloadThread(Object data) {
            ChirpData chirpData = (ChirpData)data;
            try
            {
                // dataId is placed into the query as it is, without URL encoding.
                string address = string.Format("{0}Get.php?id={1}", ServerAddress, chirpData.dataId);
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(address);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                MemoryStream content = new MemoryStream();
                Stream respStream = response.GetResponseStream();
                respStream.CopyTo(content);
                respStream.Close();

                chirpData.dataContent = content.ToArray();
                // dataType is taken from the response Content-Type. userId is URL-decoded from the
                // User-id header, which reverses the encoding that upload applies.
                chirpData.dataType = response.ContentType;
                chirpData.userId = HttpUtility.UrlDecode(response.Headers["User-id"]);
                chirpData.status = ChirpData.STATUS_NORMAL;

                if (finishDelegate != null)
                    FormMain.handler.Invoke(finishDelegate, chirpData);

                response.Close();
            }
            catch (Exception e) when (e is WebException || e is IOException)
            {
                Console.WriteLine(e);
                chirpData.status = ChirpData.STATUS_NORMAL;
            }
        }
    }
}
