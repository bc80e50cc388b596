/*
 * A list-view row that holds one file name: setting FileName stores the value and also makes it
 * the row's displayed text, so the stored name and the visible label stay the same.
 */
using System.Windows.Forms;

namespace Fentalio
{
    /// <summary>
    /// ファイルリストデータ
    /// </summary>
    public class FileListData : ListViewItem
    {

        /// <summary>
        /// ファイル名
        /// </summary>
        private string mFileName;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public FileListData()
        {
            
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            set
            {
                mFileName = value;
                Text = value;
            }
            get
            {
                return mFileName;
            }
        }
    }
}
