/*
 * Holds the folder and file-pattern lists and stores them in an XML file next to the entry
 * executable. Save overwrites the file with a Setting root that contains one Folder element per
 * folder entry (Name, Subfolder, Nonfile) and one Pattern element per file entry (Value). Load
 * streams the same file: it creates an entry at each Folder or Pattern start tag, fills it from
 * the child elements, and appends it to its list at the matching end tag. Load appends to whatever
 * the lists already hold, so a fresh instance is needed to avoid duplicates.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;


namespace Fentalio
{
    /// <summary>
    /// 設定ファイル保存クラス
    /// </summary>
    public class SettingCtrl
    {
        #region -- 定数 --

        /// <summary>
        /// 設定ファイル名
        /// </summary>
        private const string SETTING_FILE_NAME = "gfd.xml";

        // 設定エレメント名
        #region XML要素
        private const string XML_ELEMENT_SETTING = "Setting";
        private const string XML_ELEMENT_FOLDER = "Folder";
        private const string XML_ELEMENT_NAME = "Name";
        private const string XML_ELEMENT_SUBFOLDER = "Subfolder";
        private const string XML_ELEMENT_NONFILE = "Nonfile";

        private const string XML_ELEMENT_FILE = "Pattern";
        private const string XML_ELEMENT_VALUE = "Value";
        #endregion
        #endregion

        /// <summary>
        /// フォルダリスト
        /// </summary>
        public List<FolderListData> folderList;

        /// <summary>
        /// 検索対象リスト
        /// </summary>
        public List<FileListData> fileList;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SettingCtrl()
        {
            // Both lists start empty, so Save writes only the root element and IsExistSetting
            // returns false until entries are loaded or assigned.
            folderList = new List<FolderListData>();
            fileList = new List<FileListData>();
        }

        /// <summary>
        /// 設定ファイルのフルパスを取得する
        /// </summary>
        /// <returns></returns>
        private string GetFilePath()
        {
            // The path comes from the entry assembly's location, so it does not depend on the
            // current working directory.
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetEntryAssembly();
            string exePath = myAssembly.Location;
            string exeDir = Path.GetDirectoryName(exePath);

            return Path.Combine(exeDir, SETTING_FILE_NAME);
        }

        /// <summary>
        /// 設定ファイルに情報を保存する
        /// </summary>
        public void Save()
        {
            // FileMode.Create replaces any existing file. The finally block closes the writer and
            // then the stream, even if writing throws.
            FileStream fs = new FileStream(GetFilePath(), FileMode.Create);
            // The document is encoded as EUC-JP. The XML declaration written by WriteStartDocument
            // names that encoding, and the reader in Load uses it.
            System.Xml.XmlTextWriter xtw = new System.Xml.XmlTextWriter(fs, System.Text.Encoding.GetEncoding("EUC-JP"));
            try
            {
                xtw.Formatting = System.Xml.Formatting.Indented;

                //ドキュメントの初期化とルート要素の開始タグを書き出し
                xtw.WriteStartDocument();
                xtw.WriteStartElement(XML_ELEMENT_SETTING);

                //フォルダ情報
                foreach (FolderListData item in folderList)
                {
                    xtw.WriteStartElement(XML_ELEMENT_FOLDER);

                    //名前情報
                    xtw.WriteStartElement(XML_ELEMENT_NAME);
                    xtw.WriteString(item.path);
                    xtw.WriteEndElement();

                    //サブフォルダも検索するか？
                    xtw.WriteStartElement(XML_ELEMENT_SUBFOLDER);
                    // bool.ToString writes True or False, which bool.Parse in Load reads back; the
                    // YES/NO text appears only in the list view.
                    xtw.WriteString(item.subfolder.ToString());
                    xtw.WriteEndElement();

                    //対象ファイルがないフォルダも削除する場合
                    xtw.WriteStartElement(XML_ELEMENT_NONFILE);
                    xtw.WriteString(item.nonfile.ToString());
                    xtw.WriteEndElement();

                    xtw.WriteEndElement();
                }

                //削除対象情報
                foreach (FileListData item in fileList)
                {
                    xtw.WriteStartElement(XML_ELEMENT_FILE);

                    //値情報
                    xtw.WriteStartElement(XML_ELEMENT_VALUE);
                    xtw.WriteString(item.FileName);
                    xtw.WriteEndElement();

                    xtw.WriteEndElement();
                }

                //ルート要素の終了タグを書き出し、ドキュメントをクローズする
                xtw.WriteEndElement();
            }
            finally
            {
                xtw.Close();
                fs.Close();
            }

        }

        /// <summary>
        /// 設定ファイルを読み込む
        /// </summary>
        public void Load()
        {

            //設定ファイルパス取得
            string settingFilePath = GetFilePath();
            // These hold the entries being built. Each child element writes into the most recently
            // started Folder or Pattern, so a Name, Subfolder or Nonfile tag before any Folder tag
            // finds folderNow null.
            FolderListData folderNow = null;
            FileListData fileNow = null;

            //設定ファイルが存在するか
            if (File.Exists(settingFilePath))
            {
                FileStream fs = new FileStream(GetFilePath(), FileMode.Open);
                System.Xml.XmlTextReader xtr = new System.Xml.XmlTextReader(fs);
                // With a null resolver the reader does not fetch external resources, such as a
                // DTD, that the file references.
                xtr.XmlResolver = null;

                try
                {
                    //ドキュメントを先頭から読み込む
                    while (xtr.Read())
                    {

                        //要素の始まりなら要素名に応じて値を取得する
                        if (xtr.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            //：Folder
                            if (xtr.LocalName.Equals(XML_ELEMENT_FOLDER))
                            {
                                // A new entry is made for each Folder start tag. Its constructor
                                // has already created both sub-item columns, so the setters below
                                // overwrite them.
                                folderNow = new FolderListData();
                            }

                            //：Name
                            if (xtr.LocalName.Equals(XML_ELEMENT_NAME))
                            {
                                folderNow.path = xtr.ReadString();
                            }

                            //：Subfolder
                            if (xtr.LocalName.Equals(XML_ELEMENT_SUBFOLDER))
                            {
                                // bool.Parse accepts true or false in any letter case and throws
                                // FormatException on any other text; the exception leaves Load
                                // after the finally block closes the file.
                                folderNow.subfolder = bool.Parse(xtr.ReadString());
                            }

                            //：Nonfile
                            if (xtr.LocalName.Equals(XML_ELEMENT_NONFILE))
                            {
                                folderNow.nonfile = bool.Parse(xtr.ReadString());
                            }

                            // ：Pattern
                            if (xtr.LocalName.Equals(XML_ELEMENT_FILE))
                            {
                                fileNow = new FileListData();
                            }

                            // ：Value
                            if (xtr.LocalName.Equals(XML_ELEMENT_VALUE))
                            {
                                fileNow.FileName = xtr.ReadString();
                            }


                        }

                        if (xtr.NodeType == System.Xml.XmlNodeType.EndElement)
                        {
                            // ：Folder
                            if (xtr.LocalName.Equals(XML_ELEMENT_FOLDER))
                            {
                                // An entry is added only when its end tag is reached, after all
                                // its child values have been read into it.
                                folderList.Add(folderNow);
                            }

                            // ：Pattern
                            if (xtr.LocalName.Equals(XML_ELEMENT_FILE))
                            {
                                fileList.Add(fileNow);
                            }
                        }

                    }
                }
                finally
                {
                    xtr.Close();
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 設定が作られているか
        /// </summary>
        /// <returns>保存されているフォルダリストの数が0より大きければtrue</returns>
        public bool IsExistSetting()
        {
            // Returns true only when at least one folder entry exists; file patterns alone do not
            // count, and a null list counts as no setting.
            if (folderList == null )
            {
                return false;
            }

            if (folderList.Count > 0 )
            {
                return true;
            }
            return false;
        }

    }
}
