using System;
using System.Windows.Forms;

namespace NGN_3A_Control.NET {
    static class Program {
        /// <summary>
        /// The main entry point for the application: one instrument, one main window.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(new Neph()));
        }
    }
}
