using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Fentalio.Tests {
    public class SettingFormTests : UiTest {
        static string[] Folders(SettingForm dialog) {
            return Find<ListView>(dialog, "listViewFolder").Items.Cast<FolderListData>()
                .Select(i => i.path + " " + i.subfolder + " " + i.nonfile).ToArray();
        }

        static string[] Patterns(SettingForm dialog) {
            return Find<ListView>(dialog, "listViewFile").Items.Cast<FileListData>().Select(i => i.FileName).ToArray();
        }

        [Fact]
        public void OkSavesTheSettingsAndTheDialogOpensAgain() {
            string dir = this.Tree();
            string[] folders = null, patterns = null;

            this.WithMainForm(main => {
                this.WhenShown<SettingForm>(dialog => {
                    Find<TextBox>(dialog, "textFolder").Text = dir;
                    Find<CheckBox>(dialog, "checkBoxSubFolder").Checked = true;
                    Click(dialog, "buttonFolderSave");
                    Find<TextBox>(dialog, "textFile").Text = "*.tmp";
                    Click(dialog, "buttonFileSave");
                    Click(dialog, "buttonOk");
                });
                Click(main, "buttonSetting");
                Assert.Contains("フォルダ\t\t：" + dir, Find<TextBox>(main, "textCondition").Text);

                this.WhenShown<SettingForm>(dialog => {
                    folders = Folders(dialog);
                    patterns = Patterns(dialog);
                    Click(dialog, "buttonCancel");
                });
                Click(main, "buttonSetting");
            });

            Assert.Equal(new[] { dir + " True False" }, folders);
            Assert.Equal(new[] { "*.tmp" }, patterns);
            SettingCtrl saved = new SettingCtrl();
            saved.Load();
            Assert.Equal(dir, saved.folderList.Single().path);
            Assert.True(saved.folderList.Single().subfolder);
            Assert.Equal("*.tmp", saved.fileList.Single().FileName);
        }

        [Fact]
        public void CancelKeepsTheSettingsAsSaved() {
            string dir = this.Tree();
            SaveSetting(new[] { Folder(dir, false, false) }, "*.txt");
            string[] folders = null, patterns = null;

            this.WithMainForm(main => {
                this.WhenShown<SettingForm>(dialog => {
                    Find<ListView>(dialog, "listViewFolder").Items[0].Selected = true;
                    Find<TextBox>(dialog, "textFolder").Text = dir + "-changed";
                    Find<CheckBox>(dialog, "checkBoxSubFolder").Checked = true;
                    Click(dialog, "buttonFolderSave");
                    Find<TextBox>(dialog, "textFile").Text = "*.log";
                    Click(dialog, "buttonFileSave");
                    Click(dialog, "buttonCancel");
                });
                Click(main, "buttonSetting");

                this.WhenShown<SettingForm>(dialog => {
                    folders = Folders(dialog);
                    patterns = Patterns(dialog);
                    Click(dialog, "buttonCancel");
                });
                Click(main, "buttonSetting");
            });

            Assert.Equal(new[] { dir + " False False" }, folders);
            Assert.Equal(new[] { "*.txt" }, patterns);
        }
    }
}
