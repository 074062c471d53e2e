using System;
using System.IO;
using System.Linq;
using ShortenMobile.Helper;
using System.Windows.Forms;

namespace ShortenMobile.Handler
{
    /// <summary>
    /// Helper class which works as a startup entry. 
    /// </summary>
    class StartupRegistrationHelper
    {
        #region Member

        private const string _startupEntry = "ShortenMobile";
        private static readonly string _shortcutPath;
        private static readonly string _targetName;

        #endregion

        #region Constructor

        /// <summary>
        /// Both paths are fixed once per process. The shortcut is "ShortenMobile.lnk" in the
        /// Startup folder, and its target passes "-hidden" so MainForm starts minimized after boot.
        /// </summary>
        static StartupRegistrationHelper()
        {
            _shortcutPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), 
                _startupEntry) + ".lnk";
            // The executable path is quoted so that a path with spaces stays one argument in front
            // of "-hidden".
            _targetName = string.Format("\"{0}\" -hidden", Path.Combine(ApplicationHelper.GetApplicationPath(),
                ApplicationHelper.GetApplicationName()));
        }

        #endregion

        #region Functions

        /// <summary>
        /// Registers as application as a startup.
        /// </summary>
        public static void RegisterStartup()
        {
            NativeMethods.CreateShortcut(_shortcutPath, _targetName);
        }

        /// <summary>
        /// Unregisters application from startup.
        /// </summary>
        public static void UnregisterStartup()
        {
            File.Delete(_shortcutPath);
        }

        /// <summary>
        /// Determines if the application is registered for startup.
        /// </summary>
        /// <returns>True if yes, else False.</returns>
        public static bool IsStartupRegistered()
        {
            // Registration is read from whether the shortcut exists, not from the registry
            // settings.
            return File.Exists(_shortcutPath);
        }

        #endregion
    }
}
