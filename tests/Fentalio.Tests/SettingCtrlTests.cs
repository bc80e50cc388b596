/*
 * Saves two folders with mixed flags and two patterns, some with non-ASCII text, then loads them
 * into a new SettingCtrl. The test expects every value back in the same order.
 */
using System.Linq;
using Xunit;

namespace Fentalio.Tests {
    public class SettingCtrlTests : UiTest {
        [Fact]
        public void SaveThenLoadGivesBackFoldersFlagsAndPatterns() {
            SaveSetting(new[] { Folder("/tmp/削除対象/ログ", true, false), Folder("/tmp/b", false, true) },
                        "*.txt", "古い*.log");

            SettingCtrl loaded = new SettingCtrl();
            loaded.Load();

            Assert.Equal(new[] { "/tmp/削除対象/ログ True False", "/tmp/b False True" },
                         loaded.folderList.Select(f => f.path + " " + f.subfolder + " " + f.nonfile));
            Assert.Equal(new[] { "*.txt", "古い*.log" }, loaded.fileList.Select(f => f.FileName));
        }
    }
}
