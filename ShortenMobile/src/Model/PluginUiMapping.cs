/*
 * Pairs a Manila panel button with the plugin entry it represents, so code holding the mapping can
 * reach both; public setters let either reference be replaced after construction.
 */
using MichyPrima.ManilaDotNetSDK;
using ShortenMobile.Handler;

namespace ShortenMobile.Model
{
    internal class PluginUiMapping
    {
        public PluginUiMapping(ManilaPanelButtonItem manilaPanelButtonItem, PluginEntry pluginEntry)
        {
            this.ManilaPanelButtonItem = manilaPanelButtonItem;
            this.PluginEntry = pluginEntry;
        }

        public ManilaPanelButtonItem ManilaPanelButtonItem { get; set; }

        public PluginEntry PluginEntry { get; set; }
    }
}
