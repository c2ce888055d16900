using System.Collections.Generic;
using System.Windows.Forms;

namespace Quest.Toad.Controls {
    /// <summary>
    /// Remembers a help file and topic per control. F1 on a control opens the topic of the nearest
    /// control, itself or a parent, whose topic is not empty.
    /// </summary>
    public class HelpTopicProvider {
        private readonly Dictionary<Control, string> helpFiles = new Dictionary<Control, string>();
        private readonly Dictionary<Control, string> helpTopics = new Dictionary<Control, string>();

        public void SetHelpFile(Control control, string helpFile) {
            helpFiles[control] = helpFile;
        }

        public void SetHelpTopic(Control control, string topic) {
            if (!helpTopics.ContainsKey(control)) {
                control.HelpRequested += control_HelpRequested;
            }
            helpTopics[control] = topic;
        }

        private void control_HelpRequested(object sender, HelpEventArgs hevent) {
            string topic;
            string helpFile;
            for (Control control = (Control)sender; control != null && !hevent.Handled; control = control.Parent) {
                if (helpTopics.TryGetValue(control, out topic) && !string.IsNullOrEmpty(topic)) {
                    helpFiles.TryGetValue(control, out helpFile);
                    Help.ShowHelp(control, helpFile, HelpNavigator.Topic, topic);
                    hevent.Handled = true;
                }
            }
        }
    }
}
