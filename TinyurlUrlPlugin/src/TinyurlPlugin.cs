/*
 * Shortens a link by sending its URL-encoded absolute form to the TinyURL create API and returning
 * the response text unchanged.
 */
using System;
using PluginInterface;
using PluginInterface.Helper;

namespace TinyurlUrlPlugin
{
    public class TinyurlPlugin : IShortenUrl
    {
        const String _tinyUrlApiUrl = "http://tinyurl.com/api-create.php?url={0}";

        #region IShortenUrl Members

        public string Name
        {
            get 
            {
                return "Tinyurl.com";
            }
        }

        public string ShortenUrl(Uri uri)
        {
            // Encoding keeps the target's own ? and & inside the url parameter.
            String url = String.Format(_tinyUrlApiUrl, EncodingHelper.UrlEncode(uri.AbsoluteUri));
            String shortText = RequestHelper.GetResponseText(url);
            return shortText;
        }
        public string ShortenUrl(string url)
        {
            // A relative or malformed string throws here, before any request.
            return ShortenUrl(new Uri(url));
        }

        #endregion
    }
}
