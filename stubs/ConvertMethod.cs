// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の ConvertMethod の代わり。LB4.Common の一部ではない。
namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 変換関数群
	/// </summary>
	public class ConvertMethod {
		/// <summary>
		/// 円記号(U+00A5)を'\'に変換する
		/// </summary>
		/// <param name="inValue">変換元の文字列</param>
		/// <returns>変換後の文字列</returns>
		public static string UTF8_Yen2Backslash(string inValue) {
			return inValue.Replace('\u00A5', '\\');
		}
	} //	Class : ConvertMethod
} //	Namespace : lorrevia.com.Bridge.Common
