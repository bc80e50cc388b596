/*
 * Shows a fixed-size window that lists the files and empty folders held by a DeleteListCtrl,
 * without deleting anything. The constructor builds the controls first and then calls
 * ReadDeleteList. ReadDeleteList fills one StringBuilder with two sections through AppendList and
 * puts the result into the text box in one assignment. Each section is a heading followed by one
 * path per line, or a fixed message when that list's existence flag is false. The only action the
 * window offers is the close button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Fentalio {
    public class ConfirmForm : Form {
        // 削除ファイルがないとき
        const string NON_FILE_TEXT = "削除するファイルはありません";
        // 削除フォルダがないとき
        const string NON_FOLDER_TEXT = "削除する空フォルダはありません";

        /// <summary>
        /// Never assigned in the code shown, so Dispose passes over it while it stays null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Holds the whole list as read-only text, with both scroll bars and word wrap off, so each
        /// path stays on a single line.
        /// </summary>
        private TextBox textList;
        private Label label1;
        private Button buttonClose;

        public ConfirmForm(DeleteListCtrl delList) {
            // Must come before ReadDeleteList, because textList is only created here and would
            // still be null.
            InitializeComponent();
            this.ReadDeleteList(delList);
        }

        //==============================================================================
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        //==============================================================================
        protected override void Dispose(bool disposing) {
            // The text box, label and button are in Controls, so base.Dispose handles them;
            // components only needs disposing when it was created and disposing is true.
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
            this.textList = new TextBox();
            this.label1 = new Label();
            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // textList
            // 
            this.textList.BackColor = SystemColors.Window;
            this.textList.Location = new Point(12, 24);
            this.textList.Multiline = true;
            this.textList.Name = "textList";
            this.textList.ReadOnly = true;
            this.textList.ScrollBars = ScrollBars.Both;
            this.textList.Size = new Size(393, 221);
            this.textList.TabIndex = 2;
            this.textList.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "削除対象";
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new Point(330, 251);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // ConfirmForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(417, 286);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textList);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ConfirmForm";
            this.Text = "StarDust - 確認";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //==============================================================================
        /// <summary>
        /// 削除対象の表示
        /// </summary>
        //==============================================================================
        private void ReadDeleteList(DeleteListCtrl delList) {
            // Both sections are built in one buffer so that the text box is set only once.
            StringBuilder dispStr = new StringBuilder();

            // ファイル情報
            this.AppendList(dispStr, "削除ファイル", delList.IsExistDeleteList(), delList.GetDeleteFileList(), NON_FILE_TEXT);
            // Puts an empty line between the file section and the folder section.
            dispStr.AppendLine();

            // 空フォルダ情報
            this.AppendList(dispStr, "削除フォルダ", delList.IsExistFolderList(), delList.GetDeleteFolderList(), NON_FOLDER_TEXT);
            this.textList.Text = dispStr.ToString();
        }

        //==============================================================================
        /// <summary>
        /// 見出しとパスの一覧、一覧が空なら空のときの文言を追加する
        /// </summary>
        //==============================================================================
        private void AppendList(StringBuilder dispStr, string title, bool isExist, List<string> pathList, string nonText) {
            dispStr.AppendLine(title);
            // The branch follows the isExist flag, not pathList.Count, so a false flag prints
            // nonText even when the list has entries. For example, a true flag with ["x", "y"]
            // gives the heading, x and y on three lines.
            if (isExist) {
                foreach (string path in pathList) {
                    dispStr.AppendLine(path);
                }
            } else {
                dispStr.AppendLine(nonText);
            }
        }

        //==============================================================================
        /// <summary>
        /// 閉じる
        /// </summary>
        //==============================================================================
        private void buttonClose_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}
