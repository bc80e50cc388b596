/*
 * Runs MainForm end to end through the UiTest helpers. Each test writes settings with SaveSetting
 * over temporary trees made by Tree, opens the main window with WithMainForm and reaches controls
 * by name. The tests check the condition text shown at start, what the delete button removes and
 * reports in the status strip, that deletion goes on past failures, and that the confirm button
 * lists targets without changing the disk. Disk checks placed after WithMainForm run once the
 * window has been closed and disposed.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Fentalio.Tests {
    public class MainFormTests : UiTest {
        [Fact]
        public void StartShowsTheConditionsOfGfdXml() {
            string dir = this.Tree("a/");
            // Tree("a/") creates a folder inside the new root. dir is that root, with subfolders
            // on and empty-folder deletion off.
            SaveSetting(new[] { Folder(dir, true, false) }, "*.txt", "*.log");

            this.WithMainForm(main => {
                string text = Find<TextBox>(main, "textCondition").Text;
                // Each condition line is a label, tabs, a full-width colon and the value, and the
                // flags appear as True or False.
                Assert.Contains("フォルダ\t\t：" + dir, text);
                Assert.Contains("サブフォルダ対象\t：True", text);
                Assert.Contains("空フォルダ削除\t：False", text);
                Assert.Contains("*.txt", text);
                Assert.Contains("*.log", text);
            });
        }

        [Fact]
        public void StartWithoutGfdXmlOrWithoutPatternsShowsNoCondition() {
            // No settings file exists yet, because the UiTest constructor deleted it.
            this.WithMainForm(main =>
                Assert.Equal("条件が設定されていません", Find<TextBox>(main, "textCondition").Text));

            // A folder saved with no patterns still counts as no condition at all.
            SaveSetting(new[] { Folder(this.Tree(), false, false) });
            this.WithMainForm(main =>
                Assert.Equal("条件が設定されていません", Find<TextBox>(main, "textCondition").Text));
        }

        [Fact]
        public void DeleteRemovesMatchingFilesAtEveryDepthAndFoldersLeftEmpty() {
            // With subfolders on, root holds four .txt files at different depths; flat adds x.txt
            // at its top, which makes five.
            string root = this.Tree("a.txt", "keep.dat", "sub/b.txt", "sub/deep/c.txt", "sub/deep/keep.log",
                                    "only/d.txt", "empty/nested/");
            string flat = this.Tree("x.txt", "empty/nested/");
            SaveSetting(new[] { Folder(root, true, true), Folder(flat, false, true) }, "*.txt");

            this.WithMainForm(main => {
                Click(main, "buttonDelete");

                StatusStrip status = Find<StatusStrip>(main, "statusStripMain");
                ToolStripProgressBar progress = (ToolStripProgressBar)status.Items["toolStripProgressBarDelete"];
                // 5 equals the count of .txt files in scope: a.txt, sub/b.txt, sub/deep/c.txt and
                // only/d.txt under root, plus x.txt in flat.
                Assert.Equal(5, progress.Maximum);
                Assert.Equal(5, progress.Value);
                Assert.Equal("削除が完了しました", status.Items["toolStripStatusLabelDelete"].Text);
            });

            string[] left = Directory.GetFileSystemEntries(root, "*", SearchOption.AllDirectories)
                .Select(p => p.Substring(root.Length + 1)).OrderBy(p => p).ToArray();
            // "only" goes because removing d.txt leaves it empty, and "empty" goes with its nested
            // folder. "sub" and "sub/deep" stay because keep.log is still inside.
            Assert.Equal(new[] { "keep.dat", "sub", "sub/deep", "sub/deep/keep.log" }, left);
            // Without subfolders, only the configured folder itself is checked for emptiness.
            Assert.Equal(new[] { Path.Combine(flat, "empty") }, Directory.GetFileSystemEntries(flat));
            Assert.True(Directory.Exists(Path.Combine(flat, "empty", "nested")));
        }

        [Fact]
        public void DeleteGoesOnPastAFileItCannotDeleteAndAFolderAlreadyGone() {
            // Neither folder is searched below its top, and both delete empty folders.
            string root = this.Tree("a.txt", "b.txt", "c.txt");
            string gone = this.Tree("d.txt");
            string locked = Path.Combine(root, "b.txt");
            SaveSetting(new[] { Folder(root, false, true), Folder(gone, false, true) }, "*.txt");
            // Immutable, so that even root cannot delete it.
            Chattr("+i", locked);
            // The finally block clears the flag even when an assertion fails, so that Dispose can
            // still delete the tree.
            try {
                this.WithMainForm(main => {
                    Click(main, "buttonDelete");
                    StatusStrip status = Find<StatusStrip>(main, "statusStripMain");
                    Assert.Equal("削除できないものがありました", status.Items["toolStripStatusLabelDelete"].Text);
                    // gone held only d.txt, so after its removal the configured folder itself was
                    // empty and was removed.
                    Assert.False(Directory.Exists(gone));

                    // The folder that the first pass removed is passed over now.
                    Click(main, "buttonDelete");
                });
            } finally {
                Chattr("-i", locked);
            }
            // The locked file is the only one left, which also keeps root from being removed as an
            // empty folder.
            Assert.Equal(new[] { locked }, Directory.GetFiles(root));
        }

        /// <summary>
        /// Runs the chattr tool and fails the test unless it exits with 0. Changing the immutable
        /// flag needs privileges that not every user has.
        /// </summary>
        static void Chattr(string flag, string path) {
            using (Process chattr = Process.Start("chattr", flag + " " + path)) {
                chattr.WaitForExit();
                Assert.Equal(0, chattr.ExitCode);
            }
        }

        [Fact]
        public void ConfirmListsWhatWouldBeDeletedAndDeletesNothing() {
            // Two patterns match a.txt, but the expected list names it once; b.dat matches neither
            // pattern.
            string full = this.Tree("a.txt", "b.dat", "sub/c.txt");
            string empty = this.Tree();
            SaveSetting(new[] { Folder(full, true, true), Folder(empty, true, true) }, "*.txt", "a*");

            this.WithMainForm(main => {
                Click(main, "buttonConfirm");
                // Single requires exactly one open ConfirmForm, and Owner ties it to the main
                // window.
                ConfirmForm confirm = Application.OpenForms.OfType<ConfirmForm>().Single();
                Assert.Same(main, confirm.Owner);

                // Only the first six lines are compared. The empty line separates the file section
                // from the folder section.
                string[] lines = Find<TextBox>(confirm, "textList").Lines;
                Assert.Equal(new[] {
                    "削除ファイル",
                    Path.Combine(full, "a.txt"),
                    Path.Combine(full, "sub", "c.txt"),
                    "",
                    "削除フォルダ",
                    empty,
                }, lines.Take(6));
            });

            // All three files and the empty folder are still there, so confirming has deleted
            // nothing.
            Assert.Equal(3, Directory.GetFiles(full, "*", SearchOption.AllDirectories).Length);
            Assert.True(Directory.Exists(empty));
        }
    }
}
