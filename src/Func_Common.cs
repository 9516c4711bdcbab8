/*
 * Static helpers that build text for a data size and a transfer speed, delete old log files under
 * the configured log folder, and get or create a subfolder. They also handle a comma-separated
 * list format that uses bracket quoting, which String2Items reads back in the form Items2String
 * writes it. The last helper maps short service aliases to the real service names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common {
	/// <summary>
	/// 汎用関数群
	/// </summary>
	public class Func_Common {
		/// <summary>
		/// ファイルサイズを表現する文字列を返す
		/// </summary>
		/// <param name="inFileSize">ファイルサイズ</param>
		/// <returns>ファイルサイズを表現する文字列</returns>
		public static string GetFileSizeString(long inFileSize) {
			StringBuilder TmpStringBuilder = new StringBuilder();
			TmpStringBuilder.Append("Data Size : ");
			TmpStringBuilder.Append(FileControl.EditFileSizeExtension(inFileSize));
			return TmpStringBuilder.ToString();
		}
		/// <summary>
		/// データ量と開始時間から実際の転送速度を算出する
		/// </summary>
		/// <param name="inDataLength">データ量(Byte)</param>
		/// <param name="inStartTime">開始時間</param>
		/// <returns>転送速度</returns>
		public static string GetMbpsString(long inDataLength, UTCDateTime inStartTime) {
			TimeSpan TmpSpan = UTCDateTime.NowDateTime.DateTime - inStartTime.DateTime;
			StringBuilder TmpStringBuilder = new StringBuilder();
			TmpStringBuilder.Append("Size  : ");
			TmpStringBuilder.Append(FileControl.EditFileSizeExtension(inDataLength));
			TmpStringBuilder.Append(Environment.NewLine);
			TmpStringBuilder.Append("Time  : ");
			double TmpSeconds = TmpSpan.TotalSeconds;
			// Under one second only " <1sec" is appended and there is no speed line, so the code
			// never divides by a duration below one second.
			if ( TmpSeconds < 1 ) {
				TmpStringBuilder.Append(" <1sec");
			} else {
				TmpStringBuilder.Append(TmpSpan.ToString("G"));
				TmpStringBuilder.Append(Environment.NewLine);
				// Bytes become bits per second: 10,000,000 bytes over 4 seconds gives 10,000,000 *
				// 8 / 4 = 20,000,000.
				long TmpPerSecond = (long)(inDataLength * 8 / TmpSeconds);
				FileControl.SizeUnit TmpUnit = FileControl.GetFileUnit(TmpPerSecond);
				double TmpUnitSize = FileControl.GetFileUnitSize(TmpPerSecond, TmpUnit);
				string TmpUnitText = TmpUnit.ToString();
				// The prefix before "bps" is the unit's enum name without its last character. A
				// one-character name gives no prefix.
				if (TmpUnitText.Length == 1) {
					TmpUnitText = string.Empty;
				} else {
					TmpUnitText = TmpUnitText.Substring(0, TmpUnitText.Length - 1);
				}
				TmpStringBuilder.Append(String.Format("Speed : {0} {1}bps", TmpUnitSize.ToString("#,##0.0"), TmpUnitText));
			}
			return TmpStringBuilder.ToString();
		} //	GetMbpsString()
		/// <summary>
		/// ログファイルを削除する
		/// </summary>
		/// <param name="inCancelCheck">ログファイル削除を中断するかどうかを調べるメソッド</param>
		/// <param name="inFileKeepLimitDays">ファイルの保持日数</param>
		/// <param name="inSystemFolderName">ログフォルダ直下のシステムフォルダ名</param>
		/// <param name="inModuleFolderMask">システムフォルダ直下のモジュールフォルダ名の正規表現</param>
		public static void RemoveBridgeFile(FolderCleanerCancelCheckDelegate inCancelCheck, int inFileKeepLimitDays, string inSystemFolderName, string inModuleFolderMask) {
			DirectoryInfo TargetFolderInfo = new DirectoryInfo(BRGEnvironments.GetLogFolderPath());
			if (!TargetFolderInfo.Exists) {
				return;
			}
			FolderCleaner TmpFolderCleaner = new FolderCleaner();
			TmpFolderCleaner.SetFileControlCancelCheck(inCancelCheck);
			// Only files named UTC plus exactly eight digits plus ".brglog", in any letter case,
			// are candidates. Subfolders inside a module folder are neither scanned nor removed.
			TmpFolderCleaner.RegularExpression = @"^UTC[0-9]{8,8}\.brglog$";
			TmpFolderCleaner.RegularExpressionIgnoreCase = true;
			TmpFolderCleaner.WatchSubFolder = false;
			TmpFolderCleaner.RemoveSubFolder = false;
			// The keep period is given as a negative span: inFileKeepLimitDays 30 gives minus 30
			// days.
			TmpFolderCleaner.BorderSpan = new TimeSpan(inFileKeepLimitDays * -1, 0, 0, 0);
			foreach (DirectoryInfo TmpDirectoryInfo in TargetFolderInfo.GetDirectories()) {
				// Cancellation is checked before each folder at both levels. A cancel returns at
				// once and leaves the remaining folders untouched.
				if (inCancelCheck()) {
					return;
				}
				//	システムフォルダに限る
				if (String.Compare(TmpDirectoryInfo.Name, inSystemFolderName, true) == 0) {
					foreach (DirectoryInfo TmpSubDirectory in TmpDirectoryInfo.GetDirectories()) {
						if (inCancelCheck()) {
							return;
						}
						if (CheckMethod.RegularExpression(TmpSubDirectory.Name, inModuleFolderMask, true)) {
							TmpFolderCleaner.Cleanup(TmpSubDirectory.FullName);
						}
					}
				}
			}
			return;
		} //	RemoveBridgeFile()
		/// <summary>
		/// 上位フォルダ情報から該当サブフォルダ情報を取得する
		/// 指定したサブフォルダ名が存在しない場合は、当該フォルダを作成する
		/// </summary>
		/// <param name="inFolderInfo">上位フォルダ</param>
		/// <param name="inSubFolderName">サブフォルダ名</param>
		/// <returns>サブフォルダのフォルダ情報</returns>
		public static DirectoryInfo GetSubFolderInfo(DirectoryInfo inFolderInfo, string inSubFolderName) {
			// When the subfolder is missing it is created, so on return the folder exists on disk.
			DirectoryInfo TmpFolderInfo = new DirectoryInfo(Path.Combine(inFolderInfo.FullName, inSubFolderName));
			if (!TmpFolderInfo.Exists) {
				TmpFolderInfo.Create();
			}
			return TmpFolderInfo;
		} //	GetSubFolderInfo()
		/// <summary>
		/// ','に区切られた単一文字列の集合を、文字列配列に分解する
		/// 
		/// '['で始まる項目は']'までを1項目とし、その中では'\'の次の文字をそのまま扱う
		/// </summary>
		/// <param name="inString">単一文字列の集合</param>
		/// <returns>単一文字列の配列</returns>
		public static string[] String2Items(string inString) {
			// Null and empty input both give an empty array. Any other input gives at least one
			// item, because the last item is added after the loop.
			if (string.IsNullOrEmpty(inString)) {
				return new string[0];
			}
			List<string> TmpList = new List<string>();
			StringBuilder TmpStringBuilder = new StringBuilder();
			bool TmpFirstChar = true;
			bool TmpInside = false;
			bool TmpEscape = false;
			// Parsing runs on the result of ConvertMethod.UTF8_Yen2Backslash, not on inString
			// itself.
			string TmpTrans = ConvertMethod.UTF8_Yen2Backslash(inString);
			for (int ii = 0; ii < TmpTrans.Length; ii++) {
				char TmpChar = TmpTrans[ii];
				// A '[' at the start of an item opens a quoted section. Inside it ',' is plain
				// text, '\' takes the next character literally, and ']' closes the section.
				// Example: "a,[b\]c,d],e" gives "a", "b]c,d", "e".
				if (TmpFirstChar && TmpChar != ',') {
					TmpFirstChar = false;
					if (TmpChar == '[') {
						TmpInside = true;
					} else {
						TmpInside = false;
						TmpStringBuilder.Append(TmpChar);
					}
					TmpEscape = false;
				} else if (TmpInside) {
					if (TmpEscape) {
						TmpStringBuilder.Append(TmpChar);
						TmpEscape = false;
					} else if (TmpChar == ']') {
						TmpInside = false;
					} else if (TmpChar == '\\') {
						TmpEscape = true;
					} else {
						TmpStringBuilder.Append(TmpChar);
					}
				} else {
					// Outside brackets a comma ends the item, so "a,,b" gives "a", "", "b". Text
					// after a closing ']' is appended to the same item.
					if (TmpChar == ',') {
						TmpList.Add(TmpStringBuilder.ToString());
						TmpStringBuilder = new StringBuilder();
						TmpFirstChar = true;
						TmpInside = false;
						TmpEscape = false;
					} else {
						TmpStringBuilder.Append(TmpChar);
					}
				}
			}
			TmpList.Add(TmpStringBuilder.ToString());
			return TmpList.ToArray();
		}
		/// <summary>
		/// 単一文字列の配列から、','で連結された文字列を作る
		/// ','を含む項目と'['で始まる項目は'['と']'で囲み、'[' ']' '\'をエスケープする
		/// </summary>
		/// <param name="inItems">単一文字列の配列</param>
		/// <returns>単一文字列の集合</returns>
		public static string Items2String(string[] inItems) {
			StringBuilder TmpStringBuilder = new StringBuilder();
			bool TmpFirstItem = true;
			foreach (string TmpItem in inItems) {
				if (!TmpFirstItem) {
					TmpStringBuilder.Append(",");
				}
				TmpFirstItem = false;
				// Items with no comma that do not start with '[' are written unchanged. Other
				// items are wrapped and escaped: "b]c,d" becomes "[b\]c,d]", which String2Items
				// reads back as "b]c,d".
				if (TmpItem.IndexOf(',') < 0 && !TmpItem.StartsWith('[')) {
					TmpStringBuilder.Append(TmpItem);
				} else {
					TmpStringBuilder.Append('[');
					foreach (char TmpChar in TmpItem) {
						if (TmpChar == '[') {
							TmpStringBuilder.Append(@"\[");
						} else if (TmpChar == ']') {
							TmpStringBuilder.Append(@"\]");
						} else if (TmpChar == '\\') {
							TmpStringBuilder.Append(@"\\");
						} else {
							TmpStringBuilder.Append(TmpChar);
						}
					}
					TmpStringBuilder.Append(']');
				}
			}
			return TmpStringBuilder.ToString();
		} //	Items2String()
		/// <summary>
		/// サービス名を実際のサービス名に変換して返す
		/// </summary>
		/// <param name="inServiceName">変換元のサービス名</param>
		/// <returns>変換後のサービス名</returns>
		public static string AlterAppBridgeServiceName(string inServiceName) {
			// Aliases are matched ignoring case. Any other name, including null, is returned
			// unchanged.
			if (String.Compare(inServiceName, "ab/monitor", true) == 0) {
				return BRGEnvironments_Service.UCSLeadingSRV;
			}
			if (String.Compare(inServiceName, "ab/upload", true) == 0) {
				return BRGEnvironments_Service.DTSUploadSRV;
			}
			if (String.Compare(inServiceName, "ab/download", true) == 0) {
				return BRGEnvironments_Service.DTSDownloadSRV;
			}
			return inServiceName;
		} //	AlterAppBridgeServiceName()
	} //	Class : Func_Common
} //	Namespace : lorrevia.com.LB4.Common
