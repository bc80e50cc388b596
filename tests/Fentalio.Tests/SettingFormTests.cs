/*
 * Drives the settings dialog from MainForm. WhenShown is armed before the click on buttonSetting,
 * and its callback edits the dialog and closes it with OK or CANCEL. Reopen reads both lists back
 * from a fresh dialog, and the OK test also reloads the file through SettingCtrl, so what the
 * dialog shows and what is saved are both checked.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Fentalio.Tests {
    public class SettingFormTests : UiTest {
        static string[] Folders(SettingForm dialog) {
            // The items are cast to FolderListData, so each row of the list view is one folder
            // entry. It is rendered as path, subfolder flag and empty-folder flag, in the same
            // format SettingCtrlTests uses.
            return Find<ListView>(dialog, "listViewFolder").Items.Cast<FolderListData>()
                .Select(i => i.path + " " + i.subfolder + " " + i.nonfile).ToArray();
        }

        static string[] Patterns(SettingForm dialog) {
            return Find<ListView>(dialog, "listViewFile").Items.Cast<FileListData>().Select(i => i.FileName).ToArray();
        }

        /// <summary>Opens 設定 again, reads its folder and pattern lists and closes it with CANCEL.</summary>
        string[][] Reopen(MainForm main) {
            string[][] lists = null;
            // The callback sets lists, and the test reads lists only after the click on
            // buttonSetting has returned, when the dialog has been cancelled.
            this.WhenShown<SettingForm>(dialog => {
                lists = new[] { Folders(dialog), Patterns(dialog) };
                Click(dialog, "buttonCancel");
            });
            Click(main, "buttonSetting");
            return lists;
        }

        [Fact]
        public void OkSavesTheSettingsAndTheDialogOpensAgain() {
            string dir = this.Tree();
            string[][] lists = null;

            this.WithMainForm(main => {
                this.WhenShown<SettingForm>(dialog => {
                    // Fills the folder fields and commits them with buttonFolderSave, then does
                    // the same for a pattern, before confirming with OK.
                    Find<TextBox>(dialog, "textFolder").Text = dir;
                    Find<CheckBox>(dialog, "checkBoxSubFolder").Checked = true;
                    Click(dialog, "buttonFolderSave");
                    Find<TextBox>(dialog, "textFile").Text = "*.tmp";
                    Click(dialog, "buttonFileSave");
                    Click(dialog, "buttonOk");
                });
                Click(main, "buttonSetting");
                // After OK the main window's condition text already shows the new folder, before
                // the dialog is reopened.
                Assert.Contains("フォルダ\t\t：" + dir, Find<TextBox>(main, "textCondition").Text);
                lists = this.Reopen(main);
            });

            Assert.Equal(new[] { dir + " True False" }, lists[0]);
            Assert.Equal(new[] { "*.tmp" }, lists[1]);
            SettingCtrl saved = new SettingCtrl();
            saved.Load();
            // Single also proves that exactly one folder and one pattern were written.
            Assert.Equal(dir, saved.folderList.Single().path);
            Assert.True(saved.folderList.Single().subfolder);
            Assert.Equal("*.tmp", saved.fileList.Single().FileName);
        }

        [Fact]
        public void CancelKeepsTheSettingsAsSaved() {
            string dir = this.Tree();
            SaveSetting(new[] { Folder(dir, false, false) }, "*.txt");
            string[][] lists = null;

            this.WithMainForm(main => {
                this.WhenShown<SettingForm>(dialog => {
                    // Changes the first folder and adds a pattern. Cancel must leave both lists as
                    // saved: one folder with both flags False, and the single pattern *.txt.
                    Find<ListView>(dialog, "listViewFolder").Items[0].Selected = true;
                    Find<TextBox>(dialog, "textFolder").Text = dir + "-changed";
                    Find<CheckBox>(dialog, "checkBoxSubFolder").Checked = true;
                    Click(dialog, "buttonFolderSave");
                    Find<TextBox>(dialog, "textFile").Text = "*.log";
                    Click(dialog, "buttonFileSave");
                    Click(dialog, "buttonCancel");
                });
                Click(main, "buttonSetting");
                lists = this.Reopen(main);
            });

            Assert.Equal(new[] { dir + " False False" }, lists[0]);
            Assert.Equal(new[] { "*.txt" }, lists[1]);
        }
    }
}
