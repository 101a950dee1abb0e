using System;
using System.Windows.Forms;

namespace InteractiveSieve
{
    static class Program
    {
        /// <summary>
        /// Runs the main window; the first argument, if any, names the file to open.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            frmMain form = new frmMain();
            if (args.Length > 0) form.OpenFile(args[0]);
            Application.Run(form);
        }
    }
}
