/*
 * Imports WSDL files from a source tree into a destination root, and can restore the destination
 * from the backup folders that an import leaves behind. Execute drives both modes. An import
 * deletes old "_bak" folders and renames each current subfolder of the destination to its name
 * plus "_bak". It then walks the source recursively with FileSearch, reads three identifying
 * values from each WSDL with WSDLElement_Exists, validates them with WSDLElement_Check and copies
 * the file into destination\id\type\version\. A restore moves each "_bak" folder back over its
 * unsuffixed name. Helpers report failure as -1, and Execute turns any failure or exception into
 * false without undoing steps already done.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Text.RegularExpressions;

namespace DRADEVIO.OpenAPISDK.WSDLImportLibrary
{
	/// <summary>
	/// SDKWSDLImport の概要の説明です。
	/// </summary>
	public class SDKWSDLImport
	{
        /// <summary>
        /// Local names of the XML elements read by WSDLElement_Exists; they are compared
        /// case-sensitively, so an element named wsdl_id does not match.
        /// </summary>
        private const string DOCUMENTATION = "documentation";
        private const string WSDL_ID = "WSDL_ID";
        private const string FUNC_TYPE = "FUNC_TYPE";
        private const string FUNC_VER = "FUNC_VER";
        
        /// <summary>
        /// Suffix added to a destination subfolder when an import backs it up, and stripped again
        /// on restore; both modes find backups by folder names ending in it.
        /// </summary>
        private const string backup="_bak";

		public SDKWSDLImport()
		{
		}

        //------------------------------------------------------------------------
        /// <summary>
        /// WSDL処理
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// 　　取込元ファイルルートディレクトリパス
        /// 　　modeが「取込実行」モード時のみ
        /// 　　modeが「取込実行」モード時はここに設定されているディレクトリパスからフォルダ･ファイルを検索します
        /// 　　modeが「バックアップ復元」モード時は、ここは未使用(nullか空を設定してください)
        /// <param name="destinationDirectory">
        /// Addf取込・更新先ルートディレクトリパス</param>
        /// <param name="mode">
        /// 処理区分
        /// 0:取込実行
        /// 1:バックアップ復元
        /// </param>
        /// <returns>
        /// true : 正常終了
        /// false: 異常終了
        /// </returns>
        public bool Execute(string sourceDirectory, string destinationDirectory, byte mode)
        {
            // Any exception thrown below, such as unreadable XML or a failed copy, ends in the
            // catch and returns false; renames and copies already made stay as they are.
            try
            {
                //実行モードチェック
                if ((mode != 0) && (mode != 1))
                {
                    // Only 0 (import) and 1 (restore) are accepted; any other byte returns false
                    // before the disk is touched.
                    return false;
                }

                //取込ソースディレクトリチェック
                if (mode == 0)
                {
                    // For an import the source must already exist; it is never created.
                    if (this.DirCheck(sourceDirectory, false) != 0)
                    {
                        return false;
                    }
                }

                //取込ターゲットディレクトリチェック
                //無い場合は、ディレクトリを生成する
                if (this.DirCheck(destinationDirectory, true) != 0)
                {
                    return false;
                }

                if (mode == 1)
                {
                    //--------------------------------------------------
                    //バックアップからの復元
                    //--------------------------------------------------
                    ArrayList alBackupDir = new ArrayList();
                    // The count is turned into a last index, so with no backup folders bakmaxno is
                    // -1 and the loop below runs zero times.
                    int baknowno = 0;
                    int bakmaxno = 0;
                    foreach (string dname in Directory.GetDirectories(destinationDirectory, "*" + backup))
                    {
                        alBackupDir.Add(dname);
                        baknowno++;
                    }
                    bakmaxno = baknowno - 1;

                    baknowno = 0;
                    string fromdir=string.Empty;
                    for (; baknowno <= bakmaxno; baknowno++)
                    {
                        // Strips the suffix to recover the original path, e.g. D:\root\svcA_bak
                        // becomes D:\root\svcA.
                        fromdir = alBackupDir[baknowno].ToString().Substring(0, alBackupDir[baknowno].ToString().Length - backup.Length);
                        // A folder still under the original name is removed recursively first,
                        // since Directory.Move fails when the target already exists.
                        if (DirCheck(fromdir, false) == 0)
                        {
                            //削除前に中身確認して存在しなければ配置しない
                            if (this.DirDelete(fromdir) != 0)
                            {
                                return false;
                            }
                        }

                        if (this.DirRename((string)alBackupDir[baknowno], fromdir) != 0)
                        {
                            return false;
                        }

                    }

                    return true;
                }

                //取込時は、「ADDF_ROOT」直下にサービスのディレクトリが配置されているので、それをバックアップする
                //既にバックアップフォルダがあるなら、既存のは削除する
                ArrayList alDir = new ArrayList();
                int nowno = 0;
                int maxno = 0;
                // Old backups are deleted before the rename step, so that moving a folder to its
                // name plus the suffix does not collide with a previous backup.
                foreach (string dname in Directory.GetDirectories(destinationDirectory, "*" + backup))
                {
                    alDir.Add(dname);
                    nowno++;
                }
                maxno = nowno - 1;
                nowno = 0;
                for (; nowno <= maxno; nowno++)
                {
                    if (this.DirDelete((string)alDir[nowno]) != 0)
                    {
                        return false;
                    }
                }

                //フォルダにリネーム
                alDir.Clear();
                nowno = 0;
                maxno = 0;
                //先に見つかった順でリネームしていく
                foreach (string dname in Directory.GetDirectories(destinationDirectory))
                {
                    alDir.Add(dname);
                    nowno++;
                }
                maxno = nowno - 1;
                nowno = 0;
                for (; nowno <= maxno; nowno++)
                {
                    // Full paths, without a trailing separator and ignoring case, keep the source
                    // folder from being moved away when it sits directly under the destination.
                    if (!string.Equals(System.IO.Path.GetFullPath((string)alDir[nowno]).TrimEnd(System.IO.Path.DirectorySeparatorChar),
                        System.IO.Path.GetFullPath(sourceDirectory).TrimEnd(System.IO.Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                    {
                        if (this.DirRename((string)alDir[nowno], ((string)alDir[nowno]) + backup) != 0)
                        {
                            return false;
                        }
                    }
                }

                //取込対象ファイルを探して、見つからなかった場合はスルー（エラーじゃないようなので）
                ArrayList wsdlfiles = new ArrayList();
                int iNo = 0;
                int iMaxNo = 0;
                // Collects every .wsdl file in the source and all its subfolders; an empty result
                // skips the loop and the import still returns true.
                wsdlfiles = this.FileSearch(sourceDirectory, "*.wsdl");

                string wsdl_id = string.Empty;
                string func_type = string.Empty;
                string func_ver = string.Empty;

                iMaxNo = wsdlfiles.Count - 1;
                iNo = 0;
                for (; iNo <= iMaxNo; iNo++)
                {
                    // Values are reset per file because WSDLElement_Exists leaves a ref value
                    // unchanged when its element is absent, which would otherwise carry over the
                    // previous file's value.
                    wsdl_id = string.Empty;
                    func_type = string.Empty;
                    func_ver = string.Empty;

                    //ファイルの中の要素を探して、さらにheaderにタグがあるのか
                    if (this.WSDLElement_Exists((string)wsdlfiles[iNo], ref wsdl_id, ref func_type, ref func_ver) != 0)
                    {
                        return false;
                    }

                    //タグが見つかって内容も見つかった場合
                    if (this.WSDLElement_Check(wsdl_id, func_type, func_ver) != 0)
                    {
                        // A file lacking any of the three values leaves an empty string, which
                        // WSDLElement_Check rejects, so one such file makes the whole import
                        // return false.
                        return false;
                    }

                    //タグが見つかって内容も見つかった場合
                    //リソースへファイルにコピー（更新）
                    string targetdir = string.Empty;
                    // Example: destination D:\root with values SVC, GET and 1.0 gives
                    // D:\root\SVC\GET\1.0\, which ends with a separator so the file name can be
                    // appended directly.
                    targetdir = destinationDirectory + System.IO.Path.DirectorySeparatorChar + wsdl_id + System.IO.Path.DirectorySeparatorChar + func_type + System.IO.Path.DirectorySeparatorChar + func_ver + System.IO.Path.DirectorySeparatorChar;

                    //取込先が取込・更新先ルートディレクトリ配下であること
                    if (!this.IsUnderDirectory(destinationDirectory, targetdir))
                    {
                        // The values come from file contents, so a value such as .. could point
                        // the path outside the destination; such a path makes the import return
                        // false.
                        return false;
                    }

                    string filename = this.GetFilename(wsdlfiles[iNo].ToString());
                    System.IO.Directory.CreateDirectory(targetdir);
                    // Overwrites an existing file of the same name, so when two source files share
                    // values and a file name, the one found later wins.
                    System.IO.File.Copy((string)wsdlfiles[iNo], targetdir + filename, true);

                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// パスが基点ディレクトリ配下かどうか
        /// </summary>
        /// <param name="baseDir">基点ディレクトリ</param>
        /// <param name="path">対象パス</param>
        /// <returns>配下ならtrue</returns>
        private bool IsUnderDirectory(string baseDir, string path)
        {
            string root = System.IO.Path.GetFullPath(baseDir);
            // A trailing separator makes the prefix test match whole folder names: with base
            // C:\dest, C:\dest2\x does not start with C:\dest\ and is rejected, while C:\dest\x is
            // accepted.
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                root += System.IO.Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves . and .. segments before the comparison, so D:\root\..\other\
            // is judged by where it really points.
            string full = System.IO.Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// ファイルパスからファイル名を取得する
        /// </summary>
        /// <param name="filepath">ファイルのパス</param>
        /// <returns>ファイル名</returns>
        private string GetFilename(string filepath)
        {
            //ファイル名だけにする
            int removeno = 0;
            string filename = string.Empty;

            // When no separator is found LastIndexOf gives -1, so the index is 0 and the whole
            // string is returned; C:\src\a\x.wsdl gives x.wsdl.
            removeno = filepath.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1;
            filename = filepath.Substring(removeno);
            return filename;

        }

        /// <summary>
        /// ファイル検索
        /// </summary>
        /// <param name="stRootPath">基点ディレクトリ</param>
        /// <param name="stPattern">検索パターン</param>
        /// <returns></returns>
        private ArrayList FileSearch(string stRootPath, string stPattern)
        {
            ArrayList arFiles = new ArrayList();

            //対象ディレクトリから、指定したファイルのみを取得
            foreach (string f in Directory.GetFiles(stRootPath, stPattern))
            {
                arFiles.Add(f);
            }

            //対象ディレクトリ内のディレクトリで、再帰呼出し
            foreach (string d in Directory.GetDirectories(stRootPath))
            {
                ArrayList arResult = FileSearch(d, stPattern);
                if (arResult != null)
                {
                    arFiles.AddRange(arResult);
                }
            }

            return arFiles;
        }

        /// <summary>
        /// ディレクトリリネーム
        /// </summary>
        /// <param name="fromDir"></param>
        /// <param name="todir"></param>
        /// <returns></returns>
        private int DirRename(string fromDir,string todir)
        {
            try
            {
                // Any failure of the move, such as an existing target or a folder in use, is
                // reported as -1 instead of an exception.
                Directory.Move(fromDir,todir);
                return 0;
            }
            catch(Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// ディレクトリ削除
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        private int DirDelete( string dir)
        {
            try
            {
				// Deletes recursively, including all files and subfolders; any failure returns -1.
				Directory.Delete(dir,true);
                return 0;
            }
            catch(Exception)
            {
                return -1;
            }
  
        }

        /// <summary>
        /// ディレクトリのチェック
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="create"></param>
        /// <returns></returns>
        private int DirCheck(string dir, bool create)
        {
            // Returns 0 when the folder exists or was created, -1 otherwise; with create false
            // nothing is written. An exception from CreateDirectory is not caught here and reaches
            // Execute's catch.
            if (Directory.Exists(dir))
            {
                return 0;
            }
            else
            {
                if (create)
                {
                    Directory.CreateDirectory(dir);
                    if (Directory.Exists(dir))
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }

            }

        }

        /// <summary>
        /// WSDLファイル内の要素存在チェック
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private int WSDLElement_Exists(string filename,ref string wsdl_id, ref string func_type,ref string func_ver)
        {
            using XmlTextReader xr = new XmlTextReader(filename);
            // External resources such as a referenced DTD are not fetched while the WSDL is read.
            xr.XmlResolver = null;

            // Every element before the end of the first documentation element is examined, however
            // deeply nested; if a name appears twice the last value read wins, and without a
            // documentation element the whole file is scanned.
            while (xr.Read())
            {
                if (xr.NodeType == XmlNodeType.Element)
                {
                    //要素属性を読み込むための判定
                    if (!xr.LocalName.Equals(DOCUMENTATION))
                    {

                        if (xr.LocalName.Equals(WSDL_ID))
                        {
                            // ReadString gives the element's text content, or an empty string when
                            // the element has none.
                            wsdl_id = xr.ReadString();
                        }
                        
                        else if (xr.LocalName.Equals(FUNC_TYPE))
                        {
                            func_type = xr.ReadString();
                        }

                        else if (xr.LocalName.Equals(FUNC_VER))
                        {
                            func_ver = xr.ReadString();
                        }

                    }
                }
                else if (xr.NodeType == XmlNodeType.EndElement )
                {
                    if (xr.LocalName.Equals(DOCUMENTATION))
                    {
                        //要素終了
                        break;
                    }
                }
            }

            // Always 0; missing values are left for WSDLElement_Check to reject, and parse errors
            // surface as exceptions.
            return 0;

        }

        /// <summary>
        /// Returns -1 when any value is blank after trimming or the version has a character outside
        /// the pattern, 0 otherwise.
        /// </summary>
        private int WSDLElement_Check(string wsdl_id, string func_type, string func_ver)
        {
            //見つかった要素の内容がNull or 長さゼロでないか
            if ((wsdl_id.Trim().Length == 0) || (func_type.Trim().Length == 0) || (func_ver.Trim().Length == 0))
            {
                return -1;
            }
            
            //任意のファンクションのバージョンが正しいかどうか
            string strpattern = @"^[0-9" + System.IO.Path.DirectorySeparatorChar + @".]+$";
            Regex r = new Regex(strpattern);
            if (!r.IsMatch(func_ver))
            {
                return -1;
            }

            return 0;

        }

    }
}
