using System;
using System.Windows.Forms;

namespace ShortenMobile.Handler
{
    /// <summary>
    /// Watches the clipboard and raises <see cref="ClipboardContentChanged"/> when someone else
    /// puts a web address into it.
    /// </summary>
    class ClipboardWatcher
    {
        #region Members

        private const string _httpPrefix = "http://";
        private static readonly ClipboardWatcher _current = new ClipboardWatcher();
        /// <summary>
        /// Ticks on the thread that enables it, so the handlers can show message boxes.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 500 };
        private string _lastText;
        private bool _raising;

        #endregion

        #region Constructor

        private ClipboardWatcher()
        {
            _timer.Tick += Timer_Tick;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The one instance.
        /// </summary>
        public static ClipboardWatcher Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Raised with the web address that was copied, in its http:// form.
        /// </summary>
        public event EventHandler<ClipboardChangedEventArgs> ClipboardContentChanged;

        /// <summary>
        /// True starts watching on the calling thread; what the clipboard holds then is not
        /// reported. False stops.
        /// </summary>
        public bool Enabled
        {
            get { return _timer.Enabled; }
            set
            {
                if (value && !_timer.Enabled)
                    _lastText = Clipboard.GetText();
                _timer.Enabled = value;
            }
        }

        /// <summary>
        /// Counts text without the "http://" prefix as a web address when it is one with it.
        /// </summary>
        public bool IgnoreHttpPrefix { get; set; }

        #endregion

        #region Functions

        private void Timer_Tick(object sender, EventArgs e)
        {
            // The handler's message boxes keep the ticks coming; no event is raised meanwhile.
            if (_raising)
                return;

            string text = Clipboard.GetText();
            if (text == _lastText)
                return;

            _lastText = text;
            string address = ToWebAddress(text);
            if (address != null && ClipboardContentChanged != null)
            {
                _raising = true;
                try
                {
                    ClipboardContentChanged(this, new ClipboardChangedEventArgs(address));
                }
                finally
                {
                    // What the handler put into the clipboard is its own change, not a new one.
                    _lastText = Clipboard.GetText();
                    _raising = false;
                }
            }
        }

        /// <summary>
        /// Returns the text as an absolute http or https address, or null when it is none.
        /// </summary>
        private string ToWebAddress(string text)
        {
            string address = text.Trim();
            bool prefixed = address.StartsWith(_httpPrefix, StringComparison.OrdinalIgnoreCase)
                || address.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
            if (!prefixed)
            {
                if (!IgnoreHttpPrefix)
                    return null;
                address = _httpPrefix + address;
            }

            // Without its own prefix, text counts only when its host has a dot, as in a domain.
            Uri uri;
            return Uri.TryCreate(address, UriKind.Absolute, out uri) && (prefixed || uri.Host.Contains("."))
                ? address : null;
        }

        #endregion
    }
}
