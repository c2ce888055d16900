using System.ComponentModel;
using System.Windows.Forms;

namespace Quest.Toad.Controls {
    /// <summary>
    /// The base of the program's user controls. It gives each control a help topic provider and a
    /// tool tip controller, which the designer code of the derived controls uses.
    /// </summary>
    public class BaseUserControl : UserControl {
        private readonly IContainer baseComponents = new Container();
        protected HelpTopicProvider helpTopicProvider;
        protected ToadToolTipController toolTip;

        public BaseUserControl() {
            helpTopicProvider = new HelpTopicProvider();
            toolTip = new ToadToolTipController(baseComponents);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                baseComponents.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
