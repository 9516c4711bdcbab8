// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の AccountInfo の代わり。LB4.Common の一部ではない。
using System;
using System.Collections.Generic;
using System.Text;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// アカウント情報
	/// </summary>
	public class AccountInfo : IDisposable {
		/// <summary>
		/// 解放処理(追加順)
		/// </summary>
		private List<Action> m_Releases = new List<Action>();

		/// <summary>
		/// ユーザー名
		/// </summary>
		protected string m_UserName;
		/// <summary>
		/// パスワード
		/// </summary>
		protected string m_Password;
		/// <summary>
		/// ドメイン
		/// </summary>
		protected string m_Domain;

		/// <summary>
		/// 更新有無
		/// </summary>
		public bool Updated {
			get;
			set;
		}
		/// <summary>
		/// ユーザー名
		/// </summary>
		public string UserName {
			get { return m_UserName; }
			set {
				if (m_UserName != value) {
					m_UserName = value;
					Updated = true;
				}
			}
		}
		/// <summary>
		/// パスワード
		/// </summary>
		public string Password {
			get { return m_Password; }
			set {
				if (m_Password != value) {
					m_Password = value;
					Updated = true;
				}
			}
		}
		/// <summary>
		/// ドメイン
		/// </summary>
		public string Domain {
			get { return m_Domain; }
			set {
				if (m_Domain != value) {
					m_Domain = value;
					Updated = true;
				}
			}
		}

		/// <summary>
		/// このクラスを表現する文字列
		/// </summary>
		public virtual string EncodeString {
			get {
				BSTRX TmpBSTRX = new BSTRX(3);
				TmpBSTRX[0] = this.UserName;
				TmpBSTRX[1] = this.Password;
				TmpBSTRX[2] = this.Domain;
				return this.Encode(TmpBSTRX.Base64Extension);
			}
			protected set {
				BSTRX TmpBSTRX = new BSTRX(this.Decode(value), BSTRX.StringStyle.Base64Extension);
				m_UserName = TmpBSTRX[0];
				m_Password = TmpBSTRX[1];
				m_Domain = TmpBSTRX[2];
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inEncodeString">EncodeStringで作られた文字列(null/空は空のアカウント)</param>
		public AccountInfo(string inEncodeString) {
			if (string.IsNullOrEmpty(inEncodeString)) {
				m_UserName = string.Empty;
				m_Password = string.Empty;
				m_Domain = string.Empty;
			} else {
				this.EncodeString = inEncodeString;
			}
		} //	AccountInfo()

		/// <summary>
		/// 文字列を符号化する(UTF-8のBase64)
		/// </summary>
		/// <param name="inValue">元の文字列</param>
		/// <returns>符号化した文字列</returns>
		protected string Encode(string inValue) {
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(inValue));
		}
		/// <summary>
		/// Encodeした文字列を元に戻す
		/// </summary>
		/// <param name="inValue">符号化した文字列</param>
		/// <returns>元の文字列</returns>
		protected string Decode(string inValue) {
			return Encoding.UTF8.GetString(Convert.FromBase64String(inValue));
		}

		/// <summary>
		/// 解放処理を追加する
		/// </summary>
		/// <param name="inRelease">解放処理</param>
		public void AddRelease(Action inRelease) {
			m_Releases.Add(inRelease);
		}
		/// <summary>
		/// 追加した解放処理を、追加した順の逆に実行する
		/// </summary>
		public void Dispose() {
			for (int ii = m_Releases.Count - 1; ii >= 0; ii--) {
				m_Releases[ii]();
			}
			m_Releases.Clear();
		} //	Dispose()
	} //	Class : AccountInfo
} //	Namespace : lorrevia.com.Bridge.Common
