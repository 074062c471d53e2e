using PluginInterface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ShortenMobile.Handler
{
    /// <summary>
    /// Loads all valid plugins to the UI.
    /// </summary>
    class PluginHandler
    {
        #region Members

        private const string _pluginExtension = "*.dll";
        private string _folder;
        private List<PluginEntry> _plugins = new List<PluginEntry>();

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="PluginHandler"/> and loads the
        /// plugins.
        /// </summary>
        /// <param name="folder">The application directory.</param>
        public PluginHandler(string folder)
        {
            _folder = folder;
            LoadPlugins(folder);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Reloads the plugins which were loaded from the constructor.
        /// </summary>
        public void ReloadPlugins()
        {
            LoadPlugins(_folder);
        }

        /// <summary>
        /// Loads the plugins from the given folder.
        /// </summary>
        /// <param name="folder">The path from where the plugins should be loaded.</param>
        private void LoadPlugins(string folder)
        {
            // Clearing first makes a reload replace the list instead of appending duplicates.
            _plugins.Clear();

            // Every DLL in the folder is probed, not only plugins. Files that fail to load or hold
            // no matching type are skipped.
            foreach (var pluginFile in Directory.GetFiles(folder, _pluginExtension))
            {
                try
                {
                    // Load the plugin and retrieve the GUID of the plugin
                    Assembly pluginAssembly = Assembly.LoadFrom(pluginFile);
                    // The assembly must carry a GuidAttribute. Without one, [0] throws and the
                    // empty catch skips the whole file. All plugin types in one assembly share
                    // this GUID.
                    GuidAttribute guidAttribute = (GuidAttribute)pluginAssembly.GetCustomAttributes(typeof(GuidAttribute), true)[0];
                    Guid pluginGuid = new Guid(guidAttribute.Value);

                    // Get the types of the plugin and find the implemented types
                    Type[] pluginTypes = pluginAssembly.GetTypes();

                    foreach (Type pluginType in pluginTypes)
                    {
                        Type[] pluginInterfaces = pluginType.GetInterfaces();
                        // Check if the type implements the IShortenUrl interface
                        if (pluginInterfaces.Contains(typeof(IShortenUrl)))
                        {
                            // Each implementing type needs a public parameterless constructor.
                            // Without one, ci is null, the Invoke throws, and the rest of the file
                            // is skipped; types found earlier in that file stay loaded.
                            ConstructorInfo ci = pluginType.GetConstructor(GetEmptyTypesArray());
                            IShortenUrl obj = (IShortenUrl)ci.Invoke(GetEmptyObjectsArray());

                            // A type counts as default when it carries DefaultPluginAttribute,
                            // inherited ones included.
                            bool isDefaultPlugin = pluginType.GetCustomAttributes(typeof(DefaultPluginAttribute), true).Count() > 0;

                            PluginEntry pluginEntry = new PluginEntry(pluginGuid, obj, isDefaultPlugin);
                            _plugins.Add(pluginEntry);      
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Gets the loaded plugins.
        /// </summary>
        public IList<PluginEntry> LoadedPlugins
        {
            get
            {
                // Returns the live list, so a later ReloadPlugins changes what callers already
                // hold.
                return _plugins;
            }
        }

        private Type[] GetEmptyTypesArray()
        {
            return new Type[0];
        }

        private object[] GetEmptyObjectsArray()
        {
            return new object[0];
        }

        #endregion
    }
}
