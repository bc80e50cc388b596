/*
 * A dialog that edits the folder list and the file-pattern list held by a SettingCtrl. The
 * constructor loads the saved settings, and the Load event copies every entry into the two list
 * views as new row objects, so edits touch only those copies. Each group works as inputs plus a
 * list: selecting a row fills the inputs, New clears them and the selection, Save appends a row or
 * overwrites the selected one, and Delete removes the selected row. OK replaces the SettingCtrl
 * lists with the list-view rows and writes the file; Cancel leaves the stored lists unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fentalio
{
    // 削除対象設定
    public partial class SettingForm : Form
    {

        /// <summary>
        /// 設定情報格納エリア
        /// </summary>
        public SettingCtrl Setting { get; set; }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SettingForm()
        {
            InitializeComponent();
            // Settings are read from disk when the form is created, before the Load event displays
            // them.
            Setting = new SettingCtrl();
            Setting.Load();
        }

        /// <summary>
        /// 起動時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingForm_Load(object sender, EventArgs e)
        {
            LoadFromSetting();
        }

        /// <summary>
        /// 設定ファイルの保存を行う
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Order matters: the rows are copied into Setting before Save writes the file, so the
            // file matches what is on screen. A DialogResult of OK then lets the caller of
            // ShowDialog see that the dialog was accepted.
            SaveToSetting();
            Setting.Save();
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 設定を保存する
        /// </summary>
        private void SaveToSetting()
        {
            // New lists are built and filled with the list-view row objects themselves, so after
            // OK the stored entries are the same instances shown in the dialog.
            Setting.folderList =new List<FolderListData>();
            Setting.fileList = new List<FileListData>();

            foreach (FolderListData item in listViewFolder.Items)
            {
                Setting.folderList.Add(item);
            }

            foreach (FileListData item in listViewFile.Items)
            {
                Setting.fileList.Add(item);
            }
        }

        /// <summary>
        /// 設定からリストに反映する
        /// </summary>
        private void LoadFromSetting()
        {
            // Items are cleared first so that a repeated load does not duplicate rows; the null
            // checks cover the public list fields being set to null.
            listViewFolder.Items.Clear();
            if (Setting.folderList != null)
            {
                foreach (FolderListData item in Setting.folderList)
                {
                    // 編集はコピーに行い、OK までは設定に反映しない
                    listViewFolder.Items.Add(new FolderListData { path = item.path, subfolder = item.subfolder, nonfile = item.nonfile });
                }
            }
            ListViewAutoFit(listViewFolder);

            listViewFile.Items.Clear();
            if (Setting.fileList != null)
            {
                foreach (FileListData item in Setting.fileList)
                {
                    // Rows are copied for the same reason as the folder rows: edits in the list
                    // view must not change Setting before OK.
                    listViewFile.Items.Add(new FileListData { FileName = item.FileName });
                }
            }
            ListViewAutoFit(listViewFile);
        }

        /// <summary>
        /// フォルダ参照ボタン押下時処理
        /// </summary>
        private void buttonFolder_Click(object sender, EventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
            {
                // Only existing folders can be picked. A cancelled dialog leaves the text box as
                // it was.
                dlg.ShowNewFolderButton = false;
                dlg.Description = "削除対象となるフォルダを選択してください";

                System.Windows.Forms.DialogResult result = dlg.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    textFolder.Text = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// フォルダ設定新規ボタン押下時処理
        /// </summary>
        private void buttonFolderNew_Click(object sender, EventArgs e)
        {
            // Clearing the inputs and every selection puts the group in add mode, because Save
            // treats no selection as a new entry.
            textFolder.Text = string.Empty;
            checkBoxSubFolder.Checked = false;
            checkBoxFolderNoData.Checked = false;

            foreach (ListViewItem item in listViewFolder.Items)
            {
                item.Selected = false;
            }

        }

        /// <summary>
        /// フォルダ設定保存ボタン押下時処理
        /// </summary>
        private void buttonFolderSave_Click(object sender, EventArgs e)
        {
            //重複チェック（上書きのときは選択中の行を除く）
            foreach (FolderListData item in listViewFolder.Items)
            {
                // This is a culture-sensitive, case-sensitive match on path text. The selected row
                // is skipped, so saving it unchanged is allowed, but C:\a and C:\A, or C:\a and
                // C:\a\, count as different folders.
                if (!item.Selected && item.path.CompareTo(textFolder.Text) ==0)
                {
                    MessageBox.Show("同じフォルダが登録されています。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // With no selection a row is added; otherwise the single selected row is overwritten
            // (MultiSelect is off). Empty text is not rejected, so it adds a row with an empty
            // path.
            if (listViewFolder.SelectedItems.Count == 0)
            {
                //新規追加
                FolderListData listItem = new FolderListData();
                listItem.path = textFolder.Text;
                listItem.subfolder = checkBoxSubFolder.Checked;
                listItem.nonfile = checkBoxFolderNoData.Checked;
                listViewFolder.Items.Add(listItem);
            }
            else
            {
                //上書き
                FolderListData listItem = (FolderListData)listViewFolder.SelectedItems[0];
                listItem.path = textFolder.Text;
                listItem.subfolder = checkBoxSubFolder.Checked;
                listItem.nonfile = checkBoxFolderNoData.Checked;
            }
            ListViewAutoFit(listViewFolder);
        }

        /// <summary>
        /// ListView の表示幅を内容に自動的に合わせる
        /// </summary>
        /// <param name="ctrl"></param>
        private void ListViewAutoFit(ListView ctrl)
        {
            foreach (ColumnHeader column in ctrl.Columns)
            {
                // -2 makes the ListView size a column to fit the wider of its header and its
                // content, and it stretches the last column to fill the remaining width.
                column.Width = -2; //ColumnWidth.Auto
            }
        }

        /// <summary>
        /// フォルダ設定 削除ボタン押下時
        /// </summary>
        private void buttonFolderDelete_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this removes at most one row.
            foreach (ListViewItem item in listViewFolder.SelectedItems)
            {
                item.Remove();
            }


        }

        /// <summary>
        /// フォルダ設定　選択変更
        /// </summary>
        private void listViewFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first selected row is copied into the inputs. When the selection is
            // cleared, the inputs keep their last values.
            foreach (FolderListData item in listViewFolder.SelectedItems)
            {
                textFolder.Text = item.path;
                checkBoxSubFolder.Checked = item.subfolder;
                checkBoxFolderNoData.Checked = item.nonfile;

                break;
            }
        }

        /// <summary>
        /// 検索対象設定　新規ボタン押下時
        /// </summary>
        private void buttonFileNew_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewFile.Items)
            {
                item.Selected = false;
            }

            textFile.Text = string.Empty;
        }

        /// <summary>
        /// 検索対象設定 保存ボタン押下時
        /// </summary>
        private void buttonFileSave_Click(object sender, EventArgs e)
        {
            // Duplicates are checked only in add mode, using ordinal == comparison; the overwrite
            // branch stores the text as it is.
            if (listViewFile.SelectedItems.Count == 0)
            {
                //新規追加

                //重複チェック
                foreach (FileListData item in listViewFile.Items)
                {
                    if (item.FileName == textFile.Text)
                    {
                        MessageBox.Show("同じパターンが登録されています。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                FileListData listItem = new FileListData();
                listItem.FileName = textFile.Text;
                listViewFile.Items.Add(listItem);
            }
            else
            {
                //上書き
                FileListData listItem = (FileListData)listViewFile.SelectedItems[0];
                listItem.FileName = textFile.Text;
            }
        }

        /// <summary>
        /// 検索対象設定 削除ボタン押下時
        /// </summary>
        private void buttonFileDelete_Click(object sender, EventArgs e)
        {
            // Only the first selected row is removed; the break ends the loop right after the
            // removal.
            foreach (FileListData item in listViewFile.SelectedItems)
            {
                item.Remove();
                break;
            }
        }

        /// <summary>
        /// フォルダリスト情報を取得する
        /// </summary>
        /// <returns></returns>
        public List<FolderListData> GetFolderList()
        {
            // Returns the list held by Setting. After OK it holds the list-view row objects;
            // otherwise it holds what Load read from the file.
            return Setting.folderList;
        }

        /// <summary>
        /// ファイルリスト情報を取得する
        /// </summary>
        /// <returns></returns>
        public List<FileListData> GetFileList()
        {
            return Setting.fileList;
        }

        /// <summary>
        /// Works like the folder handler: the first selected pattern fills the text box, and
        /// clearing the selection leaves the text unchanged.
        /// </summary>
        private void listViewFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (FileListData item in listViewFile.SelectedItems)
            {
                textFile.Text = item.FileName;
                break;
            }
        }

    }
}
