using Microsoft.Win32;
using System;
using System.Linq;

namespace ShortenMobile.Handler
{
    /// <summary>
    /// Helper class for setting the registry entries.
    /// </summary>
    class RegistryHandler
    {
        #region Members

        /// <summary>
        /// Settings are kept under HKEY_LOCAL_MACHINE, so they are shared by everyone using the
        /// device.
        /// </summary>
        private static readonly string _settingsKey = @"Software\ShortenMobile\ShortenMobile";

        #endregion

        #region Settings

        /// <summary>
        /// Creates a registry entry into <see cref="_settingsKey"/>.
        /// </summary>
        /// <param name="name">The key name.</param>
        /// <param name="data">The value.</param>
        public static void CreateSettingsEntry(string name, string data)
        {
            CreateRegistryEntry(_settingsKey, name, data);
        }

        /// <summary>
        /// Removes a registry entry from <see cref="_settingsKey"/>.
        /// </summary>
        /// <param name="name">The key name.</param>
        public static void RemoveSettingsEntry(string name)
        {
            RemoveRegistryEntry(_settingsKey, name);
        }

        /// <summary>
        /// Gets a registry entry from <see cref="_settingsKey"/>.
        /// </summary>
        /// <typeparam name="T">Type of the value.</typeparam>
        /// <param name="name">Name of the key.</param>
        /// <param name="defaultValue">Specifies the value to return if the value name does not exist.</param>
        /// <returns>The value T.</returns>
        public static T GetSettingsEntry<T>(string name, T defaultValue)
        {
            return GetRegistryEntry(_settingsKey, name, defaultValue);
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Opens or creates the key.
        /// </summary>
        /// <param name="name">The name of the key.</param>
        /// <param name="writable">Sets if the key is writable or read-only.</param>
        /// <returns>The RegistryKey.</returns>
        private static RegistryKey OpenOrCreateKey(string name, bool writable)
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(name, writable);
            if (key == null)
            {
                // A missing key is created even for reads, so the first read leaves an empty
                // settings key behind.
                key = Registry.LocalMachine.CreateSubKey(name);

                // Write requests close the created key and return a newly opened writable one.
                // Read requests keep the key that CreateSubKey returned.
                if (writable)
                {
                    if (key != null)
                    {
                        key.Close();
                    }
                    key = Registry.LocalMachine.OpenSubKey(name, writable);
                }
            }

            return key;
        }

        /// <summary>
        /// Creates a registry entry into <see cref="_settingsKey"/>.
        /// </summary>
        /// <param name="keyName">The name of the key.</param>
        /// <param name="name">In which value should be saved.</param>
        /// <param name="data">The value in <see cref="name"/>.</param>
        private static void CreateRegistryEntry(string keyName, string name, string data)
        {
            var key = OpenOrCreateKey(keyName, true);
            if (key != null)
            {
                // Values are always written as strings; GetRegistryEntry parses them back for int
                // and bool.
                key.SetValue(name, data);
            }
            key.Close();
        }

        /// <summary>
        /// Removes a registry entry from <see cref="_settingsKey"/>.
        /// </summary>
        /// <param name="keyName">The name of the key.</param>
        /// <param name="name">The value to delete.</param>
        private static void RemoveRegistryEntry(string keyName, string name)
        {
            var key = OpenOrCreateKey(keyName, true);
            if (key != null)
            {
                key.DeleteValue(name, false);
            }
            key.Close();
        }

        /// <summary>
        /// Gets a registry entry from <see cref="_settingsKey"/>.
        /// </summary>
        /// <typeparam name="T">Type of the return value.</typeparam>
        /// <param name="keyName">The name of the key.</param>
        /// <param name="name">The name of the value.</param>
        /// <param name="defaultValue">Specifies the value to return if the value name does not exist.</param>
        /// <returns>The T value.</returns>
        private static T GetRegistryEntry<T>(string keyName, string name, T defaultValue)
        {
            object value = null;
            var key = OpenOrCreateKey(keyName, false);
            if (key != null)
            {
                // GetValue returns defaultValue when the name is missing.
                value = key.GetValue(name, defaultValue);
            }
            key.Close();

            // A missing value with a null default, as for "Plugin", ends here with default(T).
            if (value == null)
            {
                return default(T);
            }

            // A stored "1" parses to the int 1. Boolean.Parse accepts only "true" or "false" in
            // any case. Any other T is cast directly, so it must match the stored type, such as
            // string.
            if (typeof(T) == typeof(int))
            { value = Int32.Parse(value.ToString()); }
            else if (typeof(T) == typeof(bool))
            { value = Boolean.Parse(value.ToString()); }

            return (T)value;
        }

        #endregion
    }
}
