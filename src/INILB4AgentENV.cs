/*
 * Holds the settings from LB4AgentENV.ini in one object, reached through INIInstance because the
 * constructor is private. Each setting has a key name, a value field and an updated flag. Setters
 * raise the flag only when the value changes, doLoad reads every key with a default, Save writes
 * only flagged keys, and doClear lowers every flag. The object also hands out the agent folder and
 * its History, LIB and Pool subfolders as DirectoryInfo objects, created on first access and
 * cached until doClear drops them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.LB4.Common {
	/// <summary>
	/// LB4Agent専用の設定ファイル
	/// </summary>
	public class INILB4AgentENV {
		/// <summary>
		/// 1度だけ生成する
		/// </summary>
		private static INILB4AgentENV s_INIInstance = null;
		/// <summary>
		/// ロック
		/// </summary>
		private const string c_INIInstanceLock = "lorrevia.com.LB4.Common.INILB4AgentENV.INIInstance";

		/// <summary>
		/// ConfigFileのファイル名
		/// </summary>
		public const string c_FileName = "LB4AgentENV.ini";


		/// <summary>
		/// INIファイル
		/// </summary>
		private INIFile m_INIFile;

		/// <summary>
		/// LB4Agent専用インスタンス
		/// </summary>
		public static INILB4AgentENV INIInstance {
			get {
				// Creation is double-checked. The outer test skips the WaitMutex named by
				// c_INIInstanceLock once the instance exists, and the inner test stops a caller
				// that waited on the mutex from building a second instance.
				if (s_INIInstance == null) {
					using (new WaitMutex(c_INIInstanceLock, WaitMutex.MutexRangeCode.System)) {
						if (s_INIInstance == null) {
							s_INIInstance = new INILB4AgentENV();
						}
					}
				}
				return s_INIInstance;
			}
		}

		// ///////////////////////////////////////////////////////////////
		// 
		// 設定情報
		// 
		// ///////////////////////////////////////////////////////////////
		/// <summary>
		/// LB4Agent専用フォルダのパス名
		/// </summary>
		private const string c_LB4AgentFolderPath = "LB4AgentFolderPath";
		/// <summary>
		/// LB4Agent専用フォルダのパス名
		/// </summary>
		private string m_LB4AgentFolderPath;
		/// <summary>
		/// LB4Agent専用フォルダのパス名の更新有無
		/// </summary>
		private bool m_UpdatedLB4AgentFolderPath;
		/// <summary>
		/// LB4Agent専用フォルダのパス名
		/// </summary>
		public string LB4AgentFolderPath {
			get { return m_LB4AgentFolderPath; }
			set {
				// Paths are compared with FileControl.CompareFolderPath, not plain string
				// equality. The cached LB4AgentFolderInfo keeps the old folder until doClear runs
				// from Save or from a reloading Refresh.
				if (!FileControl.CompareFolderPath(m_LB4AgentFolderPath, value)) {
					m_LB4AgentFolderPath = value;
					m_UpdatedLB4AgentFolderPath = true;
				}
			}
		}
		/// <summary>
		/// デフォルトのLB4Agent専用フォルダのパス名を返す
		/// </summary>
		/// <returns>LB4Agent専用フォルダのパス名</returns>
		private string doGetDefaultLB4AgentFolderPath() {
			// The default is an "AppBridgeKicker" folder under the common application data folder.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AppBridgeKicker");
		}

		/// <summary>
		/// ワーカースレッド数
		/// </summary>
		private const string c_WorkerThreadCount = "WorkerThreadCount";
		/// <summary>
		/// ワーカースレッド数
		/// </summary>
		private int m_WorkerThreadCount;
		/// <summary>
		/// ワーカースレッド数の更新有無
		/// </summary>
		private bool m_UpdatedWorkerThreadCount;
		/// <summary>
		/// ワーカースレッド数
		/// </summary>
		public int WorkerThreadCount {
			get { return m_WorkerThreadCount; }
			set {
				// Assigning the current value leaves the updated flag alone, so Save does not
				// rewrite the key. The other single-value settings follow the same rule.
				if (m_WorkerThreadCount != value) {
					m_WorkerThreadCount = value;
					m_UpdatedWorkerThreadCount = true;
				}
			}
		}
		/// <summary>
		/// Taskに付与するタグ
		/// </summary>
		private const string c_Tags = "Tags";
		/// <summary>
		/// Taskに付与するタグ
		/// </summary>
		private string m_Tags;
		/// <summary>
		/// Taskに付与するタグの更新有無
		/// </summary>
		private bool m_UpdatedTags;
		/// <summary>
		/// Taskに付与するタグ
		/// </summary>
		public string Tags {
			get { return m_Tags; }
			set {
				if (m_Tags != value) {
					m_Tags = value;
					m_UpdatedTags = true;
				}
			}
		}
		/// <summary>
		/// このインスタンスが現在使用しているTag値
		/// マルチインスタンスの場合は、設定上のTags値の前にホストタグを付加した値である
		/// </summary>
		public string Tags4Agent {
			// Only doLoad sets this: the configured Tags, with the host tag in front on a
			// multi-instance node.
			get;
			private set;
		}
		/// <summary>
		/// Taskのイベント記録レベルを変更するかどうか
		/// </summary>
		private const string c_TaskEventLevelError = "TaskEventLevelError";
		/// <summary>
		/// Taskのイベント記録レベルを変更するかどうか
		/// </summary>
		private bool m_TaskEventLevelError;
		/// <summary>
		/// Taskのイベント記録レベルの更新有無
		/// </summary>
		private bool m_UpdatedTaskEventLevelError;
		/// <summary>
		/// Taskのイベント記録レベルを変更するかどうか
		/// </summary>
		public bool TaskEventLevelError {
			get { return m_TaskEventLevelError; }
			set {
				if (m_TaskEventLevelError != value) {
					m_TaskEventLevelError = value;
					m_UpdatedTaskEventLevelError = true;
				}
			}
		}
		/// <summary>
		/// 「シャットダウンを受け付けない」状態かどうか
		/// </summary>
		private const string c_RejectShutdownByAgent = "RejectShutdownByAgent";
		/// <summary>
		/// 「シャットダウンを受け付けない」状態かどうか
		/// </summary>
		private bool m_RejectShutdownByAgent;
		/// <summary>
		/// 「シャットダウンを受け付けない」状態の更新有無
		/// </summary>
		private bool m_UpdatedRejectShutdownByAgent;
		/// <summary>
		/// 「シャットダウンを受け付けない」状態かどうか
		/// </summary>
		public bool RejectShutdownByAgent {
			get { return m_RejectShutdownByAgent; }
			set {
				if (m_RejectShutdownByAgent != value) {
					m_RejectShutdownByAgent = value;
					m_UpdatedRejectShutdownByAgent = true;
				}
			}
		}
		/// <summary>
		/// LB4Agent起動アカウント/ログオンアカウントの変更操作の許可
		/// </summary>
		private const string c_AllowServiceLogonAccountControl = "AllowServiceLogonAccountControl";
		/// <summary>
		/// LB4Agent起動アカウント/ログオンアカウントの変更操作の許可
		/// </summary>
		private bool m_AllowServiceLogonAccountControl;
		/// <summary>
		/// LB4Agent起動アカウント/ログオンアカウントの変更操作の許可の更新有無
		/// </summary>
		private bool m_UpdatedAllowServiceLogonAccountControl;
		/// <summary>
		/// LB4Agent起動アカウント/ログオンアカウントの変更操作の許可
		/// </summary>
		public bool AllowServiceLogonAccountControl {
			get { return m_AllowServiceLogonAccountControl; }
			set {
				if (m_AllowServiceLogonAccountControl != value) {
					m_AllowServiceLogonAccountControl = value;
					m_UpdatedAllowServiceLogonAccountControl = true;
				}
			}
		}
		/// <summary>
		/// LB4Agent起動アカウントへ切り替えて処理を続行する/しない
		/// </summary>
		private const string c_UseServiceLogonAccount = "UseServiceLogonAccount";
		/// <summary>
		/// LB4Agent起動アカウントへ切り替えて処理を続行する/しない
		/// </summary>
		private bool m_UseServiceLogonAccount;
		/// <summary>
		/// LB4Agent起動アカウントへ切り替えて処理を続行する/しないの更新有無
		/// </summary>
		private bool m_UpdatedUseServiceLogonAccount;
		/// <summary>
		/// LB4Agent起動アカウントへ切り替えて処理を続行する/しない
		/// </summary>
		public bool UseServiceLogonAccount {
			get { return m_UseServiceLogonAccount; }
			set {
				if (m_UseServiceLogonAccount != value) {
					m_UseServiceLogonAccount = value;
					m_UpdatedUseServiceLogonAccount = true;
				}
			}
		}
		/// <summary>
		/// LB4Agent起動アカウント
		/// </summary>
		private const string c_ServiceLogonAccountInfo = "ServiceLogonAccountInfo";
		/// <summary>
		/// LB4Agent起動アカウント
		/// </summary>
		public AccountInfo ServiceLogonAccountInfo {
			// Unlike the other settings, this one tracks changes through the AccountInfo object's
			// own Updated flag, which doClear resets and Save checks.
			get;
			private set;
		}
		/// <summary>
		/// 処理モジュール起動アカウント
		/// </summary>
		private const string c_ProcessAccountInfos = "ProcessAccountInfos";
		/// <summary>
		/// 処理モジュール起動アカウント
		/// </summary>
		private AccountInfo4Process[] m_ProcessAccountInfos;
		/// <summary>
		/// 処理モジュール起動アカウントの更新有無
		/// </summary>
		private bool m_UpdatedProcessAccountInfos;
		/// <summary>
		/// 処理モジュール起動アカウント
		/// </summary>
		public AccountInfo4Process[] ProcessAccountInfos {
			get { return m_ProcessAccountInfos; }
			set {
				// Any assignment marks the list as updated, even the same array, and Save then
				// rewrites every entry.
				m_ProcessAccountInfos = value;
				m_UpdatedProcessAccountInfos = true;
			}
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		private INILB4AgentENV() {
			// The file is read once here through doLoad, which uses defaults for missing keys. For
			// example, WorkerThreadCount falls back to ProcessorCount * 4, so 8 processors give
			// 32, and Tags falls back to an empty string.
			m_INIFile = new INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);
			doLoad();
		} //	INILB4AgentENV() : Constructor
		/// <summary>
		/// 読込
		/// </summary>
		private void doLoad() {
			//	LB4Agent専用フォルダのパス名
			m_LB4AgentFolderPath = m_INIFile[c_LB4AgentFolderPath].GetStringSingleValue(doGetDefaultLB4AgentFolderPath());
			//	ワーカースレッド数
			m_WorkerThreadCount = m_INIFile[c_WorkerThreadCount].GetIntSingleValue(Environment.ProcessorCount * 4);
			//	Taskに付与するタグ
			m_Tags = m_INIFile[c_Tags].GetStringSingleValue(string.Empty);
			//	Taskのイベント記録レベルを変更するかどうか
			m_TaskEventLevelError = m_INIFile[c_TaskEventLevelError].GetBoolSingleValue(false);
			//	「シャットダウンを受け付けない」状態かどうか
			m_RejectShutdownByAgent = m_INIFile[c_RejectShutdownByAgent].GetBoolSingleValue(false);
			//	LB4Agent起動アカウント/ログオンアカウントの変更操作の許可
			m_AllowServiceLogonAccountControl = m_INIFile[c_AllowServiceLogonAccountControl].GetBoolSingleValue(false);
			//	LB4Agent起動アカウントへ切り替えて処理を続行する/しない
			m_UseServiceLogonAccount = m_INIFile[c_UseServiceLogonAccount].GetBoolSingleValue(false);
			//	LB4Agent起動アカウント
			ServiceLogonAccountInfo = new AccountInfo(m_INIFile[c_ServiceLogonAccountInfo].GetStringSingleValue(string.Empty));

			//	処理モジュール起動アカウント
			List<AccountInfo4Process> TmpList = new List<AccountInfo4Process>();
			// Each Params entry is one AccountInfo4Process.EncodeString. An entry that fails to
			// decode throws out of doLoad, and so out of the constructor or Refresh.
			foreach (string TmpParam in m_INIFile[c_ProcessAccountInfos].Params) {
				TmpList.Add(new AccountInfo4Process(TmpParam));
			}
			// Assigning through the property raises m_UpdatedProcessAccountInfos, and the doClear
			// call at the end of doLoad lowers it again.
			ProcessAccountInfos = TmpList.ToArray();

			// Example: HostTag "H1" with Tags "a,b" gives "H1,a,b", and with empty Tags just "H1".
			// On a single-instance node Tags4Agent equals Tags.
			if (INIAgentENV.IsMultiInstanceNode) {
				if (string.IsNullOrEmpty(m_Tags)) {
					Tags4Agent = INILB4InstanceID.INIInstance.HostTag;
				} else {
					Tags4Agent = INILB4InstanceID.INIInstance.HostTag + "," + m_Tags;
				}
			} else {
				Tags4Agent = m_Tags;
			}
			// Lowering the flags makes freshly loaded values count as unchanged. Dropping the
			// cached DirectoryInfo objects makes them rebuild from the path just loaded.
			doClear();
		}

		/// <summary>
		/// 更新有無とフォルダ情報をクリアする
		/// </summary>
		private void doClear() {
			//	LB4Agent専用フォルダのパス名
			m_UpdatedLB4AgentFolderPath = false;
			//	ワーカースレッド数
			m_UpdatedWorkerThreadCount = false;
			//	Taskに付与するタグ
			m_UpdatedTags = false;
			//	Taskのイベント記録レベルを変更するかどうか
			m_UpdatedTaskEventLevelError = false;
			//	「シャットダウンを受け付けない」状態かどうか
			m_UpdatedRejectShutdownByAgent = false;
			//	LB4Agent起動アカウント/ログオンアカウントの変更操作の許可
			m_UpdatedAllowServiceLogonAccountControl = false;
			//	LB4Agent起動アカウントへ切り替えて処理を続行する/しない
			m_UpdatedUseServiceLogonAccount = false;
			//	LB4Agent起動アカウント
			ServiceLogonAccountInfo.Updated = false;
			//	処理モジュール起動アカウント
			m_UpdatedProcessAccountInfos = false;

			// The getters rebuild these caches on their next access.
			m_LB4AgentFolderInfo = null;
			m_HistoryFolderInfo = null;
			m_LIBFolderInfo = null;
			m_PoolFolderInfo = null;
			m_Pool_RunningFolderInfo = null;
			m_Pool_QueueFolderInfo = null;
			m_Pool_ResultFolderInfo = null;
			m_Pool_TrashFolderInfo = null;
		} //	doClear()

		/// <summary>
		/// 再読込
		/// </summary>
		public void Refresh() {
			// Settings are reloaded only when m_INIFile.Refresh reports true. doLoad then
			// overwrites any values that were set but not yet saved.
			if (!m_INIFile.Refresh()) {
				return;
			}
			doLoad();
		} //	Refresh()
		/// <summary>
		/// 保存
		/// </summary>
		public bool Save() {
			// Returns true only if at least one flagged setting was written.
			// m_INIFile.Save(LB4Environments.SystemCD) is called either way.
			bool TmpUpdated = false;
			//	LB4Agent専用フォルダのパス名
			if (m_UpdatedLB4AgentFolderPath) {
				m_INIFile[c_LB4AgentFolderPath].SetStringSingleValue(m_LB4AgentFolderPath);
				TmpUpdated = true;
			}
			//	ワーカースレッド数
			if (m_UpdatedWorkerThreadCount) {
				m_INIFile[c_WorkerThreadCount].SetIntSingleValue(m_WorkerThreadCount);
				TmpUpdated = true;
			}
			//	Taskに付与するタグ
			if (m_UpdatedTags) {
				m_INIFile[c_Tags].SetStringSingleValue(m_Tags);
				TmpUpdated = true;
			}
			//	Taskのイベント記録レベルを変更するかどうか
			if (m_UpdatedTaskEventLevelError) {
				m_INIFile[c_TaskEventLevelError].SetBoolSingleValue(m_TaskEventLevelError);
				TmpUpdated = true;
			}
			//	「シャットダウンを受け付けない」状態かどうか
			if (m_UpdatedRejectShutdownByAgent) {
				m_INIFile[c_RejectShutdownByAgent].SetBoolSingleValue(m_RejectShutdownByAgent);
				TmpUpdated = true;
			}
			//	LB4Agent起動アカウント/ログオンアカウントの変更操作の許可
			if (m_UpdatedAllowServiceLogonAccountControl) {
				m_INIFile[c_AllowServiceLogonAccountControl].SetBoolSingleValue(m_AllowServiceLogonAccountControl);
				TmpUpdated = true;
			}
			//	LB4Agent起動アカウントへ切り替えて処理を続行する/しない
			if (m_UpdatedUseServiceLogonAccount) {
				m_INIFile[c_UseServiceLogonAccount].SetBoolSingleValue(m_UseServiceLogonAccount);
				TmpUpdated = true;
			}
			//	LB4Agent起動アカウント
			if (ServiceLogonAccountInfo.Updated) {
				m_INIFile[c_ServiceLogonAccountInfo].SetStringSingleValue(ServiceLogonAccountInfo.EncodeString);
				TmpUpdated = true;
			}
			//	処理モジュール起動アカウント
			if (m_UpdatedProcessAccountInfos) {
				List<string> TmpList = new List<string>();
				foreach (AccountInfo4Process TmpParam in ProcessAccountInfos) {
					TmpList.Add(TmpParam.EncodeString);
				}
				// All entries are re-encoded and replace the key's Params as a whole.
				m_INIFile[c_ProcessAccountInfos].Params = TmpList.ToArray();
				TmpUpdated = true;
			}
			m_INIFile.Save(LB4Environments.SystemCD);
			// Flags are lowered after saving, and the folder caches are dropped so a saved
			// LB4AgentFolderPath takes effect on the next access.
			doClear();
			return TmpUpdated;
		} //	Save()


		/// <summary>
		/// LB4Agent専用フォルダの実フォルダ
		/// </summary>
		private DirectoryInfo m_LB4AgentFolderInfo;
		/// <summary>
		/// LB4Agent専用フォルダの実フォルダ
		/// </summary>
		public DirectoryInfo LB4AgentFolderInfo {
			get {
				if (m_LB4AgentFolderInfo == null) {
					// The lock object is the current path string. The second null check inside the
					// lock keeps concurrent callers from building the DirectoryInfo twice, and the
					// folder is created on disk when missing.
					lock (m_LB4AgentFolderPath) {
						if (m_LB4AgentFolderInfo == null) {
							m_LB4AgentFolderInfo = new DirectoryInfo(m_LB4AgentFolderPath);
							if (!m_LB4AgentFolderInfo.Exists) {
								m_LB4AgentFolderInfo.Create();
							}
						}
					}
				}
				return m_LB4AgentFolderInfo;
			}
		} //	LB4AgentFolderInfo()

		/// <summary>
		/// LB4Agentが処理不正とした情報履歴専用フォルダの実フォルダ
		/// </summary>
		private DirectoryInfo m_HistoryFolderInfo;
		/// <summary>
		/// LB4Agentが処理不正とした情報履歴専用フォルダの実フォルダ
		/// </summary>
		public DirectoryInfo HistoryFolderInfo {
			get {
				if (m_HistoryFolderInfo == null) {
					// History lies directly under the agent folder and is created there when
					// missing.
					m_HistoryFolderInfo = Func_Common.GetSubFolderInfo(this.LB4AgentFolderInfo, "History");
				}
				return m_HistoryFolderInfo;
			}
		} //	HistoryFolderInfo
		/// <summary>
		/// 処理モジュールが使用するLIBフォルダの実フォルダ
		/// </summary>
		private DirectoryInfo m_LIBFolderInfo;
		/// <summary>
		/// 処理モジュールが使用するLIBフォルダの実フォルダ
		/// </summary>
		public DirectoryInfo LIBFolderInfo {
			get {
				if (m_LIBFolderInfo == null) {
					// The constructor is private, so INIInstance is this same object, and LIB sits
					// under the same agent folder as History.
					m_LIBFolderInfo = Func_Common.GetSubFolderInfo(INIInstance.LB4AgentFolderInfo, "LIB");
				}
				return m_LIBFolderInfo;
			}
		} //	LIBFolderInfo

		/// <summary>
		/// プロセス情報を最初に保存する場所
		/// </summary>
		private DirectoryInfo m_PoolFolderInfo;
		/// <summary>
		/// プロセス情報を最初に保存する場所
		/// </summary>
		public DirectoryInfo PoolFolderInfo {
			get {
				if (m_PoolFolderInfo == null) {
					// Pool sits under the agent folder, and Running, Queue, Result and Trash are
					// each created beneath it on first access.
					m_PoolFolderInfo = Func_Common.GetSubFolderInfo(INILB4AgentENV.INIInstance.LB4AgentFolderInfo, "Pool");
				}
				return m_PoolFolderInfo;
			}
		} //	PoolFolderInfo

		/// <summary>
		/// プロセス情報の実行中保存場所
		/// </summary>
		private DirectoryInfo m_Pool_RunningFolderInfo;
		/// <summary>
		/// プロセス情報の実行中保存場所
		/// </summary>
		public DirectoryInfo Pool_RunningFolderInfo {
			get {
				if (m_Pool_RunningFolderInfo == null) {
					// Reading this first builds and caches PoolFolderInfo, and through it
					// LB4AgentFolderInfo, if they are not cached yet.
					m_Pool_RunningFolderInfo = Func_Common.GetSubFolderInfo(this.PoolFolderInfo, "Running");
				}
				return m_Pool_RunningFolderInfo;
			}
		} //	Pool_RunningFolderInfo

		/// <summary>
		/// プロセス情報の待ち行列保存場所
		/// </summary>
		private DirectoryInfo m_Pool_QueueFolderInfo;
		/// <summary>
		/// プロセス情報の待ち行列保存場所
		/// </summary>
		public DirectoryInfo Pool_QueueFolderInfo {
			get {
				if (m_Pool_QueueFolderInfo == null) {
					m_Pool_QueueFolderInfo = Func_Common.GetSubFolderInfo(this.PoolFolderInfo, "Queue");
				}
				return m_Pool_QueueFolderInfo;
			}
		} //	Pool_QueueFolderInfo

		/// <summary>
		/// プロセス情報の結果返答保存場所
		/// </summary>
		private DirectoryInfo m_Pool_ResultFolderInfo;
		/// <summary>
		/// プロセス情報の結果返答保存場所
		/// </summary>
		public DirectoryInfo Pool_ResultFolderInfo {
			get {
				if (m_Pool_ResultFolderInfo == null) {
					m_Pool_ResultFolderInfo = Func_Common.GetSubFolderInfo(this.PoolFolderInfo, "Result");
				}
				return m_Pool_ResultFolderInfo;
			}
		} //	Pool_ResultFolderInfo

		/// <summary>
		/// プロセス情報の一時廃棄場所
		/// </summary>
		private DirectoryInfo m_Pool_TrashFolderInfo;
		/// <summary>
		/// プロセス情報の一時廃棄場所
		/// </summary>
		public DirectoryInfo Pool_TrashFolderInfo {
			get {
				if (m_Pool_TrashFolderInfo == null) {
					// Like the other Pool subfolders, Trash stays cached until the next doClear.
					m_Pool_TrashFolderInfo = Func_Common.GetSubFolderInfo(this.PoolFolderInfo, "Trash");
				}
				return m_Pool_TrashFolderInfo;
			}
		} //	Pool_TrashFolderInfo
	} //	Class : INILB4AgentENV
} //	Namespace : lorrevia.com.LB4.Common
