// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の LogonUser の代わり。LB4.Common の一部ではない。
// このマシンにはWindowsのログオンがないため、ユーザー名がこのマシンのアカウント(/etc/passwd)かどうかだけを調べ、パスワードは調べない。
using System;
using System.ComponentModel;
using System.IO;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// ユーザーのログオン
	/// </summary>
	public class LogonUser : IDisposable {
		/// <summary>
		/// ログオン失敗(ユーザー名またはパスワードが正しくない)のエラーコード
		/// </summary>
		private const int c_LogonFailure = 1326;
		/// <summary>
		/// アカウント一覧のファイル
		/// </summary>
		private const string c_PasswdFilePath = "/etc/passwd";

		/// <summary>
		/// ユーザー名
		/// </summary>
		private string m_UserName;
		/// <summary>
		/// ドメイン
		/// </summary>
		private string m_Domain;

		/// <summary>
		/// ログオン失敗の例外
		/// </summary>
		public Win32Exception Win32Exception {
			get;
			private set;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inUserName">ユーザー名</param>
		/// <param name="inPassword">パスワード(調べない)</param>
		/// <param name="inDomain">ドメイン</param>
		/// <param name="inLoadProfile">プロファイルをロードする/しない</param>
		/// <param name="inLoadEnvironment">環境変数をロードする/しない</param>
		public LogonUser(string inUserName, string inPassword, string inDomain, bool inLoadProfile, bool inLoadEnvironment) {
			m_UserName = inUserName;
			m_Domain = inDomain;
		} //	LogonUser()

		/// <summary>
		/// ログオンする
		/// </summary>
		/// <returns>ログオン成否</returns>
		public bool Logon() {
			foreach (string TmpLine in File.ReadLines(c_PasswdFilePath)) {
				if (TmpLine.Split(':')[0] == m_UserName) {
					Win32Exception = null;
					return true;
				}
			}
			Win32Exception = new Win32Exception(c_LogonFailure, "The logon of user '" + m_Domain + "\\" + m_UserName + "' failed: the user name or password is incorrect.");
			return false;
		} //	Logon()

		/// <summary>
		/// 解放
		/// </summary>
		public void Dispose() {
		}
	} //	Class : LogonUser
} //	Namespace : lorrevia.com.Bridge.Common
