/*
 * Shows two texts side by side in read-only syntax editors and marks the line and character
 * differences between them. Text comes from files, from the recent-file combo boxes or from
 * strings. RefreshDiffs runs Diff.DiffText on both editor texts and clamps the returned items.
 * loadDiffs then tags each affected DocumentLine with a DiffData, holding an index into diffs and
 * a bit mask, and colours that line. Those tags drive the margin painting, synchronized vertical
 * scrolling around a shared centre line, next and previous navigation, and the connector lines
 * drawn on the centre panel, which also works as a draggable splitter whose position is kept as a
 * fraction of the control width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quest.Toad.Editor;
using ActiproSoftware.ComponentModel;
using ActiproSoftware.SyntaxEditor;
using Quest.Toad.Controls;
using System.IO;
using Quest.Toad.Util;
using Quest.Toad.Exceptions;
using System.Drawing;

namespace Quest.Toad.Diff {
    public sealed partial class DiffControl : BaseUserControl {
        /// <summary>
        /// Kind of a diff item as worked out by GetDiffType; used only to decide how many lines
        /// DiffLineCountA and DiffLineCountB give a diff's rectangle.
        /// </summary>
        private enum DiffType {
            Deletion = 0,
            Insertion = 1,
            Modification = 2
        }

        /// <summary>
        /// Selects which side a load, select or scroll step acts on: Left means edFileA and
        /// cbFileA, Right means edFileB and cbFileB.
        /// </summary>
        private enum MasterSide {
            Left = 0,
            Right = 1
        }


        /// <summary>
        /// Factory colours, passed to DiffStyleDialog as the values it can reset to; the current
        /// colour fields below start from them.
        /// </summary>
        private static Color DefaultBorderColor = Color.Black;
        private static Color DefaultDelColor = Color.LightSalmon;
        private static Color DefaultInsColor = Color.PaleGreen;
        private static Color DefaultModColor = Color.PaleTurquoise;
        private static Color DefaultCharDiffColor = Color.Yellow;

        /// <summary>
        /// Current colours, changed by the legend dialogs; they are static, so every DiffControl in
        /// the process reads and writes the same values.
        /// </summary>
        private static Color BorderColor = DefaultBorderColor;
        private static Color DelColor = DefaultDelColor;
        private static Color InsColor = DefaultInsColor;
        private static Color ModColor = DefaultModColor;
        private static Color CharDiffColor = DefaultCharDiffColor;
        /// <summary>
        /// Top-left of the splitter image on the centre panel; pnlCenter_Paint draws the image here
        /// and rectSplitterImage uses it as the drag hit area.
        /// </summary>
        private static Point ptSplitterImage = new Point(16, 6);

        /// <summary>
        /// Bit flags stored in DiffData.DiffMask. One of the first three gives the diff type.
        /// dmIsBlock marks a line inside the changed block, while a tagged line without it is the
        /// one-line anchor on the other side of an insertion or deletion. Start and end flag the
        /// first and last block lines, so a three-line insertion gives masks 0x19, 0x09 and 0x29,
        /// and a one-line block gives 0x39.
        /// </summary>
        private const int dmInsert = 0x0001;
        private const int dmDelete = 0x0002;
        private const int dmModify = 0x0004;
        private const int dmIsBlock = 0x0008;
        private const int dmBlockStart = 0x0010;
        private const int dmBlockEnd = 0x0020;

        /// <summary>
        /// Stored in DocumentLine.Tag for each line touched by a diff; DiffIndex is the item's
        /// position in diffs. GetDiffDataAtCenterLine uses a mask of 0 to mean no diff, which is
        /// safe to test because every tag written by loadDiffs carries a type bit.
        /// </summary>
        private struct DiffData {
            public int DiffIndex;
            public int DiffMask;
            public DiffData(int diffIndex, int diffMask) {
                DiffIndex = diffIndex;
                DiffMask = diffMask;
            }
        }

        /// <summary>
        /// Static highlighting styles used for the span indicators; they are rebuilt in each
        /// constructor and changed in place by resetHighlightingStyle.
        /// </summary>
        private static HighlightingStyle InsertStyle;
        private static HighlightingStyle DeleteStyle;
        private static HighlightingStyle ModifyStyle;
        private static HighlightingStyle CharDiffStyle;

        /// <summary>
        /// Result of the last diff run, with start lines clamped to the documents; null until both
        /// sides have had text, which NextDiff and PrevDiff check before using it.
        /// </summary>
        private Diff.Item[] diffs;
        /// <summary>
        /// Share of the control width given to pnlLeft; replaced by resizePanelsSame on Load and by
        /// resetPanelPercent after a splitter drag, then reapplied on every resize.
        /// </summary>
        private double leftPercent = 0.44;
        private bool trimSpaces;
        private bool ignoreSpaces;
        private bool ignoreCase;
        /// <summary>
        /// centerY is the pixel offset of the centre marker below the header; centerLine is the
        /// line offset from an editor's top visible line that syncing and navigation treat as the
        /// centre. Both are set by resetCenterY.
        /// </summary>
        private int centerY;
        private int centerLine;
        /// <summary>
        /// Set while one editor is being moved to follow the other, so the follower's own scroll
        /// events do not start a second sync back.
        /// </summary>
        private bool synchScrolling;
        /// <summary>
        /// Top visible display line each editor had at its last vertical scroll event, used to work
        /// out how many rows were just scrolled.
        /// </summary>
        private int fileAOldIndex;
        private int fileBOldIndex;
        /// <summary>
        /// Splitter drag state: xStartPos is the mouse X at MouseDown and xPos the latest X;
        /// splitTimer applies the difference between them.
        /// </summary>
        private bool splitting;
        private int xStartPos;
        private int xPos;
        /// <summary>
        /// Hit area for starting a splitter drag, 16 by 16 pixels at ptSplitterImage, matching
        /// where the splitter image is drawn.
        /// </summary>
        private Rectangle rectSplitterImage = new Rectangle(ptSplitterImage, new Size(16, 16));
        /// <summary>
        /// Diff indexes already joined by a connector during the current paint of pnlCenter, so a
        /// diff visible in both editors is drawn once.
        /// </summary>
        private List<int> visibleDiffs = new List<int>();

        public DiffControl() {
            InitializeComponent();

            // Both editors are viewers whose text is only set from code. Each document gets a
            // character layer and a line layer, which loadDiffs and PerformCharDiffs look up by
            // these keys.
            edFileA.Document.ReadOnly = true;
            edFileA.Document.SpanIndicatorLayers.Add(new SpanIndicatorLayer("CharDiffLayer", 1));
            edFileA.Document.SpanIndicatorLayers.Add(new SpanIndicatorLayer("LineDiffLayer", 0));

            edFileB.Document.ReadOnly = true;
            edFileB.Document.SpanIndicatorLayers.Add(new SpanIndicatorLayer("CharDiffLayer", 1));
            edFileB.Document.SpanIndicatorLayers.Add(new SpanIndicatorLayer("LineDiffLayer", 0));

            // The styles are static and rebuilt here from the current colour fields, replacing the
            // objects that any earlier instance created.
            InsertStyle = new HighlightingStyle("InsertStyle", "InsertStyle", Color.Black, InsColor);
            DeleteStyle = new HighlightingStyle("DeleteStyle", "DeleteStyle", Color.Black, DelColor);
            ModifyStyle = new HighlightingStyle("ModifyStyle", "ModifyStyle", Color.Black, ModColor);
            CharDiffStyle = new HighlightingStyle("CharDiffStyle", "CharDiffStyle", Color.Black, CharDiffColor);

            // Fills both combo boxes from the shared recent-file list.
            RefreshFileComboBoxes();
            helpTopicProvider.SetHelpTopic(this, "Diff_Viewer\\Compare_Differences_in_Files.htm");
        }

        /// <summary>
        /// Each name is shown and recorded before its file is read, so a name that fails to load
        /// still appears in the recent list; loadFile then throws InformationException and
        /// RefreshDiffs is not reached.
        /// </summary>
        public void CompareFiles(string fileNameA, string fileNameB) {
            selectFile(MasterSide.Left, fileNameA);
            loadFile(MasterSide.Left, fileNameA);
            selectFile(MasterSide.Right, fileNameB);
            loadFile(MasterSide.Right, fileNameB);
            RefreshDiffs();
        }

        /// <summary>
        /// Empty descriptions clear both combo boxes of any earlier file name; strings are never
        /// added to the recent list.
        /// </summary>
        public void CompareStrings(string stringA, string stringB) {
            loadString(MasterSide.Left, stringA, "");
            loadString(MasterSide.Right, stringB, "");
            RefreshDiffs();
        }

        /// <summary>
        /// Like the two-argument overload, with each description shown in its side's combo box in
        /// place of a file name.
        /// </summary>
        public void CompareStrings(string stringA, string descA, string stringB, string descB) {
            loadString(MasterSide.Left, stringA, descA);
            loadString(MasterSide.Right, stringB, descB);
            RefreshDiffs();
        }

        /// <summary>
        /// Both editors are given the same language found for the key, so the two sides are always
        /// highlighted alike.
        /// </summary>
        public void SetSyntaxLanguage(string languageKey) {
            SyntaxLanguage language = EditorLanguages.LanguageForKey(languageKey);
            edFileA.Document.Language = language;
            edFileB.Document.Language = language;
        }

        /// <summary>
        /// Replaces only the right-hand text, keeping the left side as it is, and recomputes the
        /// diff.
        /// </summary>
        public void AddRightSideString(string stringB) {
            loadString(MasterSide.Right, stringB, "");
            RefreshDiffs();
        }

        public void AddRightSideString(string stringB, string descB) {
            loadString(MasterSide.Right, stringB, descB);
            RefreshDiffs();
        }

        /// <summary>
        /// The three options are read by RefreshDiffs; setting one has no effect until RefreshDiffs
        /// runs again. IgnoreCase is also passed to the character diff.
        /// </summary>
        public bool TrimSpaces {
            get { return trimSpaces; }
            set { trimSpaces = value; }
        }

        public bool IgnoreSpaces {
            get { return ignoreSpaces; }
            set { ignoreSpaces = value; }
        }

        public bool IgnoreCase {
            get { return ignoreCase; }
            set { ignoreCase = value; }
        }

        /// <summary>
        /// Steps to the first diff starting below the centre line of the focused editor, using
        /// edFileA unless edFileB has focus. A result of 0 or -1 leaves the view unchanged;
        /// otherwise scrolling that editor pulls the other one along through its scroll event.
        /// </summary>
        public void NextDiff() {
            int line;
            if (diffs != null) {
                if (edFileB.Focused) {
                    line = NextDiffStartLine(MasterSide.Right, edFileB);
                    if (line > 0) {
                        ScrollToCenterLine(edFileB, line);
                    }
                } else {
                    line = NextDiffStartLine(MasterSide.Left, edFileA);
                    if (line > 0) {
                        ScrollToCenterLine(edFileA, line);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of NextDiff that steps to the last diff starting above the centre line; any
        /// result of 0 or more is scrolled to.
        /// </summary>
        public void PrevDiff() {
            int line;
            if (diffs != null) {
                if (edFileB.Focused) {
                    line = PrevDiffStartLine(MasterSide.Right, edFileB);
                    if (line >= 0) {
                        ScrollToCenterLine(edFileB, line);
                    }
                } else {
                    line = PrevDiffStartLine(MasterSide.Left, edFileA);
                    if (line >= 0) {
                        ScrollToCenterLine(edFileA, line);
                    }
                }
            }
        }

        /// <summary>
        /// Exchanges the names and texts taken from the controls, with nothing reloaded from disk;
        /// selectFile records both names in the recent list again when they are non-empty. The diff
        /// is redone only when both sides still have text.
        /// </summary>
        public void SwapSides() {
            if (CanSwapSides) {
                string fileNameA = cbFileA.Text;
                string valueA = edFileA.Document.Text;
                string fileNameB = cbFileB.Text;
                string valueB = edFileB.Document.Text;
                selectFile(MasterSide.Left, fileNameB);
                edFileA.Document.Text = valueB;
                selectFile(MasterSide.Right, fileNameA);
                edFileB.Document.Text = valueA;
                if (FileALoaded && FileBLoaded) {
                    RefreshDiffs();
                }
            }
        }

        /// <summary>
        /// True when at least one side has text, since swapping two empty sides would change
        /// nothing.
        /// </summary>
        public bool CanSwapSides {
            get { return FileALoaded || FileBLoaded; }
        }

        /// <summary>
        /// Only the second combo button opens the dialog; the first is the drop-down. When the
        /// combo holds an existing path the dialog starts at that file, otherwise at the saved open
        /// directory with the associated-file filter.
        /// </summary>
        private void cbFileA_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            if (e.Button == cbFileA.Properties.Buttons[1]) {
                if (File.Exists(cbFileA.Text)) {
                    openFileDialog.FileName = cbFileA.Text;
                } else {
                    openFileDialog.InitialDirectory = Global.Settings.FileOpenDirectory;
                    openFileDialog.Filter = FileAssociations.DialogFilter;
                }
                // After a new left file loads, the diff is redone if the right side has text;
                // otherwise only the scroll bar ranges are updated to fit the new text.
                if (openFileDialog.ShowDialog(this) == DialogResult.OK) {
                    selectFile(MasterSide.Left, openFileDialog.FileName);
                    loadFile(MasterSide.Left, openFileDialog.FileName);
                    if (FileALoaded && FileBLoaded) {
                        RefreshDiffs();
                    } else {
                        resetScrollbars();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the left button handler, acting on the right side.
        /// </summary>
        private void cbFileB_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            if (e.Button == cbFileB.Properties.Buttons[1]) {
                if (File.Exists(cbFileB.Text)) {
                    openFileDialog.FileName = cbFileB.Text;
                } else {
                    openFileDialog.InitialDirectory = Global.Settings.FileOpenDirectory;
                    openFileDialog.Filter = FileAssociations.DialogFilter;
                }
                if (openFileDialog.ShowDialog(this) == DialogResult.OK) {
                    selectFile(MasterSide.Right, openFileDialog.FileName);
                    loadFile(MasterSide.Right, openFileDialog.FileName);
                    if (FileALoaded && FileBLoaded) {
                        RefreshDiffs();
                    } else {
                        resetScrollbars();
                    }
                }
            }
        }

        /// <summary>
        /// A side counts as loaded when its document is non-empty, so an empty file or string is
        /// treated like no input and blocks diffing.
        /// </summary>
        private bool FileALoaded {
            get { return edFileA.Document.Length > 0; }
        }

        private bool FileBLoaded {
            get { return edFileB.Document.Length > 0; }
        }

        /// <summary>
        /// Shows the name in that side's combo box. A non-empty name is added to the shared recent
        /// list and both combos are refilled, so they always list the same entries.
        /// </summary>
        private void selectFile(MasterSide side, string fileName) {
            if (side == MasterSide.Left) {
                cbFileA.Text = fileName;
            } else {
                cbFileB.Text = fileName;
            }
            if (fileName.Length > 0) {
                DiffSettings.Instance.RecentFiles.Add(fileName);
                RefreshFileComboBoxes();
            }
        }

        /// <summary>
        /// The whole file is read before the editor is touched, so on failure the editor keeps its
        /// old text; any exception is rethrown as InformationException carrying only its message.
        /// </summary>
        private void loadFile(MasterSide side, string fileName) {
            string value;
            try {
                using (StreamReader sr = new StreamReader(fileName)) {
                    value = sr.ReadToEnd();
                }
                if (side == MasterSide.Left) {
                    edFileA.Document.Text = value;
                } else {
                    edFileB.Document.Text = value;
                }
            } catch (Exception ex) {
                throw new InformationException(ex.Message);
            }
        }

        /// <summary>
        /// The description replaces the combo text; nothing is read from disk or recorded in the
        /// recent list.
        /// </summary>
        private void loadString(MasterSide side, string value, string desc) {
            if (side == MasterSide.Left) {
                cbFileA.Text = desc;
                edFileA.Document.Text = value;
            } else {
                cbFileB.Text = desc;
                edFileB.Document.Text = value;
            }
        }

        /// <summary>
        /// Clearing first keeps each combo's items equal to the recent list instead of appending
        /// duplicates to it.
        /// </summary>
        private void RefreshFileComboBoxes() {
            cbFileA.Properties.Items.Clear();
            cbFileA.Properties.Items.AddRange(DiffSettings.Instance.RecentFiles.ToArray());
            cbFileB.Properties.Items.Clear();
            cbFileB.Properties.Items.AddRange(DiffSettings.Instance.RecentFiles.ToArray());
        }

        /// <summary>
        /// Diffs only when both sides have text, so an earlier diffs array is kept otherwise;
        /// scroll bars are reset in either case.
        /// </summary>
        public void RefreshDiffs() {
            if (FileALoaded && FileBLoaded) {
                diffs = Diff.DiffText(edFileA.Document.Text, edFileB.Document.Text, TrimSpaces, IgnoreSpaces, IgnoreCase);
                // Must run before loadDiffs, which indexes document lines directly by the start
                // values.
                AdjustDiffLineOffsets();
                loadDiffs(edFileA.Document.Text, edFileB.Document.Text, diffs);
            }
            resetScrollbars();
        }

        /// <summary>
        /// Clamps each start line to the last line index of its document, because loadDiffs reads
        /// Lines[StartA] or Lines[StartB] as an anchor for every item. For example, with a 10-line
        /// left document a StartA of 10 becomes 9.
        /// </summary>
        private void AdjustDiffLineOffsets() {
            for (int i = 0; i < diffs.Length; i++) {
                if (diffs[i].StartA >= edFileA.Document.Lines.Count) {
                    diffs[i].StartA = edFileA.Document.Lines.Count - 1;
                }
                if (diffs[i].StartB >= edFileB.Document.Lines.Count) {
                    diffs[i].StartB = edFileB.Document.Lines.Count - 1;
                }
            }
        }

        /// <summary>
        /// Tags, colours and span indicators are applied with painting suspended on both editors.
        /// The finally block resumes painting and recomputes scroll ranges, centre offsets and the
        /// connector drawing even if tagging throws.
        /// </summary>
        private void loadDiffs(string fileA, string fileB, Diff.Item[] diffs) {
            edFileA.SuspendPainting();
            edFileB.SuspendPainting();
            try {
                edFileA.Document.Text = fileA;
                edFileB.Document.Text = fileB;
                int mask = 0;
                int lineMask = 0;
                int index = 0;
                int start, length;
                // index counts items in order, so it equals each item's position in diffs and is
                // what DiffData.DiffIndex stores.
                foreach (Diff.Item diff in diffs) {
                    mask = GetDiffMask(diff);
                    if (mask == dmInsert) {
                        edFileA.Document.Lines[diff.StartA].Tag = new DiffData(index, GetDiffMask(diff));
                        edFileA.Document.Lines[diff.StartA].BorderTopColor = BorderColor;
                        for (int i = diff.StartB; i < diff.StartB + diff.insertedB; i++) {
                            lineMask = mask | dmIsBlock;
                            if (i == diff.StartB) {
                                lineMask = lineMask | dmBlockStart;
                            }
                            if (i == diff.StartB + diff.insertedB - 1) {
                                lineMask = lineMask | dmBlockEnd;
                            }
                            edFileB.Document.Lines[i].Tag = new DiffData(index, lineMask);
                            // The line background comes from the mask; edFileA_UserMarginPaint
                            // fills the margin of the same line with the same colour.
                            edFileB.Document.Lines[i].BackColor = DiffMaskToColor(lineMask);
                            SetLineBorders(edFileB.Document.Lines[i], lineMask);
                        }
                        // The span runs from the start of the first block line to the end of the
                        // last; a span of length 0, such as a single empty line, is not added.
                        if (SpanIndicatorRequired(InsertStyle)) {
                            start = edFileB.Document.Lines[diff.StartB].StartOffset;
                            length = edFileB.Document.Lines[diff.StartB + diff.insertedB - 1].EndOffset - start;
                            if (length > 0) {
                                edFileB.Document.SpanIndicatorLayers["LineDiffLayer"].Add(new HighlightingStyleSpanIndicator(InsertStyle.Key, InsertStyle), start, length);
                            }
                        }
                    } else if (mask == dmDelete) {
                        // Deletion mirrors insertion: the right anchor line gets the marker tag
                        // and top border, and the left block lines get block masks.
                        edFileB.Document.Lines[diff.StartB].Tag = new DiffData(index, mask);
                        edFileB.Document.Lines[diff.StartB].BorderTopColor = BorderColor;
                        for (int i = diff.StartA; i < diff.StartA + diff.deletedA; i++) {
                            lineMask = mask | dmIsBlock;
                            if (i == diff.StartA) {
                                lineMask = lineMask | dmBlockStart;
                            }
                            if (i == diff.StartA + diff.deletedA - 1) {
                                lineMask = lineMask | dmBlockEnd;
                            }
                            edFileA.Document.Lines[i].Tag = new DiffData(index, lineMask);
                            edFileA.Document.Lines[i].BackColor = DiffMaskToColor(lineMask);
                            SetLineBorders(edFileA.Document.Lines[i], lineMask);
                        }
                        if (SpanIndicatorRequired(DeleteStyle)) {
                            start = edFileA.Document.Lines[diff.StartA].StartOffset;
                            length = edFileA.Document.Lines[diff.StartA + diff.deletedA - 1].EndOffset - start;
                            if (length > 0) {
                                edFileA.Document.SpanIndicatorLayers["LineDiffLayer"].Add(new HighlightingStyleSpanIndicator(DeleteStyle.Key, DeleteStyle), start, length);
                            }
                        }
                    } else {
                        // Modification: both sides get a block tagged with the same index, so each
                        // side can find the matching lines on the other.
                        for (int i = diff.StartA; i < diff.StartA + diff.deletedA; i++) {
                            lineMask = mask | dmIsBlock;
                            if (i == diff.StartA) {
                                lineMask = lineMask | dmBlockStart;
                            }
                            if (i == diff.StartA + diff.deletedA - 1) {
                                lineMask = lineMask | dmBlockEnd;
                            }
                            edFileA.Document.Lines[i].Tag = new DiffData(index, lineMask);
                            edFileA.Document.Lines[i].BackColor = DiffMaskToColor(lineMask);
                            SetLineBorders(edFileA.Document.Lines[i], lineMask);
                        }
                        if (SpanIndicatorRequired(ModifyStyle)) {
                            start = edFileA.Document.Lines[diff.StartA].StartOffset;
                            length = edFileA.Document.Lines[diff.StartA + diff.deletedA - 1].EndOffset - start;
                            if (length > 0) {
                                edFileA.Document.SpanIndicatorLayers["LineDiffLayer"].Add(new HighlightingStyleSpanIndicator(ModifyStyle.Key, ModifyStyle), start, length);
                            }
                        }
                        for (int i = diff.StartB; i < diff.StartB + diff.insertedB; i++) {
                            lineMask = mask | dmIsBlock;
                            if (i == diff.StartB) {
                                lineMask = lineMask | dmBlockStart;
                            }
                            if (i == diff.StartB + diff.insertedB - 1) {
                                lineMask = lineMask | dmBlockEnd;
                            }
                            edFileB.Document.Lines[i].Tag = new DiffData(index, lineMask);
                            edFileB.Document.Lines[i].BackColor = DiffMaskToColor(lineMask);
                            SetLineBorders(edFileB.Document.Lines[i], lineMask);
                        }
                        if (SpanIndicatorRequired(ModifyStyle)) {
                            start = edFileB.Document.Lines[diff.StartB].StartOffset;
                            length = edFileB.Document.Lines[diff.StartB + diff.insertedB - 1].EndOffset - start;
                            if (length > 0) {
                                edFileB.Document.SpanIndicatorLayers["LineDiffLayer"].Add(new HighlightingStyleSpanIndicator(ModifyStyle.Key, ModifyStyle), start, length);
                            }
                        }
                        // Character marks are only computed for modifications, the one case where
                        // changed lines exist on both sides.
                        PerformCharDiffs(diff);
                    }
                    index++;
                }
            } finally {
                edFileA.ResumePainting();
                edFileB.ResumePainting();
                resetScrollbars();
                resetCenterY();
                pnlCenter.Invalidate();
            }
        }

        /// <summary>
        /// Pairs the changed lines in order, line i of the left block with line i of the right, up
        /// to the shorter block; with 3 lines removed and 5 added, only 3 pairs are compared. Each
        /// character item becomes a document offset by adding its start to the start offset of its
        /// line.
        /// </summary>
        private void PerformCharDiffs(Diff.Item parentDiff) {
            int count = Math.Min(parentDiff.deletedA, parentDiff.insertedB);
            Diff.Item[] charDiffs;
            for (int i = 0; i < count; i++) {
                charDiffs = Diff.DiffChars(edFileA.Document.Lines[parentDiff.StartA + i].Text,
                    edFileB.Document.Lines[parentDiff.StartB + i].Text, IgnoreCase);
                foreach (Diff.Item diff in charDiffs) {
                    // Characters present only on the left are marked in edFileA, and those only on
                    // the right in edFileB; a single item can mark both sides.
                    if (diff.deletedA > 0) {
                        edFileA.Document.SpanIndicatorLayers["CharDiffLayer"].Add(
                            new HighlightingStyleSpanIndicator(
                                CharDiffStyle.Key,
                                CharDiffStyle),
                                edFileA.Document.Lines[parentDiff.StartA + i].StartOffset + diff.StartA,
                                diff.deletedA);
                    }
                    if (diff.insertedB > 0) {
                        edFileB.Document.SpanIndicatorLayers["CharDiffLayer"].Add(
                            new HighlightingStyleSpanIndicator(
                                CharDiffStyle.Key,
                                CharDiffStyle),
                                edFileB.Document.Lines[parentDiff.StartB + i].StartOffset + diff.StartB,
                                diff.insertedB);
                    }
                }
            }
        }

        private bool SpanIndicatorRequired(HighlightingStyle style) {
            return true;
        }

        /// <summary>
        /// Uses the same test order as GetDiffMask, so an item with nothing on either side counts
        /// as a deletion in both.
        /// </summary>
        private DiffType GetDiffType(Diff.Item diff) {
            if (diff.insertedB == 0) {
                return DiffType.Deletion;
            } else if (diff.deletedA == 0) {
                return DiffType.Insertion;
            } else {
                return DiffType.Modification;
            }
        }

        private int GetDiffMask(Diff.Item diff) {
            if (diff.insertedB == 0) {
                return dmDelete;
            } else if (diff.deletedA == 0) {
                return dmInsert;
            } else {
                return dmModify;
            }
        }

        /// <summary>
        /// Insert is tested before delete, and a mask with neither bit falls through to ModColor.
        /// </summary>
        private Color DiffMaskToColor(int mask) {
            if ((mask & dmInsert) == dmInsert) {
                return InsColor;
            } else if ((mask & dmDelete) == dmDelete) {
                return DelColor;
            } else {
                return ModColor;
            }
        }

        /// <summary>
        /// Only the first and last block lines get a border, so a block is outlined at top and
        /// bottom; a one-line block with 0x39 gets both.
        /// </summary>
        private void SetLineBorders(DocumentLine line, int mask) {
            if ((mask & dmBlockStart) == dmBlockStart) {
                line.BorderTopColor = BorderColor;
            }
            if ((mask & dmBlockEnd) == dmBlockEnd) {
                line.BorderBottomColor = BorderColor;
            }
        }

        /// <summary>
        /// Wired to both editors. Writes the one-based line number into the margin. For a tagged
        /// line it either draws a line across the top of an anchor line, or fills a block line with
        /// its type colour and draws the block's top and bottom edges.
        /// </summary>
        private void edFileA_UserMarginPaint(object sender, UserMarginPaintEventArgs e) {
            int line = e.DocumentLineIndex + 1;
            e.Text = line.ToString();
            if (((SyntaxEditor)sender).Document.Lines[e.DocumentLineIndex].Tag != null) {
                DiffData diff = (DiffData)((SyntaxEditor)sender).Document.Lines[e.DocumentLineIndex].Tag;
                using (Pen borderPen = new Pen(BorderColor)) {
                    if ((diff.DiffMask & dmIsBlock) != dmIsBlock) {
                        e.Graphics.DrawLine(borderPen, e.DisplayLineBounds.Left, e.DisplayLineBounds.Top,
                            e.DisplayLineBounds.Right, e.DisplayLineBounds.Top);
                    } else {
                        if ((diff.DiffMask & dmDelete) == dmDelete) {
                            using (SolidBrush brush = new SolidBrush(DelColor)) {
                                e.Graphics.FillRectangle(brush, e.DisplayLineBounds);
                            }
                        } else if ((diff.DiffMask & dmInsert) == dmInsert) {
                            using (SolidBrush brush = new SolidBrush(InsColor)) {
                                e.Graphics.FillRectangle(brush, e.DisplayLineBounds);
                            }
                        } else {
                            using (SolidBrush brush = new SolidBrush(ModColor)) {
                                e.Graphics.FillRectangle(brush, e.DisplayLineBounds);
                            }
                        }
                        if ((diff.DiffMask & dmBlockStart) == dmBlockStart) {
                            e.Graphics.DrawLine(borderPen, e.DisplayLineBounds.Left, e.DisplayLineBounds.Top,
                                e.DisplayLineBounds.Right, e.DisplayLineBounds.Top);
                        }
                        if ((diff.DiffMask & dmBlockEnd) == dmBlockEnd) {
                            // Bottom - 1 keeps the bottom edge inside the line's own bounds.
                            e.Graphics.DrawLine(borderPen, e.DisplayLineBounds.Left, e.DisplayLineBounds.Bottom - 1,
                                e.DisplayLineBounds.Right, e.DisplayLineBounds.Bottom - 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ranges use display lines, so the largest value puts the final page at the bottom: with
        /// 100 display lines and 30 visible, the maximum is 71 and a page step is 30. Each bar is
        /// disabled when the document fits in the view.
        /// </summary>
        private void resetScrollbars() {
            vsbFileA.Minimum = 0;
            vsbFileA.Maximum = edFileA.SelectedView.DisplayLines.Count - edFileA.SelectedView.VisibleDisplayLineCount + 1;
            vsbFileA.LargeChange = edFileA.SelectedView.VisibleDisplayLineCount;
            vsbFileA.Enabled = edFileA.Document.Lines.Count > edFileA.SelectedView.VisibleDisplayLineCount;
            vsbFileB.Minimum = 0;
            vsbFileB.Maximum = edFileB.SelectedView.DisplayLines.Count - edFileB.SelectedView.VisibleDisplayLineCount + 1;
            vsbFileB.LargeChange = edFileB.SelectedView.VisibleDisplayLineCount;
            vsbFileB.Enabled = edFileB.Document.Lines.Count > edFileB.SelectedView.VisibleDisplayLineCount;
        }

        /// <summary>
        /// centerY uses half the visible count before the decrement, and centerLine ends one less:
        /// with 30 visible lines, centerY is 15 line heights and centerLine is 14. edFileA's view
        /// sets the offsets for both editors.
        /// </summary>
        private void resetCenterY() {
            centerLine = edFileA.SelectedView.VisibleDisplayLineCount / 2;
            centerY = centerLine * edFileA.SelectedView.DisplayLineHeight;
            centerLine--;
        }

        /// <summary>
        /// Called after the left width changes, so later resizes keep the same proportion.
        /// </summary>
        private void resetPanelPercent() {
            leftPercent = (double)pnlLeft.Width / Width;
        }

        /// <summary>
        /// Applies the stored fraction; an 800-pixel control at 0.44 gives a 352-pixel left panel.
        /// </summary>
        private void resizePanelsPercent() {
            pnlLeft.Width = (int)(Width * leftPercent);
        }

        /// <summary>
        /// Splits the space not used by the centre panel equally, then stores that fraction: 800
        /// wide with a 20-pixel centre gives 390 each.
        /// </summary>
        private void resizePanelsSame() {
            pnlLeft.Width = (Width - pnlCenter.Width) / 2;
            resetPanelPercent();
        }

        /// <summary>
        /// The editor's own scroll is mirrored to the separate scroll bar. The delta from the last
        /// known top line is passed to SynchScroll. While a sync is moving this pane, only its
        /// scroll bar and last known top line follow.
        /// </summary>
        private void edFileA_ViewVerticalScroll(object sender, EditorViewEventArgs e) {
            // Set only when different, so the bar's ValueChanged does not set the editor's top
            // line back again.
            if (vsbFileA.Value != edFileA.SelectedView.FirstVisibleDisplayLineIndex) {
                vsbFileA.Value = edFileA.SelectedView.FirstVisibleDisplayLineIndex;
            }
            if (!synchScrolling) {
                // The difference from the last top line gives the direction the sync uses, with a
                // positive value meaning a scroll down.
                SynchScroll(MasterSide.Left, edFileA, edFileB, edFileA.SelectedView.FirstVisibleDisplayLineIndex - fileAOldIndex);
                pnlCenter.Invalidate();
            }
            // Updated even during a sync, so the next user scroll of this pane measures its delta
            // from where the sync left it.
            fileAOldIndex = edFileA.SelectedView.FirstVisibleDisplayLineIndex;
        }

        /// <summary>
        /// Same as the left handler with the two sides exchanged.
        /// </summary>
        private void edFileB_ViewVerticalScroll(object sender, EditorViewEventArgs e) {
            if (vsbFileB.Value != edFileB.SelectedView.FirstVisibleDisplayLineIndex) {
                vsbFileB.Value = edFileB.SelectedView.FirstVisibleDisplayLineIndex;
            }
            if (!synchScrolling) {
                SynchScroll(MasterSide.Right, edFileB, edFileA, edFileB.SelectedView.FirstVisibleDisplayLineIndex - fileBOldIndex);
                pnlCenter.Invalidate();
            }
            fileBOldIndex = edFileB.SelectedView.FirstVisibleDisplayLineIndex;
        }

        /// <summary>
        /// Moving the bar sets the editor's top line, which raises ViewVerticalScroll and so drives
        /// the sync.
        /// </summary>
        private void vsbFileA_ValueChanged(object sender, EventArgs e) {
            edFileA.SelectedView.FirstVisibleDisplayLineIndex = vsbFileA.Value;
        }

        private void vsbFileB_ValueChanged(object sender, EventArgs e) {
            edFileB.SelectedView.FirstVisibleDisplayLineIndex = vsbFileB.Value;
        }

        /// <summary>
        /// Moves slave to match what lies at master's centre line. Inside a diff, the slave is
        /// centred on the matching line of its own block; outside any diff, it is shifted by the
        /// same number of rows. The flag is cleared in finally, so an exception cannot leave
        /// syncing switched off.
        /// </summary>
        private void SynchScroll(MasterSide masterSide, SyntaxEditor master, SyntaxEditor slave, int rows) {
            synchScrolling = true;
            try {
                DiffData data = GetDiffDataAtCenterLine(master);
                // A mask of 0 means master's centre line belongs to no diff.
                if (data.DiffMask != 0) {
                    Diff.Item diff = diffs[data.DiffIndex];
                    int masterStart;
                    int masterLength;
                    int slaveStart;
                    int slaveLength;
                    if (masterSide == MasterSide.Left) {
                        masterStart = diff.StartA;
                        masterLength = diff.deletedA;
                        slaveStart = diff.StartB;
                        slaveLength = diff.insertedB;
                    } else {
                        masterStart = diff.StartB;
                        masterLength = diff.insertedB;
                        slaveStart = diff.StartA;
                        slaveLength = diff.deletedA;
                    }
                    if ((data.DiffMask & dmIsBlock) == dmIsBlock) {
                        // Offset of the centre line within master's block, applied to the slave
                        // block. Example: with a master block at 10 of 4 lines, a slave block at
                        // 20 of 2 lines, top 5 and centerLine 7, diffLine is 2 and slaveLine 22,
                        // which lies past the slave block and becomes 21.
                        int diffLine = master.SelectedView.FirstVisibleDisplayLineIndex + centerLine - masterStart;
                        int slaveLine = slaveStart + diffLine;
                        // Also, when scrolling down onto master's last block line, the slave goes
                        // to its last block line, so both leave their blocks together.
                        if ((rows > 0 && diffLine == masterLength - 1) || slaveLine >= slaveStart + slaveLength) {
                            slaveLine = slaveStart + slaveLength - 1;
                        }
                        ScrollToCenterLine(slave, slaveLine);
                    } else {
                        // The centre is on an anchor line, which the slave's whole block stands
                        // for: scrolling down centres the slave on its last line, scrolling up on
                        // its first.
                        if (rows > 0) {
                            ScrollToCenterLine(slave, slaveStart + slaveLength - 1);
                        } else {
                            ScrollToCenterLine(slave, slaveStart);
                        }
                    }
                } else {
                    if (slave.SelectedView.FirstVisibleDisplayLineIndex + rows < 0) {
                        slave.SelectedView.FirstVisibleDisplayLineIndex = 0;
                    } else if (slave.SelectedView.FirstVisibleDisplayLineIndex + rows < slave.Document.Lines.Count) {
                        slave.SelectedView.FirstVisibleDisplayLineIndex = slave.SelectedView.FirstVisibleDisplayLineIndex + rows;
                    }
                }
            } finally {
                synchScrolling = false;
            }
        }

        /// <summary>
        /// Returns the tag of the line at the centre offset from the top; lines past the end of the
        /// document and untagged lines give an empty DiffData.
        /// </summary>
        private DiffData GetDiffDataAtCenterLine(SyntaxEditor ed) {
            int line = ed.SelectedView.FirstVisibleDisplayLineIndex + centerLine;
            if (ed.Document.Lines.Count > line && ed.Document.Lines[line].Tag != null) {
                return (DiffData)ed.Document.Lines[line].Tag;
            } else {
                return new DiffData(0, 0);
            }
        }

        private void ScrollToCenterLine(SyntaxEditor ed, int line) {
            int topLine = ed.SelectedView.FirstVisibleDisplayLineIndex;
            int centerLine = topLine + this.centerLine;
            int rows = line - centerLine;
            if (topLine + rows < 0) {
                ed.SelectedView.FirstVisibleDisplayLineIndex = 0;
            } else if (topLine + rows > ed.Document.Lines.Count) {
                ed.SelectedView.FirstVisibleDisplayLineIndex = ed.Document.Lines.Count - 1;
            } else {
                ed.SelectedView.FirstVisibleDisplayLineIndex = topLine + rows;
            }
        }

        /// <summary>
        /// Copies the horizontal offset to the other editor; the flag stops that editor's own
        /// handler from copying it back.
        /// </summary>
        private void edFileA_ViewHorizontalScroll(object sender, EditorViewEventArgs e) {
            if (!synchScrolling) {
                synchScrolling = true;
                try {
                    edFileB.SelectedView.FirstVisibleX = edFileA.SelectedView.FirstVisibleX;
                } finally {
                    synchScrolling = false;
                }
            }
        }

        private void edFileB_ViewHorizontalScroll(object sender, EditorViewEventArgs e) {
            if (!synchScrolling) {
                synchScrolling = true;
                try {
                    edFileA.SelectedView.FirstVisibleX = edFileB.SelectedView.FirstVisibleX;
                } finally {
                    synchScrolling = false;
                }
            }
        }

        /// <summary>
        /// The centre offsets and equal panel widths are first set here, when the control loads.
        /// </summary>
        private void DiffControl_Load(object sender, EventArgs e) {
            resetCenterY();
            resizePanelsSame();
        }

        /// <summary>
        /// Scroll ranges and centre offsets are recomputed for the new size, the left panel keeps
        /// its stored fraction, and the connectors are redrawn.
        /// </summary>
        private void DiffControl_Resize(object sender, EventArgs e) {
            resetScrollbars();
            resetCenterY();
            resizePanelsPercent();
            pnlCenter.Invalidate();
        }

        /// <summary>
        /// Returns the start line, on the given side, of the first diff in array order that starts
        /// below the centre line, or -1 when none does.
        /// </summary>
        private int NextDiffStartLine(MasterSide side, SyntaxEditor ed) {
            for (int i = 0; i < diffs.Length; i++) {
                if (side == MasterSide.Left && diffs[i].StartA > ed.SelectedView.FirstVisibleDisplayLineIndex + centerLine) {
                    return diffs[i].StartA;
                } else if (side == MasterSide.Right && diffs[i].StartB > ed.SelectedView.FirstVisibleDisplayLineIndex + centerLine) {
                    return diffs[i].StartB;
                }
            }
            return -1;
        }

        /// <summary>
        /// Walks diffs from the end and returns the first start above the centre line, or -1 when
        /// none is found.
        /// </summary>
        private int PrevDiffStartLine(MasterSide side, SyntaxEditor ed) {
            for (int i = diffs.Length - 1; i >= 0; i--) {
                if (side == MasterSide.Left && diffs[i].StartA < ed.SelectedView.FirstVisibleDisplayLineIndex + centerLine) {
                    return diffs[i].StartA;
                } else if (side == MasterSide.Right && diffs[i].StartB < ed.SelectedView.FirstVisibleDisplayLineIndex + centerLine) {
                    return diffs[i].StartB;
                }
            }
            return -1;
        }

        /// <summary>
        /// A left-button press on the splitter image starts a drag; splitTimer then moves the panel
        /// on each tick rather than on each mouse move.
        /// </summary>
        private void pnlCenter_MouseDown(object sender, MouseEventArgs e) {
            if (rectSplitterImage.Contains(e.X, e.Y)) {
                if (e.Button == MouseButtons.Left) {
                    splitting = true;
                    Cursor = Cursors.SizeWE;
                    xStartPos = e.X;
                    xPos = e.X;
                    splitTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Movement since the last tick is applied before stopping, and the new width is stored as
        /// the fraction used on resize. This runs on every mouse-up, even without a drag; in that
        /// case xPos equals xStartPos, so the width does not change.
        /// </summary>
        private void pnlCenter_MouseUp(object sender, MouseEventArgs e) {
            splitting = false;
            Cursor = Cursors.Default;
            splitTimer.Enabled = false;
            splitTimer_Tick(null, null);
            resetPanelPercent();
        }

        /// <summary>
        /// Shows the resize cursor over the splitter image; during a drag it only records X and
        /// leaves the resize to the timer.
        /// </summary>
        private void pnlCenter_MouseMove(object sender, MouseEventArgs e) {
            if (rectSplitterImage.Contains(e.X, e.Y)) {
                pnlCenter.Cursor = Cursors.SizeWE;
            } else {
                pnlCenter.Cursor = Cursors.Default;
            }

            if (splitting) {
                xPos = e.X;
            }
        }

        /// <summary>
        /// Adds the mouse offset since the drag began to the left width: with xStartPos 8 and xPos
        /// 20, the panel widens by 12.
        /// </summary>
        private void splitTimer_Tick(object sender, EventArgs e) {
            pnlLeft.Width = pnlLeft.Width + (xPos - xStartPos);
            // The centre panel has moved under the mouse, which now stands at xStartPos again, so
            // the same movement is not applied twice.
            xPos = xStartPos;
            pnlCenter.Invalidate();
        }

        /// <summary>
        /// Draws the splitter image, the centre marker and, below the left header, one connector
        /// per visible diff joining the two editors.
        /// </summary>
        private void pnlCenter_Paint(object sender, PaintEventArgs e) {
            //draw split line
            e.Graphics.DrawImage(DiffImages.Images[0], ptSplitterImage);

            //cover left header
            Rectangle clientRect = pnlCenter.ClientRectangle;
            // clientRect is moved down by the header height so editor text-area Y values line up
            // with the panel; the header strip is excluded from the clip, so later drawing never
            // covers it.
            clientRect.Y += pnlLeftHeader.Height;
            e.Graphics.ExcludeClip(new Rectangle(0, 0, clientRect.Width, pnlLeftHeader.Height));

            //draw center line marker
            e.Graphics.DrawImage(DiffImages.Images[1], dmBlockStart, clientRect.Y + centerY - 8);

            // Cleared on each paint so every visible diff gets a connector again; both
            // ConnectDiffs calls share the list.
            visibleDiffs.Clear();
            using (Pen borderPen = new Pen(BorderColor)) {
                // The right editor is walked too, because a diff may have its starting line in
                // view only on the right.
                ConnectDiffs(e.Graphics, borderPen, clientRect, edFileA);
                ConnectDiffs(e.Graphics, borderPen, clientRect, edFileB);
            }
        }

        /// <summary>
        /// For each visible tagged line whose diff has not yet been drawn, it uses the anchor line
        /// or first block line to draw a mark at each edge and a line joining them. An insertion
        /// gets a tick on the left and a bracket on the right, a deletion the reverse, and a
        /// modification brackets on both sides.
        /// </summary>
        private void ConnectDiffs(Graphics g, Pen borderPen, Rectangle clientRect, SyntaxEditor ed) {
            DiffData data;
            Rectangle rectA;
            Rectangle rectB;
            Point pointA;
            Point pointB;
            for (int line = ed.SelectedView.FirstVisibleDisplayLineIndex;
                line < ed.SelectedView.FirstVisibleDisplayLineIndex + ed.SelectedView.VisibleDisplayLineCount; line++) {
                // The view may show lines past the end of the document, and these are skipped.
                if (line < ed.Document.Lines.Count && ed.Document.Lines[line].Tag != null) {
                    data = (DiffData)ed.Document.Lines[line].Tag;
                    if (visibleDiffs.IndexOf(data.DiffIndex) == -1) {
                        // Middle and end block lines are skipped, so if a block's first line has
                        // scrolled out of view, this editor draws no connector for that diff.
                        if ((data.DiffMask & dmIsBlock) != dmIsBlock || (data.DiffMask & dmBlockStart) == dmBlockStart) {
                            rectA = DiffRectA(data.DiffIndex);
                            rectB = DiffRectB(data.DiffIndex);
                            if ((data.DiffMask & dmInsert) == dmInsert) {
                                pointA = DrawLineExtLeft(g, borderPen, clientRect, rectA);
                                pointB = DrawBlockEndRight(g, borderPen, clientRect, rectB);
                            } else if ((data.DiffMask & dmDelete) == dmDelete) {
                                pointA = DrawBlockEndLeft(g, borderPen, clientRect, rectA);
                                pointB = DrawLineExtRight(g, borderPen, clientRect, rectB);
                            } else {
                                pointA = DrawBlockEndLeft(g, borderPen, clientRect, rectA);
                                pointB = DrawBlockEndRight(g, borderPen, clientRect, rectB);
                            }
                            g.DrawLine(borderPen, pointA, pointB);
                            visibleDiffs.Add(data.DiffIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a bracket against the left edge spanning the block's height, with short ticks at
        /// its top and bottom and a vertical line at x+3. Returns the bracket's mid-point as the
        /// connector's end.
        /// </summary>
        private Point DrawBlockEndLeft(Graphics g, Pen borderPen, Rectangle clientRect, Rectangle diffRect) {
            g.DrawLine(borderPen, clientRect.Left, clientRect.Top + diffRect.Top,
                clientRect.Left + 2, clientRect.Top + diffRect.Top);
            g.DrawLine(borderPen, clientRect.Left, clientRect.Top + diffRect.Bottom - 1,
                clientRect.Left + 2, clientRect.Top + diffRect.Bottom - 1);
            g.DrawLine(borderPen, clientRect.Left + 3, clientRect.Top + diffRect.Top,
                clientRect.Left + 3, clientRect.Top + diffRect.Bottom - 1);
            return new Point(clientRect.Left + 3, clientRect.Top + diffRect.Top + diffRect.Height / 2);
        }

        /// <summary>
        /// Right-edge mirror of DrawBlockEndLeft, with the vertical line at Right-4.
        /// </summary>
        private Point DrawBlockEndRight(Graphics g, Pen borderPen, Rectangle clientRect, Rectangle diffRect) {
            g.DrawLine(borderPen, clientRect.Right, clientRect.Top + diffRect.Top,
                clientRect.Right - 3, clientRect.Top + diffRect.Top);
            g.DrawLine(borderPen, clientRect.Right, clientRect.Top + diffRect.Bottom - 1,
                clientRect.Right - 3, clientRect.Top + diffRect.Bottom - 1);
            g.DrawLine(borderPen, clientRect.Right - 4, clientRect.Top + diffRect.Top,
                clientRect.Right - 4, clientRect.Top + diffRect.Bottom - 1);
            return new Point(clientRect.Right - 4, clientRect.Top + diffRect.Top + diffRect.Height / 2);
        }

        /// <summary>
        /// Used for the anchor side of an insertion: one tick at the anchor line's top, whose end
        /// becomes the connector point.
        /// </summary>
        private Point DrawLineExtLeft(Graphics g, Pen borderPen, Rectangle clientRect, Rectangle diffRect) {
            g.DrawLine(borderPen, clientRect.Left, clientRect.Top + diffRect.Top,
                clientRect.Left + 2, clientRect.Top + diffRect.Top);
            return new Point(clientRect.Left + 3, clientRect.Top + diffRect.Top);
        }

        /// <summary>
        /// Right-edge mirror of DrawLineExtLeft, used for the anchor side of a deletion.
        /// </summary>
        private Point DrawLineExtRight(Graphics g, Pen borderPen, Rectangle clientRect, Rectangle diffRect) {
            g.DrawLine(borderPen, clientRect.Right, clientRect.Top + diffRect.Top,
                clientRect.Right - 4, clientRect.Top + diffRect.Top);
            return new Point(clientRect.Right - 4, clientRect.Top + diffRect.Top);
        }

        /// <summary>
        /// Y is the block's first line relative to the top visible line, so it can be negative or
        /// below the view: with StartA 12, top 10 and 16-pixel lines, it is 32 pixels below the
        /// text area's top. Height is one line for an insertion, whose left side is just the anchor
        /// line.
        /// </summary>
        private Rectangle DiffRectA(int diffIndex) {
            Rectangle rect = edFileA.SelectedView.TextAreaBounds;
            return new Rectangle(
                rect.X,
                edFileA.SelectedView.TextAreaBounds.Y + ((diffs[diffIndex].StartA - edFileA.SelectedView.FirstVisibleDisplayLineIndex) * edFileA.SelectedView.DisplayLineHeight),
                edFileA.SelectedView.TextAreaBounds.Width,
                DiffLineCountA(diffIndex) * edFileA.SelectedView.DisplayLineHeight);
        }

        /// <summary>
        /// Same calculation for the right editor; a deletion gets a one-line height here.
        /// </summary>
        private Rectangle DiffRectB(int diffIndex) {
            Rectangle rect = edFileB.SelectedView.TextAreaBounds;
            return new Rectangle(
                rect.X,
                edFileB.SelectedView.TextAreaBounds.Y + ((diffs[diffIndex].StartB - edFileB.SelectedView.FirstVisibleDisplayLineIndex) * edFileB.SelectedView.DisplayLineHeight),
                edFileB.SelectedView.TextAreaBounds.Width,
                DiffLineCountB(diffIndex) * edFileB.SelectedView.DisplayLineHeight);
        }

        private int DiffLineCountA(int diffIndex) {
            if (GetDiffType(diffs[diffIndex]) == DiffType.Insertion) {
                return 1;
            } else {
                return diffs[diffIndex].deletedA;
            }
        }

        private int DiffLineCountB(int diffIndex) {
            if (GetDiffType(diffs[diffIndex]) == DiffType.Deletion) {
                return 1;
            } else {
                return diffs[diffIndex].insertedB;
            }
        }

        /// <summary>
        /// Opens the style dialog with the current colour, its default and the style's flags. On
        /// OK, the static colour and style are updated, tagged block lines in both editors are
        /// recoloured, and the legend and both editors are repainted. The dialog is disposed either
        /// way.
        /// </summary>
        private void pnlInsLegend_Click(object sender, EventArgs e) {
            DiffStyleDialog dlg = new DiffStyleDialog("Inserted Line", InsColor, DefaultInsColor,
                InsertStyle.Bold == DefaultableBoolean.True, InsertStyle.Italic == DefaultableBoolean.True,
                InsertStyle.StrikeOutStyle == HighlightingStyleLineStyle.Solid, InsertStyle.UnderlineStyle == HighlightingStyleLineStyle.Solid);
            if (dlg.ShowDialog(this) == DialogResult.OK) {
                InsColor = dlg.Color;
                resetHighlightingStyle(InsertStyle, InsColor, dlg.Bold, dlg.Italic, dlg.Strikeout, dlg.Underline);
                resetAllDocumentLineColors();
                pnlInsLegend.Invalidate();
                edFileA.Invalidate();
                edFileB.Invalidate();
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Same flow as the insertion legend, applied to deletions.
        /// </summary>
        private void pnlDelLegend_Click(object sender, EventArgs e) {
            DiffStyleDialog dlg = new DiffStyleDialog("Deleted Line", DelColor, DefaultDelColor,
               DeleteStyle.Bold == DefaultableBoolean.True, DeleteStyle.Italic == DefaultableBoolean.True,
                DeleteStyle.StrikeOutStyle == HighlightingStyleLineStyle.Solid, DeleteStyle.UnderlineStyle == HighlightingStyleLineStyle.Solid);
            if (dlg.ShowDialog() == DialogResult.OK) {
                DelColor = dlg.Color;
                resetHighlightingStyle(DeleteStyle, DelColor, dlg.Bold, dlg.Italic, dlg.Strikeout, dlg.Underline);
                resetAllDocumentLineColors();
                pnlDelLegend.Invalidate();
                edFileA.Invalidate();
                edFileB.Invalidate();
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Same flow as the insertion legend, applied to modifications.
        /// </summary>
        private void pnlModLegend_Click(object sender, EventArgs e) {
            DiffStyleDialog dlg = new DiffStyleDialog("Modified Line", ModColor, DefaultModColor,
              ModifyStyle.Bold == DefaultableBoolean.True, ModifyStyle.Italic == DefaultableBoolean.True,
                ModifyStyle.StrikeOutStyle == HighlightingStyleLineStyle.Solid, ModifyStyle.UnderlineStyle == HighlightingStyleLineStyle.Solid);
            if (dlg.ShowDialog() == DialogResult.OK) {
                ModColor = dlg.Color;
                resetHighlightingStyle(ModifyStyle, ModColor, dlg.Bold, dlg.Italic, dlg.Strikeout, dlg.Underline);
                resetAllDocumentLineColors();
                pnlModLegend.Invalidate();
                edFileA.Invalidate();
                edFileB.Invalidate();
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Same flow for the character style; line recolouring also runs, though line backgrounds
        /// only use the three line colours.
        /// </summary>
        private void pnlCharLegend_Click(object sender, EventArgs e) {
            DiffStyleDialog dlg = new DiffStyleDialog("Modified Text", CharDiffColor, DefaultCharDiffColor,
               CharDiffStyle.Bold == DefaultableBoolean.True, CharDiffStyle.Italic == DefaultableBoolean.True,
                CharDiffStyle.StrikeOutStyle == HighlightingStyleLineStyle.Solid, CharDiffStyle.UnderlineStyle == HighlightingStyleLineStyle.Solid);
            if (dlg.ShowDialog() == DialogResult.OK) {
                CharDiffColor = dlg.Color;
                resetHighlightingStyle(CharDiffStyle, CharDiffColor, dlg.Bold, dlg.Italic, dlg.Strikeout, dlg.Underline);
                resetAllDocumentLineColors();
                pnlCharLegend.Invalidate();
                edFileA.Invalidate();
                edFileB.Invalidate();
            }
            dlg.Dispose();
        }

        /// <summary>
        /// BackColor is reapplied on each paint, so a colour changed through a dialog shows on the
        /// next repaint.
        /// </summary>
        private void pnlInsLegend_Paint(object sender, PaintEventArgs e) {
            pnlInsLegend.BackColor = InsColor;
            e.Graphics.DrawImage(DiffImages.Images["InsLegend"], 1, 1);
        }

        private void pnlDelLegend_Paint(object sender, PaintEventArgs e) {
            pnlDelLegend.BackColor = DelColor;
            e.Graphics.DrawImage(DiffImages.Images["DelLegend"], 1, 1);
        }

        private void pnlModLegend_Paint(object sender, PaintEventArgs e) {
            pnlModLegend.BackColor = ModColor;
            e.Graphics.DrawImage(DiffImages.Images["ModLegend"], 1, 1);
        }

        private void pnlCharLegend_Paint(object sender, PaintEventArgs e) {
            pnlCharLegend.BackColor = CharDiffColor;
            e.Graphics.DrawImage(DiffImages.Images["CharLegend"], 1, 1);
        }

        /// <summary>
        /// Maps the dialog's booleans onto the shared style object in place: bold and italic become
        /// True or False, and strikeout and underline become a solid line or none.
        /// </summary>
        private void resetHighlightingStyle(HighlightingStyle style, Color backColor, bool bold, bool italic, bool strikeout, bool underline) {
            style.BackColor = backColor;
            if (bold) {
                style.Bold = DefaultableBoolean.True;
            } else {
                style.Bold = DefaultableBoolean.False;
            }
            if (italic) {
                style.Italic = DefaultableBoolean.True;
            } else {
                style.Italic = DefaultableBoolean.False;
            }
            if (strikeout) {
                style.StrikeOutStyle = HighlightingStyleLineStyle.Solid;
            } else {
                style.StrikeOutStyle = HighlightingStyleLineStyle.None;
            }
            if (underline) {
                style.UnderlineStyle = HighlightingStyleLineStyle.Solid;
            } else {
                style.UnderlineStyle = HighlightingStyleLineStyle.None;
            }
        }

        private void resetAllDocumentLineColors() {
            resetDocumentLineColors(edFileA.Document);
            resetDocumentLineColors(edFileB.Document);
        }

        /// <summary>
        /// Only block lines are given a BackColor; anchor lines are left alone, since loadDiffs
        /// gave them only a border.
        /// </summary>
        private void resetDocumentLineColors(Document document) {
            DiffData data;
            foreach (DocumentLine line in document.Lines) {
                if (line.Tag != null) {
                    data = (DiffData)line.Tag;
                    if ((data.DiffMask & dmIsBlock) == dmIsBlock) {
                        if ((data.DiffMask & dmInsert) == dmInsert) {
                            line.BackColor = InsColor;
                        } else if ((data.DiffMask & dmDelete) == dmDelete) {
                            line.BackColor = DelColor;
                        } else {
                            line.BackColor = ModColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the drop-down closes with a normal selection: the chosen recent file is
        /// loaded and the diff redone. If loading throws, RefreshDiffs is not reached.
        /// </summary>
        private void cbFileA_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e) {
            if (e.CloseMode == DevExpress.XtraEditors.PopupCloseMode.Normal) {
                string sel = cbFileA.SelectedItem.ToString();
                selectFile(MasterSide.Left, sel);
                loadFile(MasterSide.Left, sel);
                RefreshDiffs();
            }
        }

        /// <summary>
        /// Same as the left combo handler, acting on the right side.
        /// </summary>
        private void cbFileB_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e) {
            if (e.CloseMode == DevExpress.XtraEditors.PopupCloseMode.Normal) {
                string sel = cbFileB.SelectedItem.ToString();
                selectFile(MasterSide.Right, sel);
                loadFile(MasterSide.Right, sel);
                RefreshDiffs();
            }
        }
    }
}
