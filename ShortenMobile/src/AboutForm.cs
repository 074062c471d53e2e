using System.Windows.Forms;

namespace ShortenMobile
{
    /// <summary>
    /// Shows the application's name and the last text in the clipboard.
    /// </summary>
    public partial class AboutForm : Form
    {
        #region Constructor

        public AboutForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The last text in the clipboard, as MainForm recorded it.
        /// </summary>
        public string CurrentTextInClipboard
        {
            get { return txtCurrentTextInClipboard.Text; }
            set { txtCurrentTextInClipboard.Text = value; }
        }

        #endregion
    }
}
