/*
 * Builds an anonym.to redirect link by URL-encoding the URI's original text and appending it as
 * the query string, without any network call.
 */
using System;
using PluginInterface;
using PluginInterface.Helper;

namespace AnonymToUrlPlugin
{
    public class AnonymToUrl: IShortenUrl
    {
        #region IShortenUrl members

        public string Name
        {
            get { return "Anonym.to"; }
        }

        public string ShortenUrl(Uri uri)
        {
            string urlToEncode = EncodingHelper.UrlEncode(uri.OriginalString);

            return string.Format("http://anonym.to?{0}", urlToEncode);
        }
         
        public string ShortenUrl(string url)
        {            
            // Parsing into Uri first means null or malformed text throws before any link is built.
            return ShortenUrl(new Uri(url));
        } 

        #endregion
    }
}
