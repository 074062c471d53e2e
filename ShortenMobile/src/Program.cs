using System;
using System.Windows.Forms;

namespace ShortenMobile
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main(string[] args)
        {
            // The arguments go to MainForm, which only acts on a single "-hidden" argument.
            Application.Run(new MainForm(args));
        }
    }
}
