using System;
using System.Windows.Forms;

namespace passe
{
    internal class crashHandler
    {
        // this is a trigger to start crash handling
        public static string ExceptionCrash(string message)
        {
            throw new Exception(message);
        }

        // this is a trigger to create a form for the crash
        public static void EmplementCrash(string error, string errorcode)
        {
            // Every open form is hidden so only the crash dialog stays visible.
            foreach (Form openForm in Application.OpenForms)
            {
                openForm.Hide();
            }
            crashForm createCrashForm = new crashForm();
            createCrashForm.crashInfoLabel.Text = errorcode;
            createCrashForm.errorReasonLabel.Text = "Error Code Received: " + error;
            DialogResult result = createCrashForm.ShowDialog();

            // Only OK exits the program; any other result shows again the forms that were
            // hidden.
            if (result == DialogResult.OK)
            {
                Application.Exit();
            }
            else
            {
                foreach (Form openForm in Application.OpenForms)
                {
                    if (openForm != createCrashForm) openForm.Show();
                }
            }
        }
    }
}
