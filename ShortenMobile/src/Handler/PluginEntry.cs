/*
 * Holds one plugin's identifying Guid, its IShortenUrl instance and whether it is the default
 * plugin; all three are set once by the constructor and cannot be changed from outside.
 */
using System;
using PluginInterface;

namespace ShortenMobile.Handler
{
    internal class PluginEntry
    {
        public PluginEntry(Guid pluginGuid, IShortenUrl pluginInstance, bool isDefaultPlugin)
        {
            this.PluginGuid = pluginGuid;
            this.Plugin = pluginInstance;
            this.IsDefaultPlugin = isDefaultPlugin;
        }

        public Guid PluginGuid { get; private set; }

        public IShortenUrl Plugin { get; private set; }

        public bool IsDefaultPlugin { get; private set; }
    }
}
