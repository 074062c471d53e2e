/*
 * Checks each shortening plugin through its public IShortenUrl methods. Bit.ly, Is.gd and
 * Tinyurl.com are called over HTTP. AnonymTo is compared against a fixed link. The tests also
 * cover the error paths: an error reply and an address without a scheme.
 */
using System;
using AnonymToUrlPlugin;
using BitlyUrlPlugin;
using IsGdUrlPlugin;
using PluginInterface;
using TinyurlUrlPlugin;
using Xunit;

namespace ShortenMobile.Tests
{
    /// <summary>
    /// The plugins shorten through the services' stand-in, which run.sh names as http_proxy.
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// The query's "?", "&amp;" and "=" show whether the plugins keep the address as a single
        /// parameter.
        /// </summary>
        private const string LongUrl = "http://example.com/some/page?a=1&b=2";

        private static void AssertShortens(IShortenUrl plugin, string shortPrefix)
        {
            string first = plugin.ShortenUrl(LongUrl);
            Assert.StartsWith(shortPrefix, first);
            // Both overloads must give the same short link for the same address.
            Assert.Equal(first, plugin.ShortenUrl(new Uri(LongUrl)));
            string other = plugin.ShortenUrl("https://example.org/other");
            Assert.StartsWith(shortPrefix, other);
            // A different address must give a different short link.
            Assert.NotEqual(first, other);
        }

        [Fact]
        public void BitlyShortensThroughItsXmlApi()
        {
            AssertShortens(new BitlyPlugin(), "http://bit.ly/");
        }

        [Fact]
        public void IsGdShortensThroughItsTextApi()
        {
            AssertShortens(new IsGdPlugin(), "http://is.gd/");
        }

        [Fact]
        public void TinyurlShortensThroughItsTextApi()
        {
            AssertShortens(new TinyurlPlugin(), "http://tinyurl.com/");
        }

        [Fact]
        public void AnonymToLinksTheWholeEncodedAddress()
        {
            // Every ":", "/", "?", "=" and "&" in the address is percent-encoded after
            // "anonym.to?".
            Assert.Equal("http://anonym.to?http%3A%2F%2Fexample.com%2Fsome%2Fpage%3Fa%3D1%26b%3D2",
                new AnonymToUrl().ShortenUrl(LongUrl));
        }

        [Fact]
        public void IsGdErrorReplyBecomesApplicationException()
        {
            // An ftp address gets an Is.gd reply starting with "Error:". The plugin raises that
            // text as an ApplicationException.
            var exception = Assert.Throws<ApplicationException>(() => new IsGdPlugin().ShortenUrl("ftp://example.com/file"));
            Assert.StartsWith("Error:", exception.Message);
        }

        [Fact]
        public void RelativeOrMalformedAddressThrowsBeforeAnyRequest()
        {
            IShortenUrl[] plugins = { new BitlyPlugin(), new IsGdPlugin(), new TinyurlPlugin(), new AnonymToUrl() };
            foreach (IShortenUrl plugin in plugins)
            {
                // The text has no scheme, so it is not an absolute address. Every plugin,
                // including AnonymTo, must throw UriFormatException for it.
                Assert.Throws<UriFormatException>(() => plugin.ShortenUrl("www.example.com/page"));
            }
        }
    }
}
