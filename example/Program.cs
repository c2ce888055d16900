using System;
using System.Windows.Forms;
using Quest.Toad.Exceptions;

namespace Quest.Toad.Diff.Example {
    /// <summary>
    /// An example host: a form holding one DiffControl, comparing the two files named on the
    /// command line.
    /// </summary>
    internal static class Program {
        [STAThread]
        private static void Main(string[] args) {
            Application.EnableVisualStyles();
            // A file picked in the control that can't be read reaches the user as a message too.
            Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e) {
                ShowMessage(e.Exception.Message);
            };
            Form form = new Form();
            form.Text = "Diff";
            form.Size = new System.Drawing.Size(900, 600);
            DiffControl diffControl = new DiffControl();
            diffControl.Dock = DockStyle.Fill;
            form.Controls.Add(diffControl);
            if (args.Length == 2) {
                try {
                    diffControl.CompareFiles(args[0], args[1]);
                } catch (InformationException ex) {
                    ShowMessage(ex.Message);
                }
            }
            Application.Run(form);
        }

        private static void ShowMessage(string message) {
            MessageBox.Show(message, "Diff", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
