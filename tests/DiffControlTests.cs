/*
 * Tests a diff control as a host would use it: shown in a real form, driven through its public
 * members, and checked through what its two editor panes, combo boxes, scroll bars and panels
 * expose. Each test gets a fresh form and control from the constructor, and the form is disposed
 * afterwards. Helpers find named children, build texts and temporary files, read the text under
 * span indicators, and call protected Control methods by reflection to simulate mouse, click and
 * help events. Parallel test runs are turned off for the whole assembly, so only one form at a
 * time is shown, pumped and given the screen cursor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.ComponentModel;
using ActiproSoftware.SyntaxEditor;
using DevExpress.XtraEditors;
using Quest.Toad.Editor;
using Quest.Toad.Exceptions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quest.Toad.Diff.Tests {
    /// <summary>
    /// Drives DiffControl as a host does: shown in a form, through its public members, reading
    /// what its panes hold through theirs.
    /// </summary>
    public sealed class DiffControlTests : IDisposable {
        private readonly Form form = new Form();
        private readonly DiffControl control = new DiffControl();
        private readonly SyntaxEditor edFileA;
        private readonly SyntaxEditor edFileB;

        /// <summary>
        /// The form is shown and pending messages are pumped once before the panes are looked up.
        /// This lets the control create its handles and lay itself out at 800x500 before any test
        /// reads widths or scroll positions.
        /// </summary>
        public DiffControlTests() {
            form.ClientSize = new Size(800, 500);
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            edFileA = Find<SyntaxEditor>("edFileA");
            edFileB = Find<SyntaxEditor>("edFileB");
        }

        public void Dispose() {
            form.Dispose();
        }

        /// <summary>
        /// The search covers all descendants. Single throws on zero or several matches, so a
        /// renamed or duplicated child fails the test at the lookup, not later.
        /// </summary>
        private T Find<T>(string name) where T : Control {
            return (T)control.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Lines are joined with "\n" and there is no trailing newline. For example, Lines(3, i
        /// =&gt; "a" + i) gives "a0\na1\na2".
        /// </summary>
        private static string Lines(int count, Func<int, string> line) {
            return string.Join("\n", Enumerable.Range(0, count).Select(line));
        }

        private static string TempFile(string text) {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        private static string[] Marks(SyntaxEditor editor, string layer) {
            Document document = editor.Document;
            return document.SpanIndicatorLayers[layer].Select(span => document.Text.Substring(span.Offset, span.Length)).ToArray();
        }

        /// <summary>
        /// Finds a non-public instance method on Control whose single parameter type is the runtime
        /// type of e. Invoking it dispatches virtually, so any override in the target's class runs.
        /// </summary>
        private static void Call(Control target, string method, EventArgs e) {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
        }

        private int CenterLine(SyntaxEditor editor) {
            return editor.SelectedView.FirstVisibleDisplayLineIndex + editor.SelectedView.VisibleDisplayLineCount / 2 - 1;
        }

        [Fact]
        public void CompareFilesMarksEveryKindOfChange() {
            string a = TempFile("same\ndeleted\nsame\nline one\nsame\nend"), b = TempFile("same\nsame\nline 1\nsame\ninserted\nend");
            control.CompareFiles(a, b);
            Assert.Equal(new[] { a, b }, new[] { Find<ComboBoxEdit>("cbFileA").Text, Find<ComboBoxEdit>("cbFileB").Text });
            Assert.Equal(new object[] { b, a }, Find<ComboBoxEdit>("cbFileA").Properties.Items.Take(2));
            Assert.Equal(new[] { Color.Empty, Color.LightSalmon, Color.Empty, Color.PaleTurquoise, Color.Empty, Color.Empty },
                edFileA.Document.Lines.Select(line => line.BackColor));
            Assert.Equal(new[] { Color.Empty, Color.Empty, Color.PaleTurquoise, Color.Empty, Color.PaleGreen, Color.Empty },
                edFileB.Document.Lines.Select(line => line.BackColor));
            Assert.Equal(Color.Black, edFileB.Document.Lines[1].BorderTopColor);
            Assert.Equal(Color.Black, edFileA.Document.Lines[5].BorderTopColor);
            Assert.Equal(new[] { "one" }, Marks(edFileA, "CharDiffLayer"));
            Assert.Equal(new[] { "1" }, Marks(edFileB, "CharDiffLayer"));
        }

        /// <summary>
        /// Comparing again with the sides swapped moves a to the front, and each path still appears
        /// only once.
        /// </summary>
        [Fact]
        public void SecondCompareOfAFileListsItOnce() {
            string a = TempFile("x"), b = TempFile("y");
            control.CompareFiles(a, b);
            control.CompareFiles(b, a);
            Assert.Equal(new object[] { a, b }, Find<ComboBoxEdit>("cbFileB").Properties.Items.Take(2));
            Assert.Single(Find<ComboBoxEdit>("cbFileB").Properties.Items, a);
        }

        /// <summary>
        /// Descriptions replace file names in the combos, and string comparisons leave the
        /// recent-file count unchanged.
        /// </summary>
        [Fact]
        public void CompareStringsShowsDescriptionsAndKeepsThemOutOfTheRecentList() {
            int recent = Find<ComboBoxEdit>("cbFileA").Properties.Items.Count;
            control.CompareStrings("a\nb", "Old", "a\nB", "New");
            Assert.Equal("Old", Find<ComboBoxEdit>("cbFileA").Text);
            Assert.Equal("New", Find<ComboBoxEdit>("cbFileB").Text);
            Assert.Equal(Color.PaleTurquoise, edFileB.Document.Lines[1].BackColor);
            control.CompareStrings("a", "b");
            Assert.Equal(recent, Find<ComboBoxEdit>("cbFileA").Properties.Items.Count);
        }

        /// <summary>
        /// The new right text is diffed against the existing left "a\nb", so only the added "c" is
        /// green.
        /// </summary>
        [Fact]
        public void AddRightSideStringDiffsAgainstTheLeft() {
            control.CompareStrings("a\nb", "a\nx");
            control.AddRightSideString("a\nb\nc", "Right");
            Assert.Equal("Right", Find<ComboBoxEdit>("cbFileB").Text);
            Assert.Equal(new[] { Color.Empty, Color.Empty, Color.PaleGreen }, edFileB.Document.Lines.Select(line => line.BackColor));
        }

        [Theory]
        [InlineData("  a\t", "a", true, false, false)]
        [InlineData("a b c", "abc", false, true, false)]
        [InlineData("Select", "SELECT", false, false, true)]
        public void OptionsHideWhiteSpaceAndCaseDifferences(string lineA, string lineB, bool trim, bool ignoreSpaces, bool ignoreCase) {
            control.CompareStrings(lineA + "\nx", lineB + "\nx");
            Assert.NotNull(edFileA.Document.Lines[0].Tag);
            control.TrimSpaces = trim;
            control.IgnoreSpaces = ignoreSpaces;
            control.IgnoreCase = ignoreCase;
            control.RefreshDiffs();
            Assert.All(edFileA.Document.Lines.Concat(edFileB.Document.Lines), line => Assert.Null(line.Tag));
        }

        [Fact]
        public void NextAndPrevDiffCentreTheChangeInBothPanes() {
            string a = Lines(100, i => "line " + i);
            control.CompareStrings(a, a.Replace("line 20\n", "twenty\n").Replace("line 60\n", "sixty\n"));
            control.NextDiff();
            Assert.Equal(20, CenterLine(edFileA));
            control.NextDiff();
            Assert.Equal(60, CenterLine(edFileA));
            Assert.Equal(60, CenterLine(edFileB));
            control.PrevDiff();
            Assert.Equal(20, CenterLine(edFileA));
            Assert.Equal(20, CenterLine(edFileB));
        }

        /// <summary>
        /// Swapping is unavailable before any comparison. After a swap, the left pane's changed
        /// line is "right".
        /// </summary>
        [Fact]
        public void SwapSidesExchangesTextsAndNames() {
            Assert.False(control.CanSwapSides);
            control.CompareStrings("left\nx", "L", "right\nx", "R");
            control.SwapSides();
            Assert.Equal(new[] { "right\nx", "left\nx" }, new[] { edFileA.Document.Text, edFileB.Document.Text });
            Assert.Equal(new[] { "R", "L" }, new[] { Find<ComboBoxEdit>("cbFileA").Text, Find<ComboBoxEdit>("cbFileB").Text });
            Assert.Equal(new[] { "right" }, Marks(edFileA, "LineDiffLayer"));
        }

        [Fact]
        public void PickingARecentFileLoadsItAndDismissingDoesNothing() {
            string a = TempFile("one\ntwo"), b = TempFile("one\n2");
            control.CompareFiles(a, b);
            ComboBoxEdit cbFileA = Find<ComboBoxEdit>("cbFileA");
            // The drop-down button is the one not labelled "...", which is the Combo kind.
            Button dropDownButton = cbFileA.Controls.OfType<Button>().First(button => button.Text != "...");
            dropDownButton.PerformClick();
            // Closing for any reason other than an item click counts as a dismissal, and the left
            // text must stay as loaded.
            cbFileA.ContextMenuStrip.Close(ToolStripDropDownCloseReason.AppClicked);
            Assert.Equal("one\ntwo", edFileA.Document.Text);
            dropDownButton.PerformClick();
            // Picking b puts b on both sides, so no line in the left pane is marked.
            cbFileA.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == b).PerformClick();
            Assert.Equal(new[] { b, "one\n2" }, new[] { cbFileA.Text, edFileA.Document.Text });
            Assert.All(edFileA.Document.Lines, line => Assert.Null(line.Tag));
        }

        [Fact]
        public void ScrollingOnePaneKeepsTheOtherAlignedChangeByChange() {
            string b = Lines(100, i => "line " + i + new string('-', 200));
            string a = b.Replace("line 30-", string.Join("\n", Enumerable.Range(0, 10).Select(i => "gone " + i)) + "\nline 30-");
            control.CompareStrings(a, b);
            ActiproSoftware.WinUICore.ScrollBar vsbFileA = Find<ActiproSoftware.WinUICore.ScrollBar>("vsbFileA");
            while (CenterLine(edFileA) < 45) {
                vsbFileA.Value++;
            }
            Assert.Equal(35, CenterLine(edFileB));
            Find<ActiproSoftware.WinUICore.ScrollBar>("vsbFileB").Value++;
            // One step on the right scroll bar moves both panes one line, so the 10-line offset is
            // kept.
            Assert.Equal(new[] { 46, 36 }, new[] { CenterLine(edFileA), CenterLine(edFileB) });
            edFileA.SelectedView.FirstVisibleX = 40;
            Assert.Equal(40, edFileB.SelectedView.FirstVisibleX);
        }

        [Fact]
        public void SplitterDragAndResizeKeepTheProportion() {
            Control pnlLeft = Find<Control>("pnlLeft"), pnlCenter = Find<Control>("pnlCenter");
            // The left panel starts at half of the width left after the centre strip, allowing one
            // pixel for an odd remainder.
            Assert.InRange(pnlLeft.Width, (control.Width - pnlCenter.Width) / 2 - 1, (control.Width - pnlCenter.Width) / 2);
            int width = pnlLeft.Width;
            // The screen's own pointer is kept off the centre strip, which moves during the drag.
            Cursor.Position = Point.Empty;
            Call(pnlCenter, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 10, 0));
            // Moving from x 20 to x 60 is a 40-pixel drag. The sleeps and pumps let the move be
            // handled before the button is released.
            Call(pnlCenter, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 60, 10, 0));
            for (int tick = 0; tick < 5; tick++) {
                System.Threading.Thread.Sleep(60);
                Application.DoEvents();
            }
            Call(pnlCenter, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 20, 10, 0));
            Assert.Equal(width + 40, pnlLeft.Width);
            // A click on another point of the grip, with no movement, leaves the split where it is.
            Call(pnlCenter, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 25, 10, 0));
            Call(pnlCenter, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 25, 10, 0));
            Assert.Equal(width + 40, pnlLeft.Width);
            // After resizing to 1000 wide, the left share of the width must match to two decimal
            // places.
            double proportion = (double)pnlLeft.Width / control.Width;
            form.ClientSize = new Size(1000, 500);
            Assert.Equal(proportion, (double)pnlLeft.Width / control.Width, 2);
        }

        /// <summary>
        /// Clicks the inserted-line legend and, once its modal dialog is up, picks a colour (as the
        /// colour dialog would), optionally presses Default and Bold, then closes with the button.
        /// </summary>
        private void EditInsertStyle(Color color, bool useDefault, string closeButton) {
            // Clicking the legend opens a modal dialog and blocks until it closes. Timer ticks
            // still run inside that dialog's message loop, so the timer polls every 50 ms for the
            // dialog. It stops on the first hit so the edits happen once.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate {
                DiffStyleDialog dialog = Application.OpenForms.OfType<DiffStyleDialog>().FirstOrDefault();
                if (dialog != null) {
                    timer.Stop();
                    dialog.Controls.Find("pnlColor", false)[0].BackColor = color;
                    ((CheckBox)dialog.Controls.Find("chkBold", false)[0]).Checked = true;
                    if (useDefault) {
                        ((Button)dialog.Controls.Find("btnDefault", false)[0]).PerformClick();
                    }
                    ((Button)dialog.Controls.Find(closeButton, false)[0]).PerformClick();
                }
            };
            timer.Start();
            // Sends the click to the inserted-line legend.
            Call(Find<Control>("pnlInsLegend"), "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void LegendDialogAppliesTheStyleDefaultRestoresAndCancelKeeps() {
            control.CompareStrings("a", "a\nnew");
            // Keeps a reference to the style of the first inserted-line span, so later changes can
            // be read from the same object.
            HighlightingStyle style = ((HighlightingStyleSpanIndicator)edFileB.Document.SpanIndicatorLayers["LineDiffLayer"][0].Indicator).Style;
            EditInsertStyle(Color.Red, false, "btnCancel");
            // Cancel leaves both the line colour and the style's bold setting as they were.
            Assert.Equal(new object[] { Color.PaleGreen, DefaultableBoolean.Default }, new object[] { edFileB.Document.Lines[1].BackColor, style.Bold });
            try {
                EditInsertStyle(Color.Red, false, "btnOK");
                Assert.Equal(new object[] { Color.Red, Color.Red, DefaultableBoolean.True, HighlightingStyleLineStyle.None, HighlightingStyleLineStyle.None },
                    new object[] { edFileB.Document.Lines[1].BackColor, style.BackColor, style.Bold, style.StrikeOutStyle, style.UnderlineStyle });
            } finally {
                // This pass presses Default, so the style is restored even when an earlier assert
                // fails.
                EditInsertStyle(Color.Red, true, "btnOK");
            }
            Assert.Equal(Color.PaleGreen, edFileB.Document.Lines[1].BackColor);
        }

        [Fact]
        public void SetSyntaxLanguageSharesTheLanguageOfTheKey() {
            control.SetSyntaxLanguage("SQL");
            // Both panes must hold the very instance that LanguageForKey returns for "SQL", not
            // copies.
            Assert.Same(EditorLanguages.LanguageForKey("SQL"), edFileA.Document.Language);
            Assert.Same(edFileA.Document.Language, edFileB.Document.Language);
        }

        [Fact]
        public void MissingFileThrowsInformationException() {
            // A random GUID name in the temp folder refers to no existing file. The exception
            // message must name that path.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            InformationException ex = Assert.Throws<InformationException>(() => control.CompareFiles(missing, missing));
            Assert.Contains(missing, ex.Message);
        }

        [Fact]
        public void F1OnAPaneIsAnsweredByTheControlsHelpTopic() {
            HelpEventArgs e = new HelpEventArgs(Point.Empty);
            // Setting Handled shows the pane's F1 request was answered by the control.
            Call(edFileA, "OnHelpRequested", e);
            Assert.True(e.Handled);
        }

        [Fact]
        public void InsertionAtTheEndIsMarkedOnTheLastLine() {
            // Lines inserted after the last common line are marked by a top border on the left's
            // last line (index 1).
            control.CompareStrings("a\nb", "a\nb\nc\nd");
            Assert.Equal(Color.Black, edFileA.Document.Lines[1].BorderTopColor);
            Assert.Equal(new[] { Color.Empty, Color.Empty, Color.PaleGreen, Color.PaleGreen }, edFileB.Document.Lines.Select(line => line.BackColor));
        }

        [Fact]
        public void ScrollBarStopsWithTheLastLineAtTheBottomAndShortTextsDisableIt() {
            // Compared before the form shows, as the example host does.
            form.Hide();
            control.CompareStrings(Lines(200, i => "a" + i), Lines(200, i => "b" + i));
            form.Show();
            ActiproSoftware.WinUICore.ScrollBar vsbFileA = Find<ActiproSoftware.WinUICore.ScrollBar>("vsbFileA");
            // A value past the end is clamped, leaving the last of the 200 lines at the bottom of
            // the view.
            vsbFileA.Value = 1000;
            Assert.Equal(200 - edFileA.SelectedView.VisibleDisplayLineCount, edFileA.SelectedView.FirstVisibleDisplayLineIndex);
            // A one-line comparison disables the bar and scrolls back to the first line.
            control.CompareStrings("a", "b");
            Assert.False(vsbFileA.Enabled);
            Assert.Equal(0, edFileA.SelectedView.FirstVisibleDisplayLineIndex);
        }

        [Fact]
        public void EmptySideGivesNoDiff() {
            // With an empty left side, no line on the right is tagged as a difference.
            control.CompareStrings("", "a\nb");
            Assert.All(edFileB.Document.Lines, line => Assert.Null(line.Tag));
        }
    }
}
