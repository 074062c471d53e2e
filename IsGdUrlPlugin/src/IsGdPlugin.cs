/*
 * Shortens URLs with the is.gd web API: the encoded address goes into a query string, and the
 * plain-text reply is returned unless it begins with "Error:".
 */
using System;
using PluginInterface;
using PluginInterface.Helper;


namespace IsGdUrlPlugin
{
  public class IsGdPlugin : IShortenUrl
  {
    private const string _isGdApiUrl = "http://is.gd/api.php?longurl={0}";

    #region IShortenUrl Members

    public string Name
    {
      get { return "Is.gd"; }
    }


    public string ShortenUrl(Uri uri)
    {
      string requestUrl = string.Format(_isGdApiUrl, EncodingHelper.UrlEncode(uri.AbsoluteUri));
      string shortenedUrl = RequestHelper.GetResponseText(requestUrl);
      if (shortenedUrl.StartsWith("Error:"))
        throw new ApplicationException(shortenedUrl);

      return shortenedUrl;
    }


    public string ShortenUrl(string url)
    {
      // A malformed or relative string throws in the Uri constructor before any request is sent.
      return ShortenUrl(new Uri(url));
    }
    #endregion
  }
}
