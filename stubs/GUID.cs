// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の GUID の代わり。LB4.Common の一部ではない。
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// GUID
	/// </summary>
	public class GUID {
		/// <summary>
		/// 新しいGUIDを文字列で返す
		/// </summary>
		/// <returns>GUID文字列</returns>
		public static string GetGUID() {
			return Guid.NewGuid().ToString();
		}
	} //	Class : GUID
} //	Namespace : lorrevia.com.Bridge.Common
