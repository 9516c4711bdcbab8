/*
 * Holds the credentials and per-task settings for starting a process under another account, turns
 * them into one encoded string and back, and owns the LogonUser that Logon creates. Both
 * constructors register doRelease through AddRelease, and they call it themselves if setup throws,
 * so a held LogonUser is disposed before the exception leaves.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.LB4.Common {
	/// <summary>
	/// プロセス用のアカウント情報
	/// </summary>
	public class AccountInfo4Process : AccountInfo {
		private LogonUser m_LogonUser = null;

		/// <summary>
		/// タスク毎のアカウント情報を識別するID
		/// </summary>
		private string m_ID = null;
		/// <summary>
		/// プロファイルをロードする/しない
		/// </summary>
		private bool m_LoadProfile;

		/// <summary>
		/// プロファイルをロードする/しない
		/// </summary>
		public bool LoadProfile {
			get { return m_LoadProfile; }
			set {
				if (m_LoadProfile == value) {
					return;
				}
				m_LoadProfile = value;
			}
		}

		/// <summary>
		/// 環境変数をロードする/しない
		/// </summary>
		private bool m_LoadEnvironment;

		/// <summary>
		/// 環境変数をロードする/しない
		/// </summary>
		public bool LoadEnvironment {
			get { return m_LoadEnvironment; }
			set {
				if (m_LoadEnvironment == value) {
					return;
				}
				m_LoadEnvironment = value;
			}
		}
		/// <summary>
		/// このタスク用のログオン情報
		/// </summary>
		public LogonUser LogonUser {
			get { return m_LogonUser; }
		}

		/// <summary>
		/// ログオンする
		/// </summary>
		/// <returns>ログオン成否</returns>
		public bool Logon() {
			// The previous LogonUser is disposed first, so repeated calls keep only the newest
			// logon object. The new one takes the credentials and both load flags as they are at
			// this moment.
			doRelease();
			m_LogonUser = new LogonUser(this.UserName, this.Password, this.Domain, this.LoadProfile, this.LoadEnvironment);
			return m_LogonUser.Logon();
		}
		/// <summary>
		/// ログオン失敗のエラーメッセージ
		/// </summary>
		public string LogonErrorMessage {
			get { return m_LogonUser.Win32Exception.Message; }
		}

		/// <summary>
		/// このクラスを表現する文字列
		/// </summary>
		public override string EncodeString {
			get {
				// Item order is the format the setter reads back: ID, TaskCD, LoadProfile,
				// UserName, Password, Domain, LoadEnvironment. Reordering breaks strings that were
				// already saved.
				BSTRX TmpBSTRX = new BSTRX(7);
				TmpBSTRX[0] = m_ID;
				TmpBSTRX[1] = this.TaskCD;
				TmpBSTRX[2] = this.LoadProfile.ToString();
				TmpBSTRX[3] = this.UserName;
				TmpBSTRX[4] = this.Password;
				TmpBSTRX[5] = this.Domain;
				TmpBSTRX[6] = this.LoadEnvironment.ToString();
				return this.Encode(TmpBSTRX.Base64Extension);
			}
			protected set {
				BSTRX TmpBSTRX = new BSTRX(this.Decode(value), BSTRX.StringStyle.Base64Extension);
				m_ID = TmpBSTRX[0];
				// Backing fields are written directly, so a decoded TaskCD is not trimmed or
				// upper-cased the way the TaskCD setter would do it.
				m_TaskCD = TmpBSTRX[1];
				LoadProfile = Boolean.Parse(TmpBSTRX[2]);
				m_UserName = TmpBSTRX[3];
				m_Password = TmpBSTRX[4];
				m_Domain = TmpBSTRX[5];
				// A string with only six items gives LoadEnvironment false instead of reading
				// index 6.
				if (TmpBSTRX.Items.Length < 7) {
					LoadEnvironment = false;
				} else {
					LoadEnvironment = Boolean.Parse(TmpBSTRX[6]);
				}
			}
		}
		/// <summary>
		/// タスクCD
		/// </summary>
		private string m_TaskCD = null;

		/// <summary>
		/// タスクCD
		/// </summary>
		public string TaskCD {
			get { return m_TaskCD; }
			set {
				// The value is stored trimmed and upper-cased, so " ab1 " becomes "AB1".
				string TmpValue = value.Trim().ToUpper();
				if (m_TaskCD == TmpValue) {
					return;
				}
				m_TaskCD = TmpValue;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AccountInfo4Process() : base(null) {
			this.AddRelease(doRelease);
			try {
				// Each new instance gets a fresh ID from GUID.GetGUID, and both load flags default
				// to true.
				m_ID = GUID.GetGUID();
				m_TaskCD = string.Empty;
				LoadProfile = true;
				LoadEnvironment = true;
			} catch {
				this.doRelease();
				throw;
			}
		} //	AccountInfo4Process()
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inEncodeString">EncodeStringの新規作成時に与えられた文字列</param>
		public AccountInfo4Process(string inEncodeString) : base(null) {
			this.AddRelease(doRelease);
			try {
				this.EncodeString = inEncodeString;
			} catch {
				doRelease();
				throw;
			}
		}

		private void doRelease() {
			// //////////////////////////////////////////////////
			// 割り当てた順の逆の解放
			// 
			if (m_LogonUser != null) {
				m_LogonUser.Dispose();
				m_LogonUser = null;
			}
		} //	doRelease()
	} //	Class : AccountInfo4Process
} //	Namespace : lorrevia.com.LB4.Common
