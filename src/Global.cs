using System;

namespace Quest.Toad.Util {
    /// <summary>
    /// The program's settings.
    /// </summary>
    public static class Global {
        public static readonly GlobalSettings Settings = new GlobalSettings();
    }

    public class GlobalSettings {
        public GlobalSettings() {
            FileOpenDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>
        /// The folder the open-file dialog starts in.
        /// </summary>
        public string FileOpenDirectory { get; set; }
    }

    public static class FileAssociations {
        public static string DialogFilter = "Text files (*.txt)|*.txt|SQL files (*.sql)|*.sql|All files (*.*)|*.*";
    }
}
