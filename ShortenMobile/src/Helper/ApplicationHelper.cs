/*
 * Reports where the running program lives by reading the executing assembly's manifest module
 * through reflection on every call.
 */
using System.IO;
using System.Reflection;

namespace ShortenMobile.Helper
{
    internal static class ApplicationHelper
    {
        public static string GetApplicationPath()
        {
            string path = Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName;
            // Drops the file name from the full module path, leaving only its folder.
            return Path.GetDirectoryName(path);
        }

        public static string GetApplicationName()
        {
            return Assembly.GetExecutingAssembly().ManifestModule.Name;
        }
    }
}
