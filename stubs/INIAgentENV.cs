// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.UCS.Common の INIAgentENV の代わり。LB4.Common の一部ではない。
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common {
	/// <summary>
	/// UCSのAgent設定ファイル
	/// </summary>
	public class INIAgentENV {
		/// <summary>
		/// ConfigFileのファイル名
		/// </summary>
		private const string c_FileName = "AgentENV.ini";
		/// <summary>
		/// マルチインスタンスのノードかどうか
		/// </summary>
		private const string c_MultiInstanceNode = "MultiInstanceNode";

		/// <summary>
		/// マルチインスタンスのノードかどうか(呼び出しごとに読む)
		/// </summary>
		public static bool IsMultiInstanceNode {
			get {
				INIFile TmpINIFile = new INIFile(new BRGEnvironments("UCS").INIFileFolderPath, c_FileName, false, false);
				return TmpINIFile[c_MultiInstanceNode].GetBoolSingleValue(false);
			}
		}
	} //	Class : INIAgentENV
} //	Namespace : lorrevia.com.UCS.Common
