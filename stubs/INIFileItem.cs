// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の INIFile のキー毎の項目の代わり。LB4.Common の一部ではない。
namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// INIファイルのキー毎の項目
	/// </summary>
	public class INIFileItem {
		/// <summary>
		/// 値(ファイル上の順)
		/// </summary>
		public string[] Params {
			get;
			set;
		} = new string[0];

		/// <summary>
		/// 最初の値を文字列で返す
		/// </summary>
		/// <param name="inDefault">値がない時の値</param>
		/// <returns>値</returns>
		public string GetStringSingleValue(string inDefault) {
			if (Params.Length == 0) {
				return inDefault;
			}
			return Params[0];
		}
		/// <summary>
		/// 最初の値を整数で返す
		/// </summary>
		/// <param name="inDefault">値がないか整数でない時の値</param>
		/// <returns>値</returns>
		public int GetIntSingleValue(int inDefault) {
			int TmpValue;
			if (Params.Length == 0 || !int.TryParse(Params[0], out TmpValue)) {
				return inDefault;
			}
			return TmpValue;
		}
		/// <summary>
		/// 最初の値を真偽値で返す
		/// </summary>
		/// <param name="inDefault">値がないか真偽値でない時の値</param>
		/// <returns>値</returns>
		public bool GetBoolSingleValue(bool inDefault) {
			bool TmpValue;
			if (Params.Length == 0 || !bool.TryParse(Params[0], out TmpValue)) {
				return inDefault;
			}
			return TmpValue;
		}
		/// <summary>
		/// 値を1つの文字列にする
		/// </summary>
		/// <param name="inValue">値</param>
		public void SetStringSingleValue(string inValue) {
			Params = new string[] { inValue };
		}
		/// <summary>
		/// 値を1つの整数にする
		/// </summary>
		/// <param name="inValue">値</param>
		public void SetIntSingleValue(int inValue) {
			SetStringSingleValue(inValue.ToString());
		}
		/// <summary>
		/// 値を1つの真偽値にする
		/// </summary>
		/// <param name="inValue">値</param>
		public void SetBoolSingleValue(bool inValue) {
			SetStringSingleValue(inValue.ToString());
		}
	} //	Class : INIFileItem
} //	Namespace : lorrevia.com.Bridge.Common
