/*
 * Collects the paths of files and folders to be deleted, keeping each path at most once. Files and
 * folders go into two separate lists in the order they were first added, while one shared
 * dictionary records every path seen so far. Add and AddFolder check that dictionary first and
 * report whether the path was new. The getters hand back the lists themselves, and the IsExist
 * checks report whether a list has any entries.
 */
using System.Collections.Generic;

namespace Fentalio {
    public class DeleteListCtrl {
        //==============================================================================
        /// <summary>
        /// 削除用リスト取得
        /// </summary>
        //==============================================================================
        public List<string> mDeleteList;
        /// <summary>
        /// Holds folders separately from files, so a caller can handle folders after the files
        /// inside them are gone.
        /// </summary>
        public List<string> mDeleteFolderList;
        /// <summary>
        /// Both Add and AddFolder use these keys, so a path accepted as a file is refused by
        /// AddFolder, and the reverse. The value is always true; only whether the key is present
        /// matters. The default string comparer is ordinal and case-sensitive, so "C:\a.txt" and
        /// "c:\A.txt" are both accepted.
        /// </summary>
        Dictionary<string, bool> mFindList;

        //==============================================================================
        /// <summary>
        /// コンストラクタ
        /// </summary>
        //==============================================================================
        public DeleteListCtrl() {
            this.mDeleteList = new List<string>();
            this.mFindList = new Dictionary<string, bool>();
            this.mDeleteFolderList = new List<string>();
        }

        //==============================================================================
        /// <summary>
        /// 削除リスト追加
        /// </summary>
        //==============================================================================
        public bool Add(string path) {
            // Returns true only on the first call for a path. For example, Add("x.log") gives
            // true, and a second Add("x.log") gives false and leaves mDeleteList unchanged, so
            // overlapping search patterns or folders list each file once.
            if (!this.mFindList.ContainsKey(path)) {
                this.mFindList.Add(path, true);
                this.mDeleteList.Add(path);
                return true;
            }
            return false;
        }
        
        //==============================================================================
        /// <summary>
        /// フォルダをリストに登録
        /// </summary>
        //==============================================================================
        public bool AddFolder(string folder) {
            if (!this.mFindList.ContainsKey(folder)) {
                this.mFindList.Add(folder, true);
                this.mDeleteFolderList.Add(folder);
                return true;
            }
            return false;
        }

        //==============================================================================
        /// <summary>
        /// 削除ファイルリスト情報
        /// </summary>
        //==============================================================================
        public List<string> GetDeleteFileList() {
            // Returns the live list rather than a copy, so a caller that changes it changes this
            // object, and it skips the duplicate check in mFindList.
            return this.mDeleteList;
        }

        //==============================================================================
        /// <summary>
        /// 削除フォルダ情報
        /// </summary>
        //==============================================================================
        public List<string> GetDeleteFolderList() {
            return this.mDeleteFolderList;
        }

        //==============================================================================
        /// <summary>
        /// 削除ファイルリストが存在するかチェック
        /// </summary>
        //==============================================================================
        public bool IsExistDeleteList() {
            // The lists are public fields and can be set to null from outside, so null is checked
            // before Count.
            if (this.mDeleteList == null) {
                return false;
            }
            if (this.mDeleteList.Count == 0) {
                return false;
            }
            return true;
        }

        //==============================================================================
        /// <summary>
        /// 削除フォルダが存在するかチェック
        /// </summary>
        //==============================================================================
        public bool IsExistFolderList() {
            if (this.mDeleteFolderList == null) {
                return false;
            }
            if (this.mDeleteFolderList.Count == 0) {
                return false;
            }
            return true;
        }
    }
}
