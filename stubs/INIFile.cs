// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の INIFile の代わり。LB4.Common の一部ではない。
// 形式: 1行に"キー=値"、同じキーの複数行は複数の値(順序どおり)、';'で始まる行はコメント。UTF-8で読み書きする。
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// INIファイル
	/// </summary>
	public class INIFile {
		/// <summary>
		/// INIファイルのパス名
		/// </summary>
		private string m_FilePath;
		/// <summary>
		/// 最後に読込/保存した時のファイルの内容(ファイルがなければnull)
		/// </summary>
		private string m_Text;
		/// <summary>
		/// キー毎の項目(ファイル上の順)
		/// </summary>
		private OrderedDictionary<string, INIFileItem> m_Items;

		/// <summary>
		/// キーの項目(ファイルにないキーは空の項目)
		/// </summary>
		/// <param name="inKey">キー</param>
		public INIFileItem this[string inKey] {
			get {
				INIFileItem TmpItem;
				if (!m_Items.TryGetValue(inKey, out TmpItem)) {
					TmpItem = new INIFileItem();
					m_Items.Add(inKey, TmpItem);
				}
				return TmpItem;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inFolderPath">INIファイルのフォルダのパス名</param>
		/// <param name="inFileName">INIファイル名</param>
		/// <param name="inReserved1">このスタンドインでは使わない</param>
		/// <param name="inReserved2">このスタンドインでは使わない</param>
		public INIFile(string inFolderPath, string inFileName, bool inReserved1, bool inReserved2) {
			m_FilePath = Path.Combine(inFolderPath, inFileName);
			doLoad(doReadText());
		} //	INIFile()

		/// <summary>
		/// ファイルの内容を読む
		/// </summary>
		/// <returns>ファイルの内容(ファイルがなければnull)</returns>
		private string doReadText() {
			if (!File.Exists(m_FilePath)) {
				return null;
			}
			return File.ReadAllText(m_FilePath, Encoding.UTF8);
		}
		/// <summary>
		/// ファイルの内容から項目を作る
		/// </summary>
		/// <param name="inText">ファイルの内容</param>
		private void doLoad(string inText) {
			m_Text = inText;
			m_Items = new OrderedDictionary<string, INIFileItem>(StringComparer.OrdinalIgnoreCase);
			if (inText == null) {
				return;
			}
			foreach (string TmpLine in inText.Split('\n')) {
				int TmpIndex = TmpLine.IndexOf('=');
				if (TmpLine.TrimStart().StartsWith(";") || TmpIndex < 0) {
					continue;
				}
				INIFileItem TmpItem = this[TmpLine.Substring(0, TmpIndex).Trim()];
				List<string> TmpParams = new List<string>(TmpItem.Params);
				TmpParams.Add(TmpLine.Substring(TmpIndex + 1).Trim());
				TmpItem.Params = TmpParams.ToArray();
			}
		} //	doLoad()

		/// <summary>
		/// ファイルが読込/保存の後に変わっていれば読み直す
		/// </summary>
		/// <returns>読み直したらtrue</returns>
		public bool Refresh() {
			string TmpText = doReadText();
			if (TmpText == m_Text) {
				return false;
			}
			doLoad(TmpText);
			return true;
		} //	Refresh()
		/// <summary>
		/// 全てのキーを保存する
		/// </summary>
		/// <param name="inSystemCD">先頭のコメント行に書くシステムCD</param>
		public void Save(string inSystemCD) {
			StringBuilder TmpStringBuilder = new StringBuilder();
			TmpStringBuilder.Append(";" + inSystemCD + "\n");
			foreach (KeyValuePair<string, INIFileItem> TmpPair in m_Items) {
				foreach (string TmpParam in TmpPair.Value.Params) {
					TmpStringBuilder.Append(TmpPair.Key + "=" + TmpParam + "\n");
				}
			}
			Directory.CreateDirectory(Path.GetDirectoryName(m_FilePath));
			m_Text = TmpStringBuilder.ToString();
			File.WriteAllText(m_FilePath, m_Text, new UTF8Encoding(false));
		} //	Save()
	} //	Class : INIFile
} //	Namespace : lorrevia.com.Bridge.Common
