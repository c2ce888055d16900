using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quest.Toad.Diff {
    /// <summary>
    /// Lets the user choose the colour and font style of one kind of difference. The choices are
    /// read from the properties after ShowDialog returns DialogResult.OK.
    /// </summary>
    public sealed class DiffStyleDialog : Form {
        private readonly Color defaultColor;
        private Panel pnlColor;
        private Button btnColor;
        private Button btnDefault;
        private CheckBox chkBold;
        private CheckBox chkItalic;
        private CheckBox chkStrikeout;
        private CheckBox chkUnderline;
        private Button btnOK;
        private Button btnCancel;

        public DiffStyleDialog(string caption, Color color, Color defaultColor, bool bold, bool italic, bool strikeout, bool underline) {
            InitializeComponent();
            this.defaultColor = defaultColor;
            Text = caption;
            pnlColor.BackColor = color;
            chkBold.Checked = bold;
            chkItalic.Checked = italic;
            chkStrikeout.Checked = strikeout;
            chkUnderline.Checked = underline;
        }

        public Color Color {
            get { return pnlColor.BackColor; }
        }

        public bool Bold {
            get { return chkBold.Checked; }
        }

        public bool Italic {
            get { return chkItalic.Checked; }
        }

        public bool Strikeout {
            get { return chkStrikeout.Checked; }
        }

        public bool Underline {
            get { return chkUnderline.Checked; }
        }

        private void InitializeComponent() {
            pnlColor = new Panel();
            btnColor = new Button();
            btnDefault = new Button();
            chkBold = new CheckBox();
            chkItalic = new CheckBox();
            chkStrikeout = new CheckBox();
            chkUnderline = new CheckBox();
            btnOK = new Button();
            btnCancel = new Button();
            pnlColor.BorderStyle = BorderStyle.FixedSingle;
            pnlColor.SetBounds(12, 12, 60, 23);
            pnlColor.Name = "pnlColor";
            btnColor.SetBounds(80, 12, 80, 23);
            btnColor.Name = "btnColor";
            btnColor.Text = "Colour...";
            btnColor.Click += new EventHandler(btnColor_Click);
            btnDefault.SetBounds(168, 12, 80, 23);
            btnDefault.Name = "btnDefault";
            btnDefault.Text = "Default";
            btnDefault.Click += new EventHandler(btnDefault_Click);
            chkBold.SetBounds(12, 48, 110, 20);
            chkBold.Name = "chkBold";
            chkBold.Text = "Bold";
            chkItalic.SetBounds(12, 72, 110, 20);
            chkItalic.Name = "chkItalic";
            chkItalic.Text = "Italic";
            chkStrikeout.SetBounds(130, 48, 110, 20);
            chkStrikeout.Name = "chkStrikeout";
            chkStrikeout.Text = "Strikeout";
            chkUnderline.SetBounds(130, 72, 110, 20);
            chkUnderline.Name = "chkUnderline";
            chkUnderline.Text = "Underline";
            btnOK.SetBounds(87, 108, 75, 23);
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.SetBounds(173, 108, 75, 23);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(260, 143);
            Controls.AddRange(new Control[] { pnlColor, btnColor, btnDefault, chkBold, chkItalic, chkStrikeout, chkUnderline, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DiffStyleDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void btnColor_Click(object sender, EventArgs e) {
            using (ColorDialog dialog = new ColorDialog()) {
                dialog.Color = pnlColor.BackColor;
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    pnlColor.BackColor = dialog.Color;
                }
            }
        }

        private void btnDefault_Click(object sender, EventArgs e) {
            pnlColor.BackColor = defaultColor;
        }
    }
}
