/*
 * Shows the delete conditions held by the settings form and deletes the files and folders they
 * match. Both the confirm and delete buttons rebuild a DeleteListCtrl from the current folder list
 * and search patterns by scanning the disk. Confirm hands that list to a separate window. Delete
 * removes the listed files, then walks each folder marked for empty-folder removal and deletes the
 * folders that have become empty. mSettingForm is created on Load, and every later read of the
 * conditions depends on it. mDeleteError is shared between the two deletion passes and decides the
 * final status message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace Fentalio {
    public class MainForm : Form {
        // 削除条件を設定していないとき
        const string NON_CONDITION_TEXT = "条件が設定されていません";

        private IContainer components = null;
        private TextBox textCondition;
        private Label label1;
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel toolStripStatusLabelDelete;
        private ToolStripProgressBar toolStripProgressBarDelete;
        private Button buttonDelete;
        private Button buttonConfirm;
        private Button buttonSetting;
        /// <summary>
        /// Created once in MainForm_Load and reused by every dialog and scan, so settings made in
        /// one ShowDialog call stay in place for the next.
        /// </summary>
        private SettingForm mSettingForm;
        // 削除できなかったファイル・フォルダがあったか
        private bool mDeleteError;

        public MainForm() {
            InitializeComponent();
        }

        //==============================================================================
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        //==============================================================================
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //==============================================================================
        /// <summary>
        /// 画面レイアウト初期化
        /// </summary>
        //==============================================================================
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.textCondition = new TextBox();
            this.label1 = new Label();
            this.statusStripMain = new StatusStrip();
            this.toolStripStatusLabelDelete = new ToolStripStatusLabel();
            this.toolStripProgressBarDelete = new ToolStripProgressBar();
            this.buttonDelete = new Button();
            this.buttonConfirm = new Button();
            this.buttonSetting = new Button();
            this.statusStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // textCondition
            // 
            this.textCondition.BackColor = SystemColors.Window;
            this.textCondition.Location = new Point(12, 24);
            this.textCondition.Multiline = true;
            this.textCondition.Name = "textCondition";
            this.textCondition.ReadOnly = true;
            this.textCondition.ScrollBars = ScrollBars.Both;
            this.textCondition.Size = new Size(393, 221);
            this.textCondition.TabIndex = 2;
            this.textCondition.Enter += new EventHandler(this.textCondition_Enter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "削除条件";
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabelDelete,
                this.toolStripProgressBarDelete});
            this.statusStripMain.Location = new Point(0, 278);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new Size(417, 22);
            this.statusStripMain.SizingGrip = false;
            this.statusStripMain.TabIndex = 2;
            // 
            // toolStripStatusLabelDelete
            // 
            this.toolStripStatusLabelDelete.Name = "toolStripStatusLabelDelete";
            this.toolStripStatusLabelDelete.Size = new Size(56, 17);
            this.toolStripStatusLabelDelete.Text = "削除中...";
            this.toolStripStatusLabelDelete.Visible = false;
            // 
            // toolStripProgressBarDelete
            // 
            this.toolStripProgressBarDelete.Name = "toolStripProgressBarDelete";
            this.toolStripProgressBarDelete.Size = new Size(100, 17);
            this.toolStripProgressBarDelete.Visible = false;
            this.toolStripProgressBarDelete.VisibleChanged += new EventHandler(this.toolStripProgressBarDelete_VisibleChanged);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new Point(330, 251);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(75, 23);
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.Text = "削除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            // 
            // buttonConfirm
            // 
            this.buttonConfirm.Location = new Point(249, 251);
            this.buttonConfirm.Name = "buttonConfirm";
            this.buttonConfirm.Size = new Size(75, 23);
            this.buttonConfirm.TabIndex = 3;
            this.buttonConfirm.Text = "確認";
            this.buttonConfirm.UseVisualStyleBackColor = true;
            this.buttonConfirm.Click += new EventHandler(this.buttonConfirm_Click);
            // 
            // buttonSetting
            // 
            this.buttonSetting.Location = new Point(168, 252);
            this.buttonSetting.Name = "buttonSetting";
            this.buttonSetting.Size = new Size(75, 23);
            this.buttonSetting.TabIndex = 5;
            this.buttonSetting.Text = "設定";
            this.buttonSetting.UseVisualStyleBackColor = true;
            this.buttonSetting.Click += new EventHandler(this.buttonSetting_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(417, 300);
            this.Controls.Add(this.buttonSetting);
            this.Controls.Add(this.buttonConfirm);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textCondition);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "StarDust";
            this.Load += new EventHandler(this.MainForm_Load);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //==============================================================================
        /// <summary>
        /// ロード時
        /// </summary>
        //==============================================================================
        private void MainForm_Load(object sender, EventArgs e) {
            // Must come before ReadCondition, which reads the folder and pattern lists from this
            // form.
            this.mSettingForm = new SettingForm();
            this.ReadCondition();
        }

        //==============================================================================
        /// <summary>
        /// 削除条件読み込み
        /// </summary>
        //==============================================================================
        private void ReadCondition() {
            // フォルダ情報
            List<FolderListData> folderList = this.mSettingForm.GetFolderList();
            // Both lists must be non-empty for anything to be shown. One folder with no search
            // patterns still ends at the placeholder text at the pattern check below.
            if (folderList == null) {
                this.textCondition.Text = NON_CONDITION_TEXT;
                return;
            }
            if (folderList.Count == 0) {
                this.textCondition.Text = NON_CONDITION_TEXT;
                return;
            }
            StringBuilder folderStr = new StringBuilder();
            // Each folder writes three lines. The two flags are bools, so Append writes them as
            // "True" or "False".
            foreach (FolderListData data in folderList) {
                folderStr.Append("フォルダ\t\t：");
                folderStr.Append(data.path);
                folderStr.AppendLine();
                folderStr.Append("サブフォルダ対象\t：");
                folderStr.Append(data.subfolder);
                folderStr.AppendLine();
                folderStr.Append("空フォルダ削除\t：");
                folderStr.Append(data.nonfile);
                folderStr.AppendLine();
            }

            // ファイル情報
            List<FileListData> fileList = this.mSettingForm.GetFileList();
            if (fileList == null) {
                this.textCondition.Text = NON_CONDITION_TEXT;
                return;
            }
            if (fileList.Count == 0) {
                this.textCondition.Text = NON_CONDITION_TEXT;
                return;
            }
            StringBuilder fileStr = new StringBuilder();
            // The label is written once, so the first pattern shares its line, and each later
            // pattern is on a line of its own.
            fileStr.Append("検索パターン\t：");
            foreach (FileListData data in fileList) {
                fileStr.AppendFormat("{0}", data.FileName);
                fileStr.AppendLine();
            }

            // Puts a blank line between the folder block and the pattern block.
            StringBuilder dispStr = new StringBuilder();
            dispStr.Append(folderStr.ToString());
            dispStr.AppendLine();
            dispStr.Append(fileStr.ToString());
            this.textCondition.Text = dispStr.ToString();
        }

        //==============================================================================
        /// <summary>
        /// 削除用リスト作成
        /// </summary>
        /// <returns>削除用リスト</returns>
        //==============================================================================
        private DeleteListCtrl GetDeleteList() {
            // Returns an empty controller rather than null when either list is missing or empty,
            // so callers can read its lists without a null check.
            DeleteListCtrl delList = new DeleteListCtrl();

            // フォルダ情報
            List<FolderListData> folderList = this.mSettingForm.GetFolderList();
            if (folderList == null) {
                return delList;
            }
            if (folderList.Count == 0) {
                return delList;
            }

            // ファイル情報
            List<FileListData> fileList = this.mSettingForm.GetFileList();
            if (fileList == null) {
                return delList;
            }
            if (fileList.Count == 0) {
                return delList;
            }

            // 削除用リストを取得
            foreach (FolderListData folderData in folderList) {
                // 存在しないフォルダ（空フォルダ削除で消えたものなど）は対象外
                if (!Directory.Exists(folderData.path)) {
                    // Skipping here also avoids an exception from Directory.GetFiles on a folder
                    // that is not on disk.
                    continue;
                }
                foreach (FileListData fileData in fileList) {
                    // Runs once per pattern per folder. A file matched by several patterns, or
                    // reached from overlapping folders, is listed once, because DeleteListCtrl.Add
                    // drops repeats.
                    this.GetAllFiles(folderData.path, fileData.FileName, folderData.subfolder, ref delList);
                }

                // Only the configured folder itself is checked, as it is at scan time, before any
                // file is deleted. It is listed only if it has no files and no subfolders. Emptied
                // subfolders are handled later by DeleteNonFileDirectory.
                if (folderData.nonfile) {
                    if (Directory.GetDirectories(folderData.path).Count() == 0 &&
                        Directory.GetFiles(folderData.path).Count() == 0) {
                        // 削除リストに登録
                        delList.AddFolder(folderData.path);
                    }
                }
            }

            return delList;
        }

        //==============================================================================
        /// <summary>
        /// フォルダ内のファイルから削除検索パターンに一致したものを取得
        /// </summary>
        //==============================================================================
        private void GetAllFiles(string folder, string serchPattern, bool findSubfolder, ref DeleteListCtrl delList) {
            // 入力フォルダのファイルを取得
            string[] files = Directory.GetFiles(folder, serchPattern);
            // The pattern is applied to this folder only. Deeper folders are reached through the
            // recursion below.
            foreach (var file in files) {
                // 削除リストに登録
                delList.Add(file);
            }

            // サブフォルダ対象ならサブフォルダ検索
            if (findSubfolder) {
                // Recursion goes through every subfolder with no depth limit. A subfolder without
                // access rights is skipped.
                string[] subfolderList = Directory.GetDirectories(folder);
                foreach (string subfolder in subfolderList) {
                    // The catch is inside the loop, so a denied folder several levels down only
                    // cuts off its own subtree. Its siblings are still scanned, and files already
                    // added stay in the list. The top folder's own GetFiles and GetDirectories
                    // calls are outside any try.
                    try {
                        // 再起呼び出し
                        this.GetAllFiles(subfolder, serchPattern, findSubfolder, ref delList);
                    } catch (UnauthorizedAccessException) {
                        // アクセス権のないサブフォルダは対象外
                    }
                }
            }
        }

        //==============================================================================
        /// <summary>
        /// ファイルが存在しない空フォルダを取得する
        /// </summary>
        //==============================================================================
        private DeleteListCtrl GetNonFileFolderList() {
            // Returns an empty controller when there is no folder list. Only folders whose nonfile
            // flag is set are walked.
            DeleteListCtrl delList = new DeleteListCtrl();

            // フォルダ情報
            List<FolderListData> folderList = this.mSettingForm.GetFolderList();
            if (folderList == null) {
                return delList;
            }
            if (folderList.Count == 0) {
                return delList;
            }

            // 空フォルダを探す
            foreach (FolderListData folderData in folderList) {
                // 空フォルダ削除指定されているかチェック
                if (folderData.nonfile) {
                    this.GetNonFileFolderList(folderData.path, folderData.subfolder, delList);
                }
            }

            return delList;
        }

        //==============================================================================
        /// <summary>
        /// サブフォルダを再帰的に辿る
        /// </summary>
        //==============================================================================
        private void GetNonFileFolderList(string folder,  bool findSubFolder, DeleteListCtrl delList) {
            // Descends into every subfolder only when findSubFolder is true; otherwise it returns
            // at once.
            if (findSubFolder) {
                // サブフォルダまで検索
                string[] subFolderList = Directory.GetDirectories(folder);
                foreach(string subFolder in subFolderList) {
                    this.GetNonFileFolderList(subFolder, findSubFolder, delList);
                }
            }
        }

        /// <summary>
        /// Runs after the file pass, so folders that File.Delete has just emptied now count as
        /// empty. Folders that no longer exist are skipped by the Exists check.
        /// </summary>
        private void DeleteNonFileDirectory() {
            // フォルダ情報
            List<FolderListData> folderList = this.mSettingForm.GetFolderList();
            if (folderList == null) {
                return;
            }
            if (folderList.Count == 0) {
                return;
            }

            // 空フォルダを探す
            foreach (FolderListData folderData in folderList) {
                // 空フォルダ削除指定されているかチェック
                if (folderData.nonfile && Directory.Exists(folderData.path)) {
                    this.DeleteNonFileDirectory(folderData.path, folderData.subfolder);
                }
            }
        }

        /// <summary>
        /// Works depth-first: children are handled before their parent is tested. With subfolders
        /// on and A\B\C holding no files, C is deleted, then B, then A, all in one pass. With
        /// subfolders off, only the given folder is tested. The configured folder itself is deleted
        /// if it ends up empty.
        /// </summary>
        private void DeleteNonFileDirectory(string path, bool findSubFolder) {
            // サブフォルダ対象ならサブフォルダ検索
            if (findSubFolder) {
                string[] subList = Directory.GetDirectories(path);
                foreach(string subPath in subList) {
                    try {
                        // A denied subfolder is skipped along with everything below it, and its
                        // parent is not deleted, because the subfolder remains in the listing.
                        this.DeleteNonFileDirectory(subPath, findSubFolder);
                    } catch (UnauthorizedAccessException) {
                        // アクセス権のないサブフォルダは残す
                    }
                }
            }

            // ファイル検索
            string[] files = Directory.GetFiles(path);

            // サブフォルダ検索
            string[] findsubList = Directory.GetDirectories(path);

            // サブフォルダもファイルも該当しないなら削除する
            if (files.Count() == 0 && findsubList.Count() == 0) {
                // フォルダ削除
                try {
                    // Runs only after the file and subfolder listings are read again following the
                    // recursion, so they show the children just removed. The non-recursive
                    // Directory.Delete removes only a directory that is empty.
                    Directory.Delete(path);
                } catch (IOException) {
                    // 使用中などで削除できないフォルダは残す
                    this.mDeleteError = true;
                } catch (UnauthorizedAccessException) {
                    // Access failures are counted the same as folders that are in use, so either
                    // one changes the final message.
                    this.mDeleteError = true;
                }
            }
        }

        //==============================================================================
        /// <summary>
        /// 削除条件の確認
        /// </summary>
        //==============================================================================
        private void buttonConfirm_Click(object sender, EventArgs e) {
            // The list is built at click time, so it shows what is on disk now and not what was
            // there when the settings were saved.
            DeleteListCtrl delList = GetDeleteList();

            // 確認フォーム
            ConfirmForm confirmFrom = new ConfirmForm(delList);
            // Opens the window modelessly. Making it an owned window keeps it above this form and
            // closes it together with this form.
            confirmFrom.Owner = this;
            confirmFrom.Show();
        }

        //==============================================================================
        /// <summary>
        /// 削除処理
        /// </summary>
        //==============================================================================
        private void buttonDelete_Click(object sender, EventArgs e) {
            // The whole scan and delete run synchronously on the UI thread. The status label and
            // bar are set first, and DoEvents lets them paint before the blocking work begins.
            this.toolStripStatusLabelDelete.Text = "削除中...";
            this.toolStripStatusLabelDelete.Visible = true;
            this.toolStripProgressBarDelete.Value = 0;
            this.toolStripProgressBarDelete.Visible = true;

            Application.DoEvents();

            // 削除リスト取得
            DeleteListCtrl delList = this.GetDeleteList();
            List<string> delFileList = delList.GetDeleteFileList();

            // プログレスバー表示
            this.toolStripProgressBarDelete.Maximum = delFileList.Count();
            this.toolStripProgressBarDelete.Step = 1;

            // ファイル削除
            this.mDeleteError = false;
            foreach (string path in delFileList) {
                // A file that is locked or read-only is left in place, and the loop goes on with
                // the remaining files and the empty-folder pass.
                try {
                    File.Delete(path);
                } catch (IOException) {
                    this.mDeleteError = true;
                } catch (UnauthorizedAccessException) {
                    this.mDeleteError = true;
                }
                // Steps after every attempt, including failed ones, so the bar always reaches
                // Maximum.
                this.toolStripProgressBarDelete.PerformStep();
            }
            // 空フォルダ削除
            this.DeleteNonFileDirectory();

            // プログレスバー非表示
            this.toolStripProgressBarDelete.Visible = false;

            // 削除完了メッセージ表示
            this.toolStripStatusLabelDelete.Text = this.mDeleteError ? "削除できないものがありました" : "削除が完了しました";

            // After this DoEvents, the sleep blocks the UI thread for one second and the label is
            // then hidden, so the result stays visible for about that long.
            Application.DoEvents();

            // sleepしないとラベルが表示されない・・・
            Thread.Sleep(1000);

            // ラベル非表示
            this.toolStripStatusLabelDelete.Visible = false;
        }

        //==============================================================================
        /// <summary>
        /// 設定画面
        /// </summary>
        //==============================================================================
        private void buttonSetting_Click(object sender, EventArgs e) {
            // The dialog is modal and reuses the same form. Conditions are re-read only on OK, so
            // after a cancel the displayed text stays as it was.
            DialogResult dialogResult = this.mSettingForm.ShowDialog();
            if (dialogResult == DialogResult.OK) {
                // データが変更された時は再度設定を読み込む
                this.ReadCondition();
            }
        }

        //==============================================================================
        /// <summary>
        /// 削除条件欄フォーカスイベント
        /// </summary>
        //==============================================================================
        private void textCondition_Enter(object sender, EventArgs e) {
            // 入力欄はカーソルの表示をさせない
            this.textCondition.Select(this.textCondition.TextLength, 0);
        }

        //==============================================================================
        /// <summary>
        /// プログレスバー表示イベント
        /// </summary>
        //==============================================================================
        private void toolStripProgressBarDelete_VisibleChanged(object sender, EventArgs e) {
        }
    }
}
