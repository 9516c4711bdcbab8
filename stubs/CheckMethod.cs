// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の CheckMethod の代わり。LB4.Common の一部ではない。
using System.Text.RegularExpressions;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 検査関数群
	/// </summary>
	public class CheckMethod {
		/// <summary>
		/// 値が正規表現に一致するかどうか
		/// </summary>
		/// <param name="inValue">値</param>
		/// <param name="inPattern">正規表現</param>
		/// <param name="inIgnoreCase">大文字小文字を区別しない</param>
		/// <returns>一致すればtrue</returns>
		public static bool RegularExpression(string inValue, string inPattern, bool inIgnoreCase) {
			return Regex.IsMatch(inValue, inPattern, inIgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
		}
	} //	Class : CheckMethod
} //	Namespace : lorrevia.com.Bridge.Common
