using System;
using System.Windows.Forms;
using MiviVia.Lang;
using MiviVia.UI;
using TcpserverExDll;

namespace MiviVia
{
    static class Program
    {
        /// <summary>
        /// Opens the arm connection, then runs the main window in the default language.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            TcpserverEx.net_port_initial();
            MainForm form = new MainForm();
            MultiLanguage.LoadLanguage(form, MultiLanguage.GetDefaultLanguage());
            Application.Run(form);
        }
    }
}
