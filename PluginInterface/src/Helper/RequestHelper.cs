using System.IO;
using System.Net;

namespace PluginInterface.Helper
{
    public static class RequestHelper
    {
        /// <summary>
        /// Sends a GET request through the default proxy and returns the reply's body as text.
        /// A failing request, or a reply with an error status, throws a WebException.
        /// </summary>
        public static string GetResponseText(string url)
        {
            WebRequest request = WebRequest.Create(url);
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
