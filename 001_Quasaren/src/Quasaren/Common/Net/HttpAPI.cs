using System.Net;
using System.Text;
using Quasaren.Common.Interfaces.Devices.IP;

namespace Quasaren.Common.Net
{
    /// <summary>
    /// Plain HTTP GET requests to the web ports of the devices (CGI commands).
    /// </summary>
    public static class HttpAPI
    {
        /// <summary>"http://ip:port" of a device's web port.</summary>
        public static string MakeAddressUrl(string ip, uint port)
        {
            return "http://" + ip + ":" + port;
        }

        /// <summary>
        /// Sends a GET request and returns the reply decoded with the given encoding; null when the
        /// device does not answer within the timeout (milliseconds) or answers with an error, which
        /// is logged for the device.
        /// </summary>
        public static string SendRequest(string url, NetworkCredential credential, int timeout, IDeviceIP device, Encoding encoding)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Credentials = credential;
                request.Timeout = timeout;
                request.ReadWriteTimeout = timeout;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex) when (ex is WebException || ex is IOException)
            {
                if (QuasarenLogger.QuasarenLogger.IsInitialized)
                    QuasarenLogger.QuasarenLogger.Instance.System.Error("HTTP request to " + device + " failed: " + ex.Message);
                return null;
            }
        }
    }
}
