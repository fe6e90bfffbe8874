/*
 * Builds a crash dialog with two auto-sized labels and an OK button stacked top to bottom. The
 * labels are public so that a caller sets their text before showing the dialog.
 */
using System.Windows.Forms;

namespace passe
{
    internal class crashForm : Form
    {
        public Label crashInfoLabel = new Label { AutoSize = true };
        public Label errorReasonLabel = new Label { AutoSize = true };

        public crashForm()
        {
            Text = "Crash";
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[] { crashInfoLabel, errorReasonLabel, okButton });
            Controls.Add(panel);
            // Enter presses OK, and because that button carries DialogResult.OK, it ends a modal
            // ShowDialog with that result.
            AcceptButton = okButton;
        }
    }
}
