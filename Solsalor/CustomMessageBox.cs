/*
 * Builds the restart question in code: a label over a row of buttons inside an auto-sizing table,
 * kept on top and centred. The buttons' DialogResult values end a ShowDialog call with OK or
 * Cancel, and Enter and Escape press Yes and No.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Solsalor
{
    /// <summary>
    /// Asks whether Outlook may be restarted: Yes gives DialogResult.OK, No gives Cancel.
    /// </summary>
    public class CustomMessageBox : Form
    {
        public CustomMessageBox()
        {
            TopMost = true;
            Text = Properties.Resources.Restart_Outlook_Signature_Titel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var yes = new Button { Text = "Yes", DialogResult = DialogResult.OK };
            var no = new Button { Text = "No", DialogResult = DialogResult.Cancel };
            // With RightToLeft flow and No added first, No sits at the right edge and Yes to its
            // left.
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { no, yes });

            var layout = new TableLayoutPanel { AutoSize = true, Padding = new Padding(12) };
            // A width capped at 400 with height 0 makes the auto-sized label wrap its text and
            // grow downward.
            layout.Controls.Add(new Label
            {
                Text = string.Format(Properties.Resources.Restart_Outlook_Signature, Properties.Resources.Login_MessageBox_Title),
                AutoSize = true,
                MaximumSize = new Size(400, 0),
                Margin = new Padding(0, 0, 0, 12),
            }, 0, 0);
            layout.Controls.Add(buttons, 0, 1);
            Controls.Add(layout);

            AcceptButton = yes;
            CancelButton = no;
        }
    }
}
