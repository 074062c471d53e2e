using System;

namespace ShortenMobile.Handler
{
    /// <summary>
    /// EventArgs which holds the current clipboard content.
    /// </summary>
    class ClipboardChangedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// <see cref="ClipboardContent"/>
        /// </summary>
        public string ClipboardContent
        { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="ClipboardChangedEventArgs"/>.
        /// </summary>
        /// <param name="clipboardContent">Current clipoard content.</param>
        public ClipboardChangedEventArgs(string clipboardContent)
        {
            // The content is fixed at construction. MainForm passes it unchanged to the selected
            // plugin and quotes it in the confirmation prompt.
            ClipboardContent = clipboardContent;
        }

        #endregion
    }
}
