using System;
using System.IO;
using System.Windows.Forms;

namespace passe
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // an exception thrown on the UI thread opens the crash dialog
            Application.ThreadException += (s, e) => crashHandler.EmplementCrash(e.Exception.Message, "0x" + e.Exception.HResult.ToString("X8"));
            // the accounts file keeps the same path from build to build
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "passe");
            Directory.CreateDirectory(folder);
            Application.Run(new mainForm(Path.Combine(folder, "accounts.xml")));
        }
    }
}
