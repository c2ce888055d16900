/*
 * Tests for the line and character diff engine: short texts go through Diff.DiffText or
 * Diff.DiffChars, and each returned Item's start positions and deleted and inserted counts are
 * checked. Cases cover single and separate changes, identical input, CRLF line endings, the trim,
 * space and case options, and the minimal size of the edit script.
 */
using System.Linq;
using Xunit;

namespace Quest.Toad.Diff.Tests {
    public class DiffEngineTests {
        /// <summary>
        /// A pipe stands for a line break, so "a|b" is the two lines a and b; the flags go on
        /// unchanged in the order trim, space, ignoreCase.
        /// </summary>
        private static Diff.Item[] Lines(string a, string b, bool trim = false, bool space = false, bool ignoreCase = false) {
            return Diff.DiffText(a.Replace('|', '\n'), b.Replace('|', '\n'), trim, space, ignoreCase);
        }

        private static void AssertItem(Diff.Item item, int startA, int deletedA, int startB, int insertedB) {
            // All four values are compared as one array, so a failure shows them side by side.
            Assert.Equal(new[] { startA, deletedA, startB, insertedB },
                new[] { item.StartA, item.deletedA, item.StartB, item.insertedB });
        }

        [Theory]
        [InlineData("a|b|c", "a|x|b|c", 1, 0, 1, 1)]    // insertion in the middle
        [InlineData("a|b", "a|b|c", 2, 0, 2, 1)]        // insertion at the end
        [InlineData("a|b|c|d", "a|d", 1, 2, 1, 0)]      // deletion
        [InlineData("a|b|c", "a|X|Y|c", 1, 1, 1, 2)]    // modification
        [InlineData("a|b|c|", "a|b|c", 3, 1, 3, 0)]     // trailing "\n" is an extra empty line
        public void SingleChange(string a, string b, int startA, int deletedA, int startB, int insertedB) {
            Diff.Item[] items = Lines(a, b);
            Assert.Single(items);
            AssertItem(items[0], startA, deletedA, startB, insertedB);
        }

        [Fact]
        public void SeparateRunsAreAscending() {
            Diff.Item[] items = Lines("a|b|c|d|e", "a|B|c|d|E|f");
            Assert.Equal(2, items.Length);
            AssertItem(items[0], 1, 1, 1, 1);
            AssertItem(items[1], 4, 1, 4, 2);
        }

        [Theory]
        [InlineData("a|b|c")]
        [InlineData("")]
        public void IdenticalTextsGiveNoItems(string text) {
            Assert.Empty(Lines(text, text));
        }

        [Fact]
        public void CrLfEqualsLf() {
            Assert.Empty(Diff.DiffText("a\r\nb\r\nc", "a\nb\nc", false, false, false));
        }

        [Theory]
        [InlineData("x|  foo bar |y", "x|foo bar|y", true, false, false)]
        [InlineData("x|foo bar|y", "x|f o o\tbar |y", false, true, false)]
        [InlineData("x|Foo BAR|y", "x|foo bar|y", false, false, true)]
        [InlineData("x| FOO  bar|y", "x|foobar|y", false, true, true)]
        public void OptionsHideDifferences(string a, string b, bool trim, bool space, bool ignoreCase) {
            // With the option set the texts match, but with no options only the middle line
            // differs, at index 1 in both.
            Assert.Empty(Lines(a, b, trim, space, ignoreCase));
            Diff.Item[] items = Lines(a, b);
            Assert.Single(items);
            AssertItem(items[0], 1, 1, 1, 1);
        }

        [Fact]
        public void TrimSpaceKeepsInnerSpace() {
            // Trimming strips only the ends, so the doubled inner space still counts as a change.
            Assert.Single(Lines("foo bar", "foo  bar", trim: true));
        }

        [Theory]
        [InlineData("abcdef", "abXdef", false, 2, 1, 2, 1)]
        [InlineData("abcdef", "abcXYdef", false, 3, 0, 3, 2)]
        [InlineData("abcdef", "aBcdEf", true, -1, 0, 0, 0)]
        public void DiffCharsMarksChangedChars(string a, string b, bool ignoreCase, int startA, int deletedA, int startB, int insertedB) {
            Diff.Item[] items = Diff.DiffChars(a, b, ignoreCase);
            // A negative startA marks the case where ignoring case hides every change; without it,
            // B and E form two separate items.
            if (startA < 0) {
                Assert.Empty(items);
                Assert.Equal(2, Diff.DiffChars(a, b, false).Length);
            } else {
                Assert.Single(items);
                AssertItem(items[0], startA, deletedA, startB, insertedB);
            }
        }

        [Fact]
        public void EditScriptIsMinimal() {
            Diff.Item[] items = Lines("a|b|c|a|b|b|a", "c|b|a|b|a|c");
            // The longest common subsequence has 4 lines, so a minimal script deletes 7-4 and
            // inserts 6-4, 5 in all.
            Assert.Equal(5, items.Sum(i => i.deletedA + i.insertedB));
        }
    }
}
