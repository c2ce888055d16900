using System.Collections.Generic;

namespace Quest.Toad.Diff {
    /// <summary>
    /// The settings shared by every DiffControl.
    /// </summary>
    public class DiffSettings {
        public static readonly DiffSettings Instance = new DiffSettings();

        private DiffSettings() {
            RecentFiles = new RecentFileList();
        }

        public RecentFileList RecentFiles { get; private set; }
    }

    /// <summary>
    /// File names, newest first, each kept once.
    /// </summary>
    public class RecentFileList {
        private readonly List<string> fileNames = new List<string>();

        public void Add(string fileName) {
            fileNames.Remove(fileName);
            fileNames.Insert(0, fileName);
        }

        public string[] ToArray() {
            return fileNames.ToArray();
        }
    }
}
