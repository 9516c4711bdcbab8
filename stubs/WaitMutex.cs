// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の WaitMutex の代わり。LB4.Common の一部ではない。
using System;
using System.Threading;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 名前付きミューテックスを待って獲得し、Disposeで解放する
	/// </summary>
	public class WaitMutex : IDisposable {
		/// <summary>
		/// ミューテックスの範囲
		/// </summary>
		public enum MutexRangeCode {
			/// <summary>
			/// マシン全体
			/// </summary>
			System
		}

		/// <summary>
		/// ミューテックス
		/// </summary>
		private Mutex m_Mutex;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inName">ミューテックス名</param>
		/// <param name="inRange">ミューテックスの範囲</param>
		public WaitMutex(string inName, MutexRangeCode inRange) {
			m_Mutex = new Mutex(false, @"Global\" + inName);
			m_Mutex.WaitOne();
		}

		/// <summary>
		/// 解放
		/// </summary>
		public void Dispose() {
			m_Mutex.ReleaseMutex();
			m_Mutex.Dispose();
		}
	} //	Class : WaitMutex
} //	Namespace : lorrevia.com.Bridge.Common
