using ShortenMobile.Handler;

namespace ShortenMobile.Model
{
    /// <summary>
    /// A view model which handles the <see cref="PluginEntry"/> item in the UI.
    /// </summary>
    class PluginEntryComboBoxItem
    {
        #region Properties

        /// <summary>
        /// <see cref="Name"/>
        /// </summary>
        public string Name
        { get; private set; }

        /// <summary>
        /// <see cref="Item"/>
        /// </summary>
        public PluginEntry Item
        { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="PluginEntryComboBoxItem"/>
        /// </summary>
        /// <param name="name">The name which will be shown as the combo box's text.</param>
        /// <param name="item">The holding <see cref="PluginEntry"/>Item.</param>
        public PluginEntryComboBoxItem(string name, PluginEntry item)
        {
            Name = name;
            Item = item;
        }

        #endregion

        #region Functions

        /// <summary>
        /// The combo box shows an item through ToString, so Name decides the visible text. It is
        /// set separately from the entry and can differ from the plugin's own name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
