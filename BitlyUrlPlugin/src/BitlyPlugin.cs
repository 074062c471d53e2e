/*
 * Shortens a URL through an HTTP web API and reads the XML reply. The long address is URL-encoded
 * into a request template together with the login and key constants. The string overload only
 * converts its input to a Uri and calls the Uri overload. That overload returns the text of a
 * shortUrl element, or a nodeKey element if no shortUrl exists, or null when neither is found.
 */
using System;
using System.Linq;
using PluginInterface;
using System.Xml.Linq;
using PluginInterface.Helper;

namespace BitlyUrlPlugin
{
    [DefaultPlugin]
    public class BitlyPlugin : IShortenUrl
    {
        private const string _apiKey = "YOUR_API_KEY";
        private const string _login = "example_user";

        // read more on: http://code.google.com/p/bitly-api/wiki/ApiDocumentation
        private const string _apiUrl 
            = "http://api.bit.ly/shorten?format=xml&version=2.0.1&longUrl={0}&login={1}&apiKey={2}";

        #region IShortenUrl Members

        public string Name
        {
            get { return "Bit.ly"; }
        }

        public string ShortenUrl(Uri uri)
        {
            string shortenedUrl = null;
            // The template slots are {0} for the encoded long URL, {1} for the login and {2} for
            // the key. Only the URL is encoded; the two constants go in as they stand.
            string requestUrl = string.Format(_apiUrl,
                EncodingHelper.UrlEncode(uri.AbsoluteUri),
                _login,
                _apiKey);
            XDocument xDoc = XDocument.Load(requestUrl);

            if (xDoc != null)
            {
                // Only the children of nodeKeyVal elements are searched. SingleOrDefault throws if
                // more than one child has the wanted name.
                var nodeKeyVals = xDoc.Descendants("nodeKeyVal").Elements();

                XElement xElement = nodeKeyVals.SingleOrDefault(e => e.Name == "shortUrl");

                if (xElement == null)
                {
                    // When there is no shortUrl child, a nodeKey child's text is returned instead.
                    xElement = nodeKeyVals.SingleOrDefault(e => e.Name == "nodeKey");
                }

                if(xElement != null)
                {
                    shortenedUrl = xElement.Value;
                }
            }

            return shortenedUrl;
        }

        public string ShortenUrl(string url)
        {
            // new Uri throws for null or relative strings, so callers must pass an absolute URL.
            return ShortenUrl(new Uri(url));
        }
        
        #endregion
    }
}
