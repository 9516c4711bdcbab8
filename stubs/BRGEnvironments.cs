// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の BRGEnvironments の代わり。LB4.Common の一部ではない。
// ルートフォルダは環境変数BRIDGE_ROOT(なければCommonApplicationDataの"Bridge")で、呼び出しごとに読む。
using System;
using System.IO;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// システム毎のBridge環境
	/// </summary>
	public class BRGEnvironments {
		/// <summary>
		/// ルートフォルダを指す環境変数
		/// </summary>
		private const string c_RootVariable = "BRIDGE_ROOT";

		/// <summary>
		/// システムCD
		/// </summary>
		private string m_SystemCD;

		/// <summary>
		/// INIファイルのフォルダのパス名
		/// </summary>
		public string INIFileFolderPath {
			get { return Path.Combine(doGetRootFolderPath(), m_SystemCD, "INI"); }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inSystemCD">システムCD</param>
		public BRGEnvironments(string inSystemCD) {
			m_SystemCD = inSystemCD;
		}

		/// <summary>
		/// ログフォルダのパス名を返す
		/// </summary>
		/// <returns>ログフォルダのパス名</returns>
		public static string GetLogFolderPath() {
			return Path.Combine(doGetRootFolderPath(), "Log");
		}
		/// <summary>
		/// ルートフォルダのパス名を返す
		/// </summary>
		/// <returns>ルートフォルダのパス名</returns>
		private static string doGetRootFolderPath() {
			string TmpRoot = Environment.GetEnvironmentVariable(c_RootVariable);
			if (string.IsNullOrEmpty(TmpRoot)) {
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Bridge");
			}
			return TmpRoot;
		} //	doGetRootFolderPath()
	} //	Class : BRGEnvironments
} //	Namespace : lorrevia.com.Bridge.Common
