using System.ComponentModel;
using System.Windows.Forms;

namespace Quest.Toad.Controls {
    /// <summary>
    /// Shows a control's title as its tool tip on hover, also while its form is not active; a null
    /// or empty title shows none.
    /// </summary>
    public class ToadToolTipController : ToolTip {
        public ToadToolTipController(IContainer container) : base(container) {
            ShowAlways = true;
        }

        public void SetTitle(Control control, string title) {
            SetToolTip(control, title);
        }

        /// <summary>
        /// A super tip shows as the control's tool tip text; null leaves the tip as it is.
        /// </summary>
        public void SetSuperTip(Control control, object superTip) {
            if (superTip != null) {
                SetToolTip(control, superTip.ToString());
            }
        }
    }
}
