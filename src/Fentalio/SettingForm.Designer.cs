namespace Fentalio
{
    partial class SettingForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxFolderNoData = new System.Windows.Forms.CheckBox();
            this.listViewFolder = new System.Windows.Forms.ListView();
            this.columnHeaderFolder = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderSubFolder = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderNonFolder = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.buttonFolderDelete = new System.Windows.Forms.Button();
            this.buttonFolderSave = new System.Windows.Forms.Button();
            this.buttonFolderNew = new System.Windows.Forms.Button();
            this.checkBoxSubFolder = new System.Windows.Forms.CheckBox();
            this.buttonFolder = new System.Windows.Forms.Button();
            this.textFolder = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listViewFile = new System.Windows.Forms.ListView();
            this.columnHeaderFile = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.buttonFileDelete = new System.Windows.Forms.Button();
            this.buttonFileSave = new System.Windows.Forms.Button();
            this.buttonFileNew = new System.Windows.Forms.Button();
            this.textFile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxFolderNoData);
            this.groupBox1.Controls.Add(this.listViewFolder);
            this.groupBox1.Controls.Add(this.buttonFolderDelete);
            this.groupBox1.Controls.Add(this.buttonFolderSave);
            this.groupBox1.Controls.Add(this.buttonFolderNew);
            this.groupBox1.Controls.Add(this.checkBoxSubFolder);
            this.groupBox1.Controls.Add(this.buttonFolder);
            this.groupBox1.Controls.Add(this.textFolder);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(554, 218);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "フォルダ設定";
            // 
            // checkBoxFolderNoData
            // 
            this.checkBoxFolderNoData.AutoSize = true;
            this.checkBoxFolderNoData.Location = new System.Drawing.Point(177, 47);
            this.checkBoxFolderNoData.Name = "checkBoxFolderNoData";
            this.checkBoxFolderNoData.Size = new System.Drawing.Size(123, 16);
            this.checkBoxFolderNoData.TabIndex = 8;
            this.checkBoxFolderNoData.Text = "空フォルダを削除する";
            this.checkBoxFolderNoData.UseVisualStyleBackColor = true;
            // 
            // listViewFolder
            // 
            this.listViewFolder.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFolder,
            this.columnHeaderSubFolder,
            this.columnHeaderNonFolder});
            this.listViewFolder.FullRowSelect = true;
            this.listViewFolder.GridLines = true;
            this.listViewFolder.HideSelection = false;
            this.listViewFolder.Location = new System.Drawing.Point(8, 94);
            this.listViewFolder.MultiSelect = false;
            this.listViewFolder.Name = "listViewFolder";
            this.listViewFolder.Size = new System.Drawing.Size(540, 118);
            this.listViewFolder.TabIndex = 7;
            this.listViewFolder.UseCompatibleStateImageBehavior = false;
            this.listViewFolder.View = System.Windows.Forms.View.Details;
            this.listViewFolder.SelectedIndexChanged += new System.EventHandler(this.listViewFolder_SelectedIndexChanged);
            // 
            // columnHeaderFolder
            // 
            this.columnHeaderFolder.Text = "フォルダ";
            this.columnHeaderFolder.Width = 47;
            // 
            // columnHeaderSubFolder
            // 
            this.columnHeaderSubFolder.Text = "サブフォルダ対象";
            this.columnHeaderSubFolder.Width = 100;
            // 
            // columnHeaderNonFolder
            // 
            this.columnHeaderNonFolder.Text = "空フォルダ削除";
            this.columnHeaderNonFolder.Width = 389;
            // 
            // buttonFolderDelete
            // 
            this.buttonFolderDelete.Location = new System.Drawing.Point(473, 65);
            this.buttonFolderDelete.Name = "buttonFolderDelete";
            this.buttonFolderDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonFolderDelete.TabIndex = 6;
            this.buttonFolderDelete.Text = "削除";
            this.buttonFolderDelete.UseVisualStyleBackColor = true;
            this.buttonFolderDelete.Click += new System.EventHandler(this.buttonFolderDelete_Click);
            // 
            // buttonFolderSave
            // 
            this.buttonFolderSave.Location = new System.Drawing.Point(392, 65);
            this.buttonFolderSave.Name = "buttonFolderSave";
            this.buttonFolderSave.Size = new System.Drawing.Size(75, 23);
            this.buttonFolderSave.TabIndex = 5;
            this.buttonFolderSave.Text = "保存";
            this.buttonFolderSave.UseVisualStyleBackColor = true;
            this.buttonFolderSave.Click += new System.EventHandler(this.buttonFolderSave_Click);
            // 
            // buttonFolderNew
            // 
            this.buttonFolderNew.Location = new System.Drawing.Point(311, 65);
            this.buttonFolderNew.Name = "buttonFolderNew";
            this.buttonFolderNew.Size = new System.Drawing.Size(75, 23);
            this.buttonFolderNew.TabIndex = 4;
            this.buttonFolderNew.Text = "新規";
            this.buttonFolderNew.UseVisualStyleBackColor = true;
            this.buttonFolderNew.Click += new System.EventHandler(this.buttonFolderNew_Click);
            // 
            // checkBoxSubFolder
            // 
            this.checkBoxSubFolder.AutoSize = true;
            this.checkBoxSubFolder.Location = new System.Drawing.Point(8, 47);
            this.checkBoxSubFolder.Name = "checkBoxSubFolder";
            this.checkBoxSubFolder.Size = new System.Drawing.Size(163, 16);
            this.checkBoxSubFolder.TabIndex = 3;
            this.checkBoxSubFolder.Text = "サブフォルダも削除対象にする";
            this.checkBoxSubFolder.UseVisualStyleBackColor = true;
            // 
            // buttonFolder
            // 
            this.buttonFolder.Location = new System.Drawing.Point(473, 20);
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.Size = new System.Drawing.Size(75, 23);
            this.buttonFolder.TabIndex = 2;
            this.buttonFolder.Text = "参照";
            this.buttonFolder.UseVisualStyleBackColor = true;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // textFolder
            // 
            this.textFolder.Location = new System.Drawing.Point(52, 22);
            this.textFolder.Name = "textFolder";
            this.textFolder.Size = new System.Drawing.Size(415, 19);
            this.textFolder.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "フォルダ";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listViewFile);
            this.groupBox2.Controls.Add(this.buttonFileDelete);
            this.groupBox2.Controls.Add(this.buttonFileSave);
            this.groupBox2.Controls.Add(this.buttonFileNew);
            this.groupBox2.Controls.Add(this.textFile);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(12, 236);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(554, 199);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "検索対象設定";
            // 
            // listViewFile
            // 
            this.listViewFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFile});
            this.listViewFile.FullRowSelect = true;
            this.listViewFile.GridLines = true;
            this.listViewFile.HideSelection = false;
            this.listViewFile.Location = new System.Drawing.Point(8, 76);
            this.listViewFile.MultiSelect = false;
            this.listViewFile.Name = "listViewFile";
            this.listViewFile.Size = new System.Drawing.Size(540, 118);
            this.listViewFile.TabIndex = 5;
            this.listViewFile.UseCompatibleStateImageBehavior = false;
            this.listViewFile.View = System.Windows.Forms.View.Details;
            this.listViewFile.SelectedIndexChanged += new System.EventHandler(this.listViewFile_SelectedIndexChanged);
            // 
            // columnHeaderFile
            // 
            this.columnHeaderFile.Text = "削除対象";
            this.columnHeaderFile.Width = 536;
            // 
            // buttonFileDelete
            // 
            this.buttonFileDelete.Location = new System.Drawing.Point(473, 47);
            this.buttonFileDelete.Name = "buttonFileDelete";
            this.buttonFileDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonFileDelete.TabIndex = 4;
            this.buttonFileDelete.Text = "削除";
            this.buttonFileDelete.UseVisualStyleBackColor = true;
            this.buttonFileDelete.Click += new System.EventHandler(this.buttonFileDelete_Click);
            // 
            // buttonFileSave
            // 
            this.buttonFileSave.Location = new System.Drawing.Point(392, 47);
            this.buttonFileSave.Name = "buttonFileSave";
            this.buttonFileSave.Size = new System.Drawing.Size(75, 23);
            this.buttonFileSave.TabIndex = 3;
            this.buttonFileSave.Text = "保存";
            this.buttonFileSave.UseVisualStyleBackColor = true;
            this.buttonFileSave.Click += new System.EventHandler(this.buttonFileSave_Click);
            // 
            // buttonFileNew
            // 
            this.buttonFileNew.Location = new System.Drawing.Point(311, 47);
            this.buttonFileNew.Name = "buttonFileNew";
            this.buttonFileNew.Size = new System.Drawing.Size(75, 23);
            this.buttonFileNew.TabIndex = 2;
            this.buttonFileNew.Text = "新規";
            this.buttonFileNew.UseVisualStyleBackColor = true;
            this.buttonFileNew.Click += new System.EventHandler(this.buttonFileNew_Click);
            // 
            // textFile
            // 
            this.textFile.Location = new System.Drawing.Point(65, 22);
            this.textFile.Name = "textFile";
            this.textFile.Size = new System.Drawing.Size(483, 19);
            this.textFile.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "削除対象";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(404, 441);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(485, 441);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "CANCEL";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // SettingForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(578, 476);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SettingForm";
            this.Text = "StarDust - 設定";
            this.Load += new System.EventHandler(this.SettingForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView listViewFolder;
        private System.Windows.Forms.Button buttonFolderDelete;
        private System.Windows.Forms.Button buttonFolderSave;
        private System.Windows.Forms.Button buttonFolderNew;
        private System.Windows.Forms.CheckBox checkBoxSubFolder;
        private System.Windows.Forms.Button buttonFolder;
        private System.Windows.Forms.TextBox textFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView listViewFile;
        private System.Windows.Forms.Button buttonFileDelete;
        private System.Windows.Forms.Button buttonFileSave;
        private System.Windows.Forms.Button buttonFileNew;
        private System.Windows.Forms.TextBox textFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ColumnHeader columnHeaderFolder;
        private System.Windows.Forms.ColumnHeader columnHeaderSubFolder;
        private System.Windows.Forms.ColumnHeader columnHeaderFile;
        private System.Windows.Forms.CheckBox checkBoxFolderNoData;
        private System.Windows.Forms.ColumnHeader columnHeaderNonFolder;
    }
}
