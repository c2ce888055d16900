// Stand-in for the commercial DevExpress WinForms library (panels and combo box editors), which no
// package registry serves. It holds only the members that DiffControl calls, written from those
// calls, and does their work on plain WinForms panels, text boxes, buttons and a drop-down menu.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.LookAndFeel {
    public enum LookAndFeelStyle {
        Default,
        Flat
    }

    public class PanelLookAndFeel {
        public PanelLookAndFeel() {
            UseDefaultLookAndFeel = true;
        }

        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls {
    public enum BorderStyles {
        Default,
        NoBorder
    }

    public enum ButtonPredefines {
        Ellipsis,
        Combo
    }

    public class EditorButton {
        public EditorButton() : this(ButtonPredefines.Ellipsis) {
        }

        public EditorButton(ButtonPredefines kind) {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs {
        public ButtonPressedEventArgs(EditorButton button) {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class ClosedEventArgs : EventArgs {
        public ClosedEventArgs(PopupCloseMode closeMode) {
            CloseMode = closeMode;
        }

        public PopupCloseMode CloseMode { get; private set; }
    }
}

namespace DevExpress.XtraEditors {
    /// <summary>
    /// Normal when the user picked an item from the drop-down, Cancel when it was dismissed.
    /// </summary>
    public enum PopupCloseMode {
        Normal,
        Cancel
    }

    public class AppearanceOptions {
        public bool UseBackColor { get; set; }
    }

    public class AppearanceObject {
        public AppearanceObject() {
            Options = new AppearanceOptions();
        }

        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; private set; }
    }

    /// <summary>
    /// A panel with a sunken border by default, a flat one for the flat look and none for
    /// NoBorder. The appearance's back colour is taken at EndInit; BackColor can change it later.
    /// </summary>
    public class PanelControl : Panel, ISupportInitialize {
        private BorderStyles borderStyle;

        public PanelControl() {
            Appearance = new AppearanceObject();
            LookAndFeel = new PanelLookAndFeel();
            ApplyBorder();
        }

        public AppearanceObject Appearance { get; private set; }
        public PanelLookAndFeel LookAndFeel { get; private set; }

        public new BorderStyles BorderStyle {
            get { return borderStyle; }
            set { borderStyle = value; ApplyBorder(); }
        }

        public void BeginInit() {
        }

        public void EndInit() {
            if (Appearance.Options.UseBackColor) {
                BackColor = Appearance.BackColor;
            }
            ApplyBorder();
        }

        private void ApplyBorder() {
            if (borderStyle == BorderStyles.NoBorder) {
                base.BorderStyle = System.Windows.Forms.BorderStyle.None;
            } else if (!LookAndFeel.UseDefaultLookAndFeel && LookAndFeel.Style == LookAndFeelStyle.Flat) {
                base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            } else {
                base.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }
    }

    public class ComboBoxEditProperties : ISupportInitialize {
        private readonly ComboBoxEdit owner;

        internal ComboBoxEditProperties(ComboBoxEdit owner) {
            this.owner = owner;
            Buttons = new List<EditorButton>();
            Items = new List<object>();
        }

        public event ButtonPressedEventHandler ButtonClick;

        public List<EditorButton> Buttons { get; private set; }
        public List<object> Items { get; private set; }

        public void BeginInit() {
        }

        public void EndInit() {
            owner.CreateButtons();
        }

        internal void OnButtonClick(EditorButton button) {
            if (ButtonClick != null) {
                ButtonClick(owner, new ButtonPressedEventArgs(button));
            }
        }
    }

    /// <summary>
    /// An editable text box with a button for each of Properties.Buttons. Every button raises
    /// Properties.ButtonClick; a Combo button also drops down Properties.Items, and picking one sets
    /// SelectedItem and Text and raises Closed with Normal, while dismissing it raises Cancel.
    /// </summary>
    public class ComboBoxEdit : Control {
        private readonly TextBox textBox = new TextBox();
        private readonly ContextMenuStrip dropDown = new ContextMenuStrip();

        public event ClosedEventHandler Closed;

        public ComboBoxEdit() {
            Properties = new ComboBoxEditProperties(this);
            textBox.Dock = DockStyle.Fill;
            Controls.Add(textBox);
            ContextMenuStrip = dropDown;
            dropDown.Opening += delegate { FillDropDown(); };
            dropDown.Closed += dropDown_Closed;
        }

        public ComboBoxEditProperties Properties { get; private set; }
        public object SelectedItem { get; set; }

        public override string Text {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        internal void CreateButtons() {
            foreach (EditorButton editorButton in Properties.Buttons) {
                EditorButton pressed = editorButton;
                Button button = new Button();
                button.Text = pressed.Kind == ButtonPredefines.Combo ? "\u25BC" : "...";
                button.Dock = DockStyle.Right;
                button.Width = 22;
                button.Click += delegate {
                    Properties.OnButtonClick(pressed);
                    if (pressed.Kind == ButtonPredefines.Combo) {
                        dropDown.Show(this, 0, Height);
                    }
                };
                Controls.Add(button);
            }
        }

        private void FillDropDown() {
            dropDown.Items.Clear();
            foreach (object item in Properties.Items) {
                object picked = item;
                dropDown.Items.Add(item.ToString(), null, delegate {
                    SelectedItem = picked;
                    Text = picked.ToString();
                    OnClosed(PopupCloseMode.Normal);
                });
            }
        }

        private void dropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e) {
            if (e.CloseReason != ToolStripDropDownCloseReason.ItemClicked) {
                OnClosed(PopupCloseMode.Cancel);
            }
        }

        private void OnClosed(PopupCloseMode closeMode) {
            if (Closed != null) {
                Closed(this, new ClosedEventArgs(closeMode));
            }
        }
    }
}
