// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の UTCDateTime の代わり。LB4.Common の一部ではない。
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// UTCの日時
	/// </summary>
	public class UTCDateTime {
		/// <summary>
		/// 日時(UTC)
		/// </summary>
		public DateTime DateTime {
			get;
			private set;
		}
		/// <summary>
		/// 現在の日時
		/// </summary>
		public static UTCDateTime NowDateTime {
			get { return new UTCDateTime(DateTime.UtcNow); }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inDateTime">日時(UTC)</param>
		private UTCDateTime(DateTime inDateTime) {
			this.DateTime = inDateTime;
		}
	} //	Class : UTCDateTime
} //	Namespace : lorrevia.com.Bridge.Common
