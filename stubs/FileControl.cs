// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の FileControl の代わり。LB4.Common の一部ではない。
using System;
using System.IO;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// ファイル操作
	/// </summary>
	public class FileControl {
		/// <summary>
		/// サイズの単位
		/// </summary>
		public enum SizeUnit {
			/// <summary>
			/// Byte
			/// </summary>
			B,
			/// <summary>
			/// Kilo Byte
			/// </summary>
			KB,
			/// <summary>
			/// Mega Byte
			/// </summary>
			MB,
			/// <summary>
			/// Giga Byte
			/// </summary>
			GB,
			/// <summary>
			/// Tera Byte
			/// </summary>
			TB
		}
		/// <summary>
		/// 単位の刻み
		/// </summary>
		private const double c_UnitStep = 1024;

		/// <summary>
		/// 値が1以上となる最大の単位を返す
		/// </summary>
		/// <param name="inSize">サイズ</param>
		/// <returns>単位</returns>
		public static SizeUnit GetFileUnit(long inSize) {
			SizeUnit TmpUnit = SizeUnit.B;
			double TmpSize = inSize;
			while (TmpSize >= c_UnitStep && TmpUnit < SizeUnit.TB) {
				TmpSize /= c_UnitStep;
				TmpUnit++;
			}
			return TmpUnit;
		} //	GetFileUnit()
		/// <summary>
		/// 指定した単位でのサイズを返す
		/// </summary>
		/// <param name="inSize">サイズ</param>
		/// <param name="inUnit">単位</param>
		/// <returns>その単位でのサイズ</returns>
		public static double GetFileUnitSize(long inSize, SizeUnit inUnit) {
			return inSize / Math.Pow(c_UnitStep, (int)inUnit);
		}
		/// <summary>
		/// サイズを単位付きの文字列にする(1536は"1.5 KB")
		/// </summary>
		/// <param name="inSize">サイズ</param>
		/// <returns>単位付きの文字列</returns>
		public static string EditFileSizeExtension(long inSize) {
			SizeUnit TmpUnit = GetFileUnit(inSize);
			return GetFileUnitSize(inSize, TmpUnit).ToString("#,##0.#") + " " + TmpUnit.ToString();
		}
		/// <summary>
		/// 2つのパス名が同じフォルダを表すかどうか(末尾の区切り文字は無視する)
		/// </summary>
		/// <param name="inFolderPath1">フォルダのパス名</param>
		/// <param name="inFolderPath2">フォルダのパス名</param>
		/// <returns>同じフォルダならtrue</returns>
		public static bool CompareFolderPath(string inFolderPath1, string inFolderPath2) {
			if (inFolderPath1 == null || inFolderPath2 == null) {
				return inFolderPath1 == inFolderPath2;
			}
			string TmpFullPath1 = Path.TrimEndingDirectorySeparator(Path.GetFullPath(inFolderPath1));
			string TmpFullPath2 = Path.TrimEndingDirectorySeparator(Path.GetFullPath(inFolderPath2));
			return string.Equals(TmpFullPath1, TmpFullPath2, StringComparison.Ordinal);
		} //	CompareFolderPath()
	} //	Class : FileControl
} //	Namespace : lorrevia.com.Bridge.Common
