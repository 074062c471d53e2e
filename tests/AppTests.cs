/*
 * Tests the app's pieces against their real surroundings: the plugin DLLs beside the exe, the
 * settings store, the startup shortcut and a live clipboard. The clipboard tests share the single
 * ClipboardWatcher. Each one subscribes and enables it through Watch, then pushes text into the
 * clipboard and runs the UI loop so the watcher's timer can tick. Watch always disables the
 * watcher and unsubscribes afterwards, so handlers and ticks don't carry over into the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PluginInterface;
using ShortenMobile.Handler;
using ShortenMobile.Helper;
using Xunit;

namespace ShortenMobile.Tests
{
    /// <summary>
    /// Implements IShortenUrl in this assembly, which has no Guid, so PluginHandler must skip it.
    /// </summary>
    public class PluginWithoutAssemblyGuid : IShortenUrl
    {
        public string Name { get { return "Without Guid"; } }
        public string ShortenUrl(Uri uri) { return null; }
        public string ShortenUrl(string url) { return null; }
    }

    public class PluginHandlerTests
    {
        [Fact]
        public void LoadsTheFourPluginsBesideTheExeWithBitlyAsDefault()
        {
            var plugins = new PluginHandler(ApplicationHelper.GetApplicationPath()).LoadedPlugins;

            // Names are sorted before comparing, so the order in which the DLLs are found doesn't
            // matter.
            Assert.Equal(new[] { "Anonym.to", "Bit.ly", "Is.gd", "Tinyurl.com" }, plugins.Select(p => p.Plugin.Name).OrderBy(n => n));
            // Single also fails if more than one plugin, or none, is marked as the default.
            Assert.Equal("Bit.ly", plugins.Single(p => p.IsDefaultPlugin).Plugin.Name);
            // Four distinct Guids means no two plugins share an id.
            Assert.Equal(4, plugins.Select(p => p.PluginGuid).Distinct().Count());
        }
    }

    /// <summary>
    /// run.sh points MONO_REGISTRY_PATH at a temporary folder for the tests.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void StoredValuesAreReadBackAndMissingOnesGiveTheDefault()
        {
            // Nothing is stored yet, so the given default comes back.
            Assert.Equal(1, RegistryHandler.GetSettingsEntry("Enabled", 1));
            Assert.Null(RegistryHandler.GetSettingsEntry<string>("Plugin", null));

            RegistryHandler.CreateSettingsEntry("Enabled", "0");
            RegistryHandler.CreateSettingsEntry("Plugin", "Is.gd");
            // The stored text "0" is read back as the int 0.
            Assert.Equal(0, RegistryHandler.GetSettingsEntry("Enabled", 1));
            Assert.Equal("Is.gd", RegistryHandler.GetSettingsEntry<string>("Plugin", null));

            RegistryHandler.RemoveSettingsEntry("Enabled");
            RegistryHandler.RemoveSettingsEntry("Plugin");
            // Removing the entry brings the default back, which also leaves the store empty for a
            // later run.
            Assert.Equal(1, RegistryHandler.GetSettingsEntry("Enabled", 1));
        }

        [Fact]
        public void RunAtStartupWritesAShortcutThatStartsHiddenAndDeletesIt()
        {
            StartupRegistrationHelper.RegisterStartup();
            Assert.True(StartupRegistrationHelper.IsStartupRegistered());
            // The startup folder is "" under Mono, so the shortcut is in the current folder.
            Assert.EndsWith("ShortenMobile.exe\" -hidden", File.ReadAllText("ShortenMobile.lnk"));

            StartupRegistrationHelper.UnregisterStartup();
            Assert.False(StartupRegistrationHelper.IsStartupRegistered());
        }
    }

    /// <summary>
    /// Needs an X display (run.sh runs under xvfb-run).
    /// </summary>
    public class ClipboardWatcherTests
    {
        private readonly List<string> _raised = new List<string>();

        private static void Copy(string text)
        {
            Clipboard.SetText(text);
            RunUiLoop();
        }

        /// <summary>
        /// The watcher looks twice a second; this runs the UI loop for more than that.
        /// </summary>
        private static void RunUiLoop()
        {
            DateTime until = DateTime.Now.AddMilliseconds(1200);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private void Watch(Action test, EventHandler<ClipboardChangedEventArgs> handler)
        {
            ClipboardWatcher.Current.ClipboardContentChanged += handler;
            // Enabling records what the clipboard holds then, so text copied before this line is
            // never reported.
            ClipboardWatcher.Current.Enabled = true;
            try
            {
                test();
            }
            finally
            {
                ClipboardWatcher.Current.Enabled = false;
                ClipboardWatcher.Current.ClipboardContentChanged -= handler;
            }
        }

        [Fact]
        public void RaisesOnceForAnAddressCopiedBySomeoneElse()
        {
            Clipboard.SetText("http://example.com/copied-before-watching");
            Watch(() =>
            {
                Copy("no address");
                Copy("http://example.com/page");
                // This extra loop would catch a second event for the short link, but the watcher
                // records the handler's own copy as its last text.
                RunUiLoop();
            },
            (sender, e) =>
            {
                // Ticks during the nested Copy return early because the watcher is still raising.
                // The test therefore expects exactly one address: "no address" has no prefix, and
                // its host would have no dot anyway.
                _raised.Add(e.ClipboardContent);
                // As MainForm does: the short link goes into the clipboard while a message box
                // keeps the UI loop going.
                Copy("http://bit.ly/short");
            });

            Assert.Equal(new[] { "http://example.com/page" }, _raised);
        }

        [Fact]
        public void TextWithoutPrefixCountsOnlyWhenIgnoringThePrefix()
        {
            Watch(() =>
            {
                ClipboardWatcher.Current.IgnoreHttpPrefix = false;
                Copy("www.example.com/x");
                ClipboardWatcher.Current.IgnoreHttpPrefix = true;
                Copy("word");
                Copy("www.example.com/y");
            },
            (sender, e) => _raised.Add(e.ClipboardContent));

            Assert.Equal(new[] { "http://www.example.com/y" }, _raised);
        }
    }
}
