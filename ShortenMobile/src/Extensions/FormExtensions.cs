using ShortenMobile.Helper;
using System.Linq;
using System.Windows.Forms;

namespace ShortenMobile.Extensions
{
    /// <summary>
    /// Contains useful extended methods for the <see cref="Form"/> type.
    /// </summary>
    static class FormExtensions
    {
        /// <summary>
        /// Minimizes the given form.
        /// </summary>
        /// <param name="form">The form to minimize.</param>
        public static void Minimize(this Form form)
        {
            // Reading Handle creates the window handle if it does not exist yet.
            NativeMethods.SendMinimizeMessage(form.Handle);
        }

        /// <summary>
        /// Minimizes the form and, if asked, hides it from taskmanager.
        /// </summary>
        /// <param name="form">The form to minimize.</param>
        public static void Minimize(this Form form, bool hideFromTaskmanager)
        {
            Minimize(form);
            // The empty title keeps the form out of the task manager list. MainForm puts the title
            // back when the form is activated.
            if (hideFromTaskmanager)
            {
                form.Text = string.Empty;
            }
        }
    }
}
