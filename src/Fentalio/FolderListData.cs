/*
 * A list-view row for one folder entry: the path is the row text, and two flags (include
 * subfolders, delete empty folders) are shown as YES/NO sub-items in columns 1 and 2. Each setter
 * stores its value in a field and then updates or appends the matching sub-item, so the fields and
 * the visible row stay in step. The constructor sets every property once, so both sub-item columns
 * exist from the start.
 */
using System.Windows.Forms;


namespace Fentalio
{
    /// <summary>
    /// フォルダリストデータ
    /// </summary>
    public class FolderListData : ListViewItem
    {
        /// <summary>
        /// 設定上Trueの値 
        /// </summary>
        private const string STR_TRUE = "YES";

        /// <summary>
        /// 設定上Falseの値
        /// </summary>
        private const string STR_FALSE = "NO";

        /// <summary>
        /// ListViewアイテムの位置
        /// </summary>
        private enum ItemIndex
        {
            PATH                = 0,
            SUBFOLDER           = 1,
            NONFILE             = 2,
        }

        /// <summary>
        /// パス
        /// </summary>
        private string mPath;
        
        /// <summary>
        /// サブフォルダを対象にする
        /// </summary>
        private bool   mSubFolder;

        /// <summary>
        /// 空フォルダを削除する
        /// </summary>
        private bool   mNonFile;


        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public FolderListData()
        {
            path = string.Empty;
            // Order matters: sub-item 0 is the item text, so setting subfolder first appends at
            // index 1, and nonfile then appends at index 2; in the reverse order the nonfile value
            // would land in the subfolder column.
            subfolder = false;
            nonfile = false;
        }

        /// <summary>
        /// パス
        /// </summary>
        public string path
        {
            set
            {
                mPath = value;
                Text = mPath;
            }
            get
            {
                return mPath;
            }
        }

        /// <summary>
        /// サブフォルダを対象にする
        /// </summary>
        public bool subfolder
        {
            set
            {
                mSubFolder = value;
                // Index 1 exists only after a first assignment; on a fresh item Count is 1, so the
                // first set appends instead of overwriting.
                if (SubItems.Count > (int)ItemIndex.SUBFOLDER) {
                    SubItems[(int)ItemIndex.SUBFOLDER].Text = ChangeToString(mSubFolder);
                } else
                {
                    SubItems.Add(ChangeToString(mSubFolder));
                }
            
            }
            get
            {
                return mSubFolder;
            }
        }

        /// <summary>
        /// 空フォルダを削除する
        /// </summary>
        public bool nonfile
        {
            set
            {
                mNonFile = value;
                if (SubItems.Count > (int)ItemIndex.NONFILE)
                {
                    SubItems[(int)ItemIndex.NONFILE].Text = ChangeToString(mNonFile);
                }
                else
                {
                    SubItems.Add(ChangeToString(mNonFile));
                }
            }
            get
            {
                return mNonFile;
            }
        }


        /// <summary>
        /// This text is for display only; Save writes bool.ToString output, not these strings.
        /// </summary>
        private string ChangeToString(bool value)
        {
            if (value)
            {
                return STR_TRUE;
            }
            return STR_FALSE;
        }

    }
}
