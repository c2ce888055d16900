using System.Collections.Generic;
using System.Linq;

namespace Quest.Toad.Diff {
    /// <summary>
    /// Line and character comparison based on Myers' O(ND) greedy shortest edit script.
    /// </summary>
    public class Diff {
        /// <summary>
        /// One run of change: deletedA elements from StartA in A are replaced by insertedB
        /// elements from StartB in B.
        /// </summary>
        public struct Item {
            public int StartA;
            public int StartB;
            public int deletedA;
            public int insertedB;
        }

        /// <summary>
        /// Compares two texts line by line. Lines are split on "\n"; a '\r' before it is dropped.
        /// </summary>
        public static Item[] DiffText(string textA, string textB, bool trimSpace, bool ignoreSpace, bool ignoreCase) {
            var codes = new Dictionary<string, int>();
            return DiffCodes(LineCodes(textA, codes, trimSpace, ignoreSpace, ignoreCase),
                LineCodes(textB, codes, trimSpace, ignoreSpace, ignoreCase));
        }

        /// <summary>
        /// Compares two strings character by character.
        /// </summary>
        public static Item[] DiffChars(string textA, string textB, bool ignoreCase) {
            return DiffCodes(CharCodes(textA, ignoreCase), CharCodes(textB, ignoreCase));
        }

        private static int[] LineCodes(string text, Dictionary<string, int> codes, bool trimSpace, bool ignoreSpace, bool ignoreCase) {
            string[] lines = (text ?? "").Split('\n');
            int[] result = new int[lines.Length];
            for (int i = 0; i < lines.Length; i++) {
                string line = lines[i].EndsWith("\r") ? lines[i].Substring(0, lines[i].Length - 1) : lines[i];
                if (ignoreSpace) {
                    line = new string(line.Where(c => !char.IsWhiteSpace(c)).ToArray());
                } else if (trimSpace) {
                    line = line.Trim();
                }
                if (ignoreCase) line = line.ToLowerInvariant();
                int code;
                if (!codes.TryGetValue(line, out code)) {
                    code = codes.Count;
                    codes.Add(line, code);
                }
                result[i] = code;
            }
            return result;
        }

        private static int[] CharCodes(string text, bool ignoreCase) {
            text = text ?? "";
            int[] result = new int[text.Length];
            for (int i = 0; i < text.Length; i++) {
                result[i] = ignoreCase ? char.ToLowerInvariant(text[i]) : text[i];
            }
            return result;
        }

        private static Item[] DiffCodes(int[] a, int[] b) {
            bool[] modA = new bool[a.Length], modB = new bool[b.Length];
            int pre = 0, suf = 0;
            while (pre < a.Length && pre < b.Length && a[pre] == b[pre]) pre++;
            while (suf < a.Length - pre && suf < b.Length - pre && a[a.Length - 1 - suf] == b[b.Length - 1 - suf]) suf++;
            int n = a.Length - pre - suf, m = b.Length - pre - suf;

            // trace[d][k + d] is the furthest x reached on diagonal k = x - y with d edits, or -1.
            var trace = new List<int[]>();
            for (int d = 0; ; d++) {
                int[] v = new int[2 * d + 1];
                bool done = false;
                for (int k = -d; k <= d; k += 2) {
                    bool down;
                    int x = d == 0 ? 0 : Advance(trace[d - 1], d, k, n, m, out down);
                    if (x >= 0) {
                        while (x < n && x - k < m && a[pre + x] == b[pre + x - k]) x++;
                        done |= x == n && x - k == m;
                    }
                    v[k + d] = x;
                }
                trace.Add(v);
                if (done) break;
            }

            // Walk back from (n, m), marking the element each edit step consumed.
            for (int d = trace.Count - 1, x = n, y = m; d > 0; d--) {
                bool down;
                int k = x - y;
                x = Advance(trace[d - 1], d, k, n, m, out down);
                if (down) {
                    k++;
                    y = x - k;
                    modB[pre + y] = true;
                } else {
                    x--;
                    k--;
                    y = x - k;
                    modA[pre + x] = true;
                }
            }

            var items = new List<Item>();
            int ia = 0, ib = 0;
            while (ia < a.Length || ib < b.Length) {
                if (ia < a.Length && ib < b.Length && !modA[ia] && !modB[ib]) {
                    ia++;
                    ib++;
                    continue;
                }
                Item item = new Item { StartA = ia, StartB = ib };
                while (ia < a.Length && modA[ia]) ia++;
                while (ib < b.Length && modB[ib]) ib++;
                item.deletedA = ia - item.StartA;
                item.insertedB = ib - item.StartB;
                if (item.deletedA == 0 && item.insertedB == 0) break;
                items.Add(item);
            }
            return items.ToArray();
        }

        /// <summary>
        /// Picks the step onto diagonal k from step d - 1 (down from k + 1 or right from k - 1),
        /// allowing only moves that stay on the n x m grid. Returns x after the step, or -1.
        /// </summary>
        private static int Advance(int[] prev, int d, int k, int n, int m, out bool down) {
            int fromDown = -1, fromRight = -1;
            if (k + 1 <= d - 1 && prev[k + d] >= 0 && prev[k + d] - (k + 1) < m) fromDown = prev[k + d];
            if (k - 1 >= 1 - d && prev[k + d - 2] >= 0 && prev[k + d - 2] < n) fromRight = prev[k + d - 2] + 1;
            down = fromDown >= fromRight;
            return down ? fromDown : fromRight;
        }
    }
}
