using System.Collections.Generic;
using ActiproSoftware.SyntaxEditor;

namespace Quest.Toad.Editor {
    /// <summary>
    /// The editor languages of the program, one per key, made on first use and shared afterwards.
    /// </summary>
    public static class EditorLanguages {
        private static readonly Dictionary<string, SyntaxLanguage> languages = new Dictionary<string, SyntaxLanguage>();

        public static SyntaxLanguage LanguageForKey(string key) {
            SyntaxLanguage language;
            if (!languages.TryGetValue(key, out language)) {
                language = new SyntaxLanguage();
                languages.Add(key, language);
            }
            return language;
        }
    }
}
