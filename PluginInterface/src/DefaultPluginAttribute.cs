using System;

namespace PluginInterface
{
    /// <summary>
    /// Marks the plugin that is selected when no plugin is stored in the settings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultPluginAttribute : Attribute
    {
    }
}
