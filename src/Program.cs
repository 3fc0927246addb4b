using KommDM_App.Dialoge;
using System;
using System.Windows.Forms;

namespace KommDM_App
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Starts on the sorter form with empty credentials and no repository list; signing in
            // happens later.
            Application.Run(new SorterForm("","","","",null));
        }
    }
}
