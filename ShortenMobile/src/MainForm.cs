/*
 * Holds the settings screen and the clipboard-driven URL shortening. The constructor builds the
 * fixed switches. Load then adds one button per plugin, restores the switch states and the
 * selected plugin, and subscribes to the clipboard watcher. When the clipboard changes, shortening
 * is enabled and a plugin is selected, the form optionally asks first, calls the plugin's
 * ShortenUrl, puts the result on the clipboard, reports it and minimizes. The _localSettingsLoaded
 * flag separates restoring state, which writes nothing, from user changes, which write to the
 * registry or the startup shortcut.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MichyPrima.ManilaDotNetSDK;
using ShortenMobile.Handler;
using ShortenMobile.Helper;
using ShortenMobile.Model;
using ShortenMobile.Extensions;

namespace ShortenMobile
{
    /// <summary>
    /// The main form of the application.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Member

        /// <summary>
        /// The title of the application.
        /// </summary>
        private const string ApplicationTitle = "ShortenMobile";

        /// <summary>
        /// Created in LoadPlugins; its LoadedPlugins list is the source of the buttons recorded in
        /// _pluginButtons.
        /// </summary>
        private PluginHandler _pluginHandler;
        /// <summary>
        /// Pairs each plugin button with its PluginEntry; both SelectPluginEntry overloads look up
        /// through this list with Single, so each button and each entry must appear exactly once.
        /// </summary>
        private List<PluginUiMapping> _pluginButtons = new List<PluginUiMapping>();
        /// <summary>
        /// Null until a plugin is selected; while null, clipboard changes are recorded but nothing
        /// is shortened.
        /// </summary>
        private PluginEntry _selectedPluginEntry;
        /// <summary>
        /// False while LoadSettings restores states, so the StatusChanged handlers and
        /// SelectPluginEntry persist nothing during that time.
        /// </summary>
        private bool _localSettingsLoaded;
        /// <summary>
        /// Set from the command line; _startedHidden makes the Paint handler minimize only on the
        /// first paint.
        /// </summary>
        private bool _startHidden;
        private bool _startedHidden;

        #region UI Members

        private ManilaPanelOnOffItem chkEnabled;
        private ManilaPanelOnOffItem chkRunAtStartup;
        private ManilaPanelOnOffItem chkAskBeforeShorten;
        private ManilaPanelOnOffItem chkIgnoreHttpPrefix;
        private ManilaPanelSeparatorItem mpsHeaderGeneral;
        private ManilaPanelSeparatorItem mpsHeaderPlugins;
        /// <summary>
        /// The last clipboard text seen, or the shortened result after a success; the About dialog
        /// shows it.
        /// </summary>
        private string _currentTextInClipboard;

        #endregion

        #endregion

        #region Constructor

        public MainForm(string[] args)
        {
            // Only a single argument equal to "-hidden" (case-sensitive) starts hidden, which is
            // what the startup shortcut passes; { "-hidden", "x" } starts visible.
            if (args != null && args.Length == 1)
            {
                if (args[0] == "-hidden")
                {
                    _startHidden = true;
                }
            }

            // Must run first because BuildUserInterface uses manilaHeader1 and
            // lstManilaUserInterfaceItems, which are created here.
            InitializeComponent();
            BuildUserInterface();
        }

        #endregion

        #region Functions - Init UI

        /// <summary>
        /// Adds the fixed items only; the "Shortening services" separator is added last so
        /// LoadPlugins can append the plugin buttons below it.
        /// </summary>
        private void BuildUserInterface()
        {
            // Initialize the header 
            this.manilaHeader1.Text = ApplicationTitle;
            // Setup the listview controls
            mpsHeaderGeneral = new ManilaPanelSeparatorItem();
            mpsHeaderPlugins = new ManilaPanelSeparatorItem();
            mpsHeaderGeneral.Text = "General";
            mpsHeaderPlugins.Text = "Shortening services";

            chkEnabled = new ManilaPanelOnOffItem();
            chkRunAtStartup = new ManilaPanelOnOffItem();
            chkAskBeforeShorten = new ManilaPanelOnOffItem();
            chkIgnoreHttpPrefix = new ManilaPanelOnOffItem();

            chkEnabled.MainText = "Enabled";
            chkEnabled.SecondaryText = "Enables the url shortening.";
            chkEnabled.StatusChanged += new ManilaPanelOnOffItem.StatusChangedEventHandler(chkEnabled_StatusChanged);

            chkRunAtStartup.MainText = "Run at startup";
            chkRunAtStartup.SecondaryText = "Runs automatically after booting";
            chkRunAtStartup.StatusChanged += new ManilaPanelOnOffItem.StatusChangedEventHandler(chkRunAtStartup_StatusChanged);

            chkAskBeforeShorten.MainText = "Ask before shortening url";
            chkAskBeforeShorten.SecondaryText = "Confirm links before shortening";
            chkAskBeforeShorten.StatusChanged += new ManilaPanelOnOffItem.StatusChangedEventHandler(chkAskBeforeShorten_StatusChanged);

            chkIgnoreHttpPrefix.MainText = "Ignore \"http://\" prefix";
            chkIgnoreHttpPrefix.SecondaryText = "Ignores prefix when recognizing url";
            chkIgnoreHttpPrefix.StatusChanged += new ManilaPanelOnOffItem.StatusChangedEventHandler(chkIgnoreHttpPrefix_StatusChanged);

            lstManilaUserInterfaceItems.Items.Add(mpsHeaderGeneral);

            lstManilaUserInterfaceItems.Items.Add(chkEnabled);
            lstManilaUserInterfaceItems.Items.Add(chkRunAtStartup);
            lstManilaUserInterfaceItems.Items.Add(chkAskBeforeShorten);
            lstManilaUserInterfaceItems.Items.Add(chkIgnoreHttpPrefix);

            lstManilaUserInterfaceItems.Items.Add(mpsHeaderPlugins);
        }
        #endregion

        #region Functions - General

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Plugins must be loaded before LoadSettings, because SetPluginFromRegistry searches
            // _pluginButtons for the saved plugin.
            LoadPlugins();
            LoadSettings();
            ClipboardWatcher.Current.ClipboardContentChanged += Current_ClipboardContentChanged;
            ClipboardWatcher.Current.Enabled = true;
            // Read after LoadSettings, so the watcher starts with the restored switch state.
            ClipboardWatcher.Current.IgnoreHttpPrefix = chkIgnoreHttpPrefix.CurrentStatus == ManilaPanelOnOffItem.Status.On;
        }

        private void MinimizeForm()
        {
            // Passing true also blanks the form's Text; MainForm_Activated puts the title back.
            this.Minimize(true);
        }

        /// <summary>
        /// Tries to load the plugins from the application path.
        /// </summary>
        private void LoadPlugins()
        {
            string currentApplicationPath = ApplicationHelper.GetApplicationPath();
            _pluginHandler = new PluginHandler(currentApplicationPath);

            foreach (var pluginEntry in _pluginHandler.LoadedPlugins)
            {
                ManilaPanelButtonItem pbi = new ManilaPanelButtonItem();
                // All sizes are given for 96 dpi and scaled, e.g. at 192 dpi a height of 35
                // becomes 70.
                pbi.Height = GetCorrectedPixelForCurrentDpi(35);
                pbi.ButtonText = string.Format("Use {0} service", pluginEntry.Plugin.Name);
                // Leaves a 60-pixel (at 96 dpi) margin inside the list width.
                pbi.ButtonSize = new Size(lstManilaUserInterfaceItems.Width - GetCorrectedPixelForCurrentDpi(60), GetCorrectedPixelForCurrentDpi(25));
                // The click handler maps the clicked button back to its entry through
                // _pluginButtons.
                pbi.OnClick += o => { SelectPluginEntry(pbi); };

                lstManilaUserInterfaceItems.Items.Add(pbi);
                _pluginButtons.Add(new PluginUiMapping(pbi, pluginEntry));

                // Not saved here, because _localSettingsLoaded is still false; with several
                // default plugins the last one loaded stays selected, and a saved choice later
                // overrides it.
                if (pluginEntry.IsDefaultPlugin)
                    SelectPluginEntry(pluginEntry);
            }
        }

        /// <summary>
        /// Converts a pixel value meant for 96 dpi to the current dpi.
        /// </summary>
        /// <param name="pixel">The pixel for the default 96 dpi.</param>
        /// <returns>The corrected value.</returns>
        private int GetCorrectedPixelForCurrentDpi(int pixel)
        {
            // Dividing by 96d keeps the fraction before the multiply, and the cast truncates, e.g.
            // 25 at 131 dpi gives 34.11, so 34.
            return (int)(pixel / 96d * NativeMethods.GetDpi());
        }

        /// <summary>
        /// Loads the registry entries which holds the default settings.
        /// </summary>
        private void LoadSettings()
        {
            _localSettingsLoaded = false;
            // The startup switch reflects whether the shortcut file exists, not a registry value.
            SetItemState(chkRunAtStartup, StartupRegistrationHelper.IsStartupRegistered());
            // Values are stored as "0"/"1" strings and parsed as int; when missing, Enabled and
            // AskBeforeShorten default to on and IgnoreHttpPrefix to off.
            SetItemState(chkEnabled, RegistryHandler.GetSettingsEntry("Enabled", 1) == 1);
            SetItemState(chkAskBeforeShorten, RegistryHandler.GetSettingsEntry("AskBeforeShorten", 1) == 1);
            SetItemState(chkIgnoreHttpPrefix, RegistryHandler.GetSettingsEntry("IgnoreHttpPrefix", 0) == 1);
            // Runs after LoadPlugins, so a saved plugin overrides the default plugin selected
            // there.
            SetPluginFromRegistry();
            _localSettingsLoaded = true;
        }

        private void SetPluginFromRegistry()
        {
            var pluginValue = RegistryHandler.GetSettingsEntry<string>("Plugin", null);

            if (pluginValue != null)
            {
                // Matches by plugin Name. SingleOrDefault throws if two loaded plugins share the
                // saved name; if none matches, the current selection stays.
                var value = _pluginButtons.SingleOrDefault(pb => pb.PluginEntry.Plugin.Name == pluginValue);

                if (value != null)
                {
                    SelectPluginEntry(value.PluginEntry);
                }
            }
        }

        /// <summary>
        /// Gets called everytime, if the clipboard was changed but not by the app - containing a valid url.
        /// </summary>
        private void Current_ClipboardContentChanged(object sender, ClipboardChangedEventArgs e)
        {
            // Recorded even when shortening is off, so About always shows the latest text.
            _currentTextInClipboard = e.ClipboardContent;

            if (_selectedPluginEntry != null && chkEnabled.CurrentStatus == ManilaPanelOnOffItem.Status.On)
            {
                // Hidden while the message boxes are up; it is made visible again and minimized at
                // the end.
                Visible = false;
                // Yes by default, so without confirmation the URL is shortened directly.
                DialogResult result = DialogResult.Yes;

                if (chkAskBeforeShorten.CurrentStatus == ManilaPanelOnOffItem.Status.On)
                {
                    result = MessageBox.Show(string.Format("Shorten the url \"{0}\"?", e.ClipboardContent),
                                ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1);
                }

                if (result == DialogResult.Yes)
                {
                    string shortenedUrl = string.Empty;

                    try
                    {
                        shortenedUrl = _selectedPluginEntry.Plugin.ShortenUrl(e.ClipboardContent);
                        // The result replaces the clipboard content and becomes the remembered
                        // text.
                        Clipboard.SetDataObject(shortenedUrl);
                        _currentTextInClipboard = shortenedUrl;
                        MessageBox.Show(string.Format("Url shortened to \"{0}\" successfully!", shortenedUrl),
                                        ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                        MessageBoxDefaultButton.Button1);

                    }
                    catch (Exception ex)
                    {
                        // Any exception from the plugin or the clipboard ends up here; if
                        // ShortenUrl threw, the clipboard keeps the original URL.
                        MessageBox.Show(string.Format("Error while shortening url!{0}Exception \"{1}\" occured. ", Environment.NewLine, ex.Message),
                                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, 
                                        MessageBoxDefaultButton.Button1);
                    }
                }

                Visible = true;
                // Runs for every handled URL, including when the user answered No.
                MinimizeForm();
            }
        }
        #endregion

        #region Functions - Event Handler Settings

        private void chkEnabled_StatusChanged(object Sender, ManilaOnOffSwitch.Status status)
        {
            if (_localSettingsLoaded)
            {
                // Flips the stored value rather than writing the switch status: the current value
                // (default 1) is read and the opposite is written, e.g. "1" becomes "0".
                int enabledValue = RegistryHandler.GetSettingsEntry("Enabled", 1);
                if (enabledValue == 0)
                { RegistryHandler.CreateSettingsEntry("Enabled", "1"); }
                else
                { RegistryHandler.CreateSettingsEntry("Enabled", "0"); }
            }
        }

        private void chkRunAtStartup_StatusChanged(object Sender, ManilaOnOffSwitch.Status status)
        {
            if (_localSettingsLoaded)
            {
                // Toggles by file existence: an existing shortcut is deleted, otherwise one is
                // created.
                if (StartupRegistrationHelper.IsStartupRegistered())
                { StartupRegistrationHelper.UnregisterStartup(); }
                else
                { StartupRegistrationHelper.RegisterStartup(); }
            }
        }

        private void chkAskBeforeShorten_StatusChanged(object Sender, ManilaOnOffSwitch.Status status)
        {
            if (_localSettingsLoaded)
            {
                int askBeforeShortenValue = RegistryHandler.GetSettingsEntry("AskBeforeShorten", 1);
                if (askBeforeShortenValue == 0)
                { RegistryHandler.CreateSettingsEntry("AskBeforeShorten", "1"); }
                else
                { RegistryHandler.CreateSettingsEntry("AskBeforeShorten", "0"); }
            }
        }

        private void chkIgnoreHttpPrefix_StatusChanged(object Sender, ManilaOnOffSwitch.Status status)
        {
            if (_localSettingsLoaded)
            {
                int ignoreHttpPrefixValue = RegistryHandler.GetSettingsEntry("IgnoreHttpPrefix", 0);

                if (ignoreHttpPrefixValue == 0)
                { RegistryHandler.CreateSettingsEntry("IgnoreHttpPrefix", "1"); }
                else
                { RegistryHandler.CreateSettingsEntry("IgnoreHttpPrefix", "0"); }

                // Unlike the stored value, the watcher takes the new switch status directly.
                ClipboardWatcher.Current.IgnoreHttpPrefix = status == ManilaOnOffSwitch.Status.On;
            }
        }

        #endregion

        #region Functions - Helpers

        /// <summary>
        /// Sets the default value from the registry entry.
        /// </summary>
        /// <param name="manilaPanelOnOffItem">The item which should be set.</param>
        /// <param name="checkState">Value of the registry.</param>
        private void SetItemState(ManilaPanelOnOffItem manilaPanelOnOffItem, bool checkState)
        {
            if (checkState)
            {
                manilaPanelOnOffItem.CurrentStatus = ManilaPanelOnOffItem.Status.On;
            }
            else
            {
                manilaPanelOnOffItem.CurrentStatus = ManilaPanelOnOffItem.Status.Off;
            }
        }
        #endregion

        #region Functions - Plugin Handler UI

        /// <summary>
        /// Selects the given <see cref="PluginEntry"/> and shows its button in bold. 
        /// </summary>
        /// <param name="pluginEntry">The given plugin entry.</param>
        private void SelectPluginEntry(PluginEntry pluginEntry)
        {
            // All buttons are reset to regular first, so that only the selected one ends up bold;
            // each font is rebuilt from its name and size.
            foreach (var pb in _pluginButtons)
                pb.ManilaPanelButtonItem.Font = new Font(pb.ManilaPanelButtonItem.Font.Name, pb.ManilaPanelButtonItem.Font.Size, FontStyle.Regular);

            // Single throws if the entry has no button.
            var element = _pluginButtons.Single(pb => pb.PluginEntry == pluginEntry);
            element.ManilaPanelButtonItem.Font = new Font(element.ManilaPanelButtonItem.Font.Name, element.ManilaPanelButtonItem.Font.Size, FontStyle.Bold);
            _selectedPluginEntry = pluginEntry;

            // Saves the plugin Name only for user selections; selections made while loading are
            // not written.
            if (_localSettingsLoaded)
            {
                RegistryHandler.CreateSettingsEntry("Plugin", _selectedPluginEntry.Plugin.Name);
            }
        }

        private void SelectPluginEntry(ManilaPanelButtonItem manilaPanelButtonItem)
        {
            // Maps a clicked button to its entry; the button must be in _pluginButtons.
            var pluginUiMapping = _pluginButtons.Single(pb => pb.ManilaPanelButtonItem == manilaPanelButtonItem);
            SelectPluginEntry(pluginUiMapping.PluginEntry);
        }

        #endregion

        #region Functions - Event Handler Menu

        /// <summary>
        /// Closes the form.
        /// </summary>
        private void mnuClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Minimizes the form.
        /// </summary>
        private void mnuMinimize_Click(object sender, EventArgs e)
        {
            MinimizeForm();
        }

        /// <summary>
        /// Shows the form "About" which displays the last url from the clipboard.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            // Modal, so the main form waits until the dialog closes.
            new AboutForm() { CurrentTextInClipboard = _currentTextInClipboard }.ShowDialog();
        }

        #endregion

        #region OnLoad

        /// <summary>
        /// Checks if parameter "-hidden" has been given.
        /// If this parameter has been given, the application
        /// starts minimized in the taskmanager.
        /// </summary>
        private void MainForm_Paint(object sender, PaintEventArgs e)
        {
            // The flag limits this to the first paint, so later paints after restoring the form
            // don't minimize it again.
            if (_startHidden && !_startedHidden)
            {
                MinimizeForm();
                _startedHidden = true;
            }
        }

        #endregion

        #region Fixing "Control hidden without when minizing"
        /// <summary>
        /// Minimize(true) blanks Text, and activation restores the title.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            // Prevents the title from staying empty after minimizing.
            this.Text = ApplicationTitle;
        }
        #endregion
    }
}
