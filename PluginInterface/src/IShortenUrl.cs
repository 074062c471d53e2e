using System;

namespace PluginInterface
{
    /// <summary>
    /// A url shortening service. The app creates every public type implementing it that it finds
    /// in the plugin DLLs beside its exe.
    /// </summary>
    public interface IShortenUrl
    {
        /// <summary>
        /// The service's name, shown on its button and stored as the chosen plugin.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Shortens the given address and returns the short link.
        /// </summary>
        string ShortenUrl(Uri uri);

        /// <summary>
        /// Shortens the given address text and returns the short link.
        /// </summary>
        string ShortenUrl(string url);
    }
}
