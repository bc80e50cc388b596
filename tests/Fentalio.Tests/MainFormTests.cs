using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Fentalio.Tests {
    public class MainFormTests : UiTest {
        [Fact]
        public void StartShowsTheConditionsOfGfdXml() {
            string dir = this.Tree("a/");
            SaveSetting(new[] { Folder(dir, true, false) }, "*.txt", "*.log");

            this.WithMainForm(main => {
                string text = Find<TextBox>(main, "textCondition").Text;
                Assert.Contains("フォルダ\t\t：" + dir, text);
                Assert.Contains("サブフォルダ対象\t：True", text);
                Assert.Contains("空フォルダ削除\t：False", text);
                Assert.Contains("*.txt", text);
                Assert.Contains("*.log", text);
            });
        }

        [Fact]
        public void StartWithoutGfdXmlOrWithoutPatternsShowsNoCondition() {
            this.WithMainForm(main =>
                Assert.Equal("条件が設定されていません", Find<TextBox>(main, "textCondition").Text));

            SaveSetting(new[] { Folder(this.Tree(), false, false) });
            this.WithMainForm(main =>
                Assert.Equal("条件が設定されていません", Find<TextBox>(main, "textCondition").Text));
        }

        [Fact]
        public void DeleteRemovesMatchingFilesAtEveryDepthAndFoldersLeftEmpty() {
            string root = this.Tree("a.txt", "keep.dat", "sub/b.txt", "sub/deep/c.txt", "sub/deep/keep.log",
                                    "only/d.txt", "empty/nested/");
            SaveSetting(new[] { Folder(root, true, true) }, "*.txt");

            this.WithMainForm(main => {
                Click(main, "buttonDelete");

                StatusStrip status = Find<StatusStrip>(main, "statusStripMain");
                ToolStripProgressBar progress = (ToolStripProgressBar)status.Items["toolStripProgressBarDelete"];
                Assert.Equal(4, progress.Maximum);
                Assert.Equal(4, progress.Value);
                Assert.Equal("削除が完了しました", status.Items["toolStripStatusLabelDelete"].Text);
            });

            string[] left = Directory.GetFileSystemEntries(root, "*", SearchOption.AllDirectories)
                .Select(p => p.Substring(root.Length + 1)).OrderBy(p => p).ToArray();
            Assert.Equal(new[] { "keep.dat", "sub", "sub/deep", "sub/deep/keep.log" }, left);
        }

        [Fact]
        public void ConfirmListsWhatWouldBeDeletedAndDeletesNothing() {
            string full = this.Tree("a.txt", "b.dat", "sub/c.txt");
            string empty = this.Tree();
            SaveSetting(new[] { Folder(full, true, true), Folder(empty, true, true) }, "*.txt", "a*");

            this.WithMainForm(main => {
                Click(main, "buttonConfirm");
                ConfirmForm confirm = Application.OpenForms.OfType<ConfirmForm>().Single();
                Assert.Same(main, confirm.Owner);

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

            Assert.Equal(3, Directory.GetFiles(full, "*", SearchOption.AllDirectories).Length);
            Assert.True(Directory.Exists(empty));
        }
    }
}
