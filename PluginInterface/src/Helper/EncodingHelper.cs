using System;

namespace PluginInterface.Helper
{
    public static class EncodingHelper
    {
        /// <summary>
        /// Percent-encodes the text so that it stays one query parameter; its "?", "&amp;", "=",
        /// "/" and ":" are encoded too.
        /// </summary>
        public static string UrlEncode(string text)
        {
            return Uri.EscapeDataString(text);
        }
    }
}
