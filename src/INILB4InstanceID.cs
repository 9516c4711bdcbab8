using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common {
	/// <summary>
	/// LB4のインスタンス識別用の設定ファイル
	/// </summary>
	public class INILB4InstanceID {
		/// <summary>
		/// 1度だけ生成する
		/// </summary>
		private static INILB4InstanceID s_INIInstance = null;
		/// <summary>
		/// ロック
		/// </summary>
		private const string c_INIInstanceLock = "lorrevia.com.LB4.Common.INILB4InstanceID.INIInstance";

		/// <summary>
		/// ConfigFileのファイル名
		/// </summary>
		public const string c_FileName = "LB4InstanceID.ini";

		/// <summary>
		/// LB4インスタンス識別用インスタンス
		/// </summary>
		public static INILB4InstanceID INIInstance {
			get {
				if (s_INIInstance == null) {
					using (new WaitMutex(c_INIInstanceLock, WaitMutex.MutexRangeCode.System)) {
						if (s_INIInstance == null) {
							s_INIInstance = new INILB4InstanceID();
						}
					}
				}
				return s_INIInstance;
			}
		}

		/// <summary>
		/// ホストタグ
		/// </summary>
		private const string c_HostTag = "HostTag";
		/// <summary>
		/// ホストタグ(マルチインスタンスの場合にTaskのタグの前に付加する)
		/// </summary>
		public string HostTag {
			get;
			private set;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private INILB4InstanceID() {
			INIFile TmpINIFile = new INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);
			HostTag = TmpINIFile[c_HostTag].GetStringSingleValue(Environment.MachineName);
		} //	INILB4InstanceID() : Constructor
	} //	Class : INILB4InstanceID
} //	Namespace : lorrevia.com.LB4.Common
