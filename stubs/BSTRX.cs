// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の BSTRX の代わり。LB4.Common の一部ではない。
using System;
using System.Text;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 複数の文字列を1つの文字列にまとめる
	/// </summary>
	public class BSTRX {
		/// <summary>
		/// 文字列の表現形式
		/// </summary>
		public enum StringStyle {
			/// <summary>
			/// 各項目をUTF-8のBase64にして','で連結した形式
			/// </summary>
			Base64Extension
		}

		/// <summary>
		/// 項目
		/// </summary>
		private string[] m_Items;

		/// <summary>
		/// 項目
		/// </summary>
		public string[] Items {
			get { return m_Items; }
		}
		/// <summary>
		/// 項目
		/// </summary>
		/// <param name="inIndex">項目番号</param>
		public string this[int inIndex] {
			get { return m_Items[inIndex]; }
			set { m_Items[inIndex] = value; }
		}
		/// <summary>
		/// Base64Extension形式の文字列(nullの項目は空)
		/// </summary>
		public string Base64Extension {
			get {
				string[] TmpItems = new string[m_Items.Length];
				for (int ii = 0; ii < m_Items.Length; ii++) {
					TmpItems[ii] = Convert.ToBase64String(Encoding.UTF8.GetBytes(m_Items[ii] ?? string.Empty));
				}
				return string.Join(",", TmpItems);
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inCount">項目数</param>
		public BSTRX(int inCount) {
			m_Items = new string[inCount];
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inString">まとめた文字列</param>
		/// <param name="inStyle">その表現形式</param>
		public BSTRX(string inString, StringStyle inStyle) {
			m_Items = inString.Split(',');
			for (int ii = 0; ii < m_Items.Length; ii++) {
				m_Items[ii] = Encoding.UTF8.GetString(Convert.FromBase64String(m_Items[ii]));
			}
		} //	BSTRX()
	} //	Class : BSTRX
} //	Namespace : lorrevia.com.Bridge.Common
