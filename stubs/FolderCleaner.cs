// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の FolderCleaner の代わり。LB4.Common の一部ではない。
using System;
using System.IO;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// フォルダ清掃を中断するかどうかを調べるメソッド
	/// </summary>
	/// <returns>中断するならtrue</returns>
	public delegate bool FolderCleanerCancelCheckDelegate();

	/// <summary>
	/// フォルダ内の古いファイルを削除する
	/// </summary>
	public class FolderCleaner {
		/// <summary>
		/// 中断するかどうかを調べるメソッド
		/// </summary>
		private FolderCleanerCancelCheckDelegate m_CancelCheck;

		/// <summary>
		/// 削除するファイル名の正規表現
		/// </summary>
		public string RegularExpression {
			get;
			set;
		}
		/// <summary>
		/// 正規表現で大文字小文字を区別しない
		/// </summary>
		public bool RegularExpressionIgnoreCase {
			get;
			set;
		}
		/// <summary>
		/// サブフォルダも清掃する
		/// </summary>
		public bool WatchSubFolder {
			get;
			set;
		}
		/// <summary>
		/// 清掃して空になったサブフォルダを削除する
		/// </summary>
		public bool RemoveSubFolder {
			get;
			set;
		}
		/// <summary>
		/// 現在からの境界(負の値で、どこまで遡ってファイルを残すか)
		/// </summary>
		public TimeSpan BorderSpan {
			get;
			set;
		}

		/// <summary>
		/// 中断するかどうかを調べるメソッドを設定する
		/// </summary>
		/// <param name="inCancelCheck">中断するかどうかを調べるメソッド</param>
		public void SetFileControlCancelCheck(FolderCleanerCancelCheckDelegate inCancelCheck) {
			m_CancelCheck = inCancelCheck;
		}
		/// <summary>
		/// フォルダを清掃する
		/// </summary>
		/// <param name="inFolderPath">フォルダのパス名</param>
		public void Cleanup(string inFolderPath) {
			doCleanup(new DirectoryInfo(inFolderPath), DateTime.UtcNow + BorderSpan);
		}
		/// <summary>
		/// フォルダを清掃する
		/// </summary>
		/// <param name="inFolderInfo">フォルダ</param>
		/// <param name="inBorderTime">これより古いファイルを削除する</param>
		/// <returns>中断したらfalse</returns>
		private bool doCleanup(DirectoryInfo inFolderInfo, DateTime inBorderTime) {
			foreach (FileInfo TmpFileInfo in inFolderInfo.GetFiles()) {
				if (m_CancelCheck != null && m_CancelCheck()) {
					return false;
				}
				if (CheckMethod.RegularExpression(TmpFileInfo.Name, RegularExpression, RegularExpressionIgnoreCase) && TmpFileInfo.LastWriteTimeUtc < inBorderTime) {
					TmpFileInfo.Delete();
				}
			}
			if (WatchSubFolder) {
				foreach (DirectoryInfo TmpSubFolderInfo in inFolderInfo.GetDirectories()) {
					if (!doCleanup(TmpSubFolderInfo, inBorderTime)) {
						return false;
					}
					if (RemoveSubFolder && TmpSubFolderInfo.GetFileSystemInfos().Length == 0) {
						TmpSubFolderInfo.Delete();
					}
				}
			}
			return true;
		} //	doCleanup()
	} //	Class : FolderCleaner
} //	Namespace : lorrevia.com.Bridge.Common
