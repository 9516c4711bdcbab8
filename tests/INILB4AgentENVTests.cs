/*
 * Tests the LB4Agent settings file against the single process-wide INIInstance. Each test starts
 * with doRefresh, which writes the file (or deletes it for null) and makes the instance reload it.
 * Because every test shares that one instance and the same files under BridgeRoot, a test that
 * leaves files behind affects what the next one reads. The tests cover defaults, hand-written
 * files, multi-instance tags, saving, reloading and folder creation.
 */
using System;
using System.IO;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorrevia.com.LB4.Common.Tests {
	/// <summary>
	/// LB4Agent専用の設定ファイルのテスト
	/// 
	/// INIInstanceはプロセスに1つなので、各テストはファイルを書いてRefreshし、その状態から始める
	/// </summary>
	public class INILB4AgentENVTests {
		/// <summary>
		/// LB4AgentENV.iniのパス名
		/// </summary>
		private static readonly string s_FilePath = Path.Combine(BridgeRoot.FolderPath, "LB4", "INI", INILB4AgentENV.c_FileName);
		/// <summary>
		/// UCSのAgentENV.iniのパス名
		/// </summary>
		private static readonly string s_UCSFilePath = Path.Combine(BridgeRoot.FolderPath, "UCS", "INI", "AgentENV.ini");

		/// <summary>
		/// 設定ファイルを書き(nullは削除し)、INIInstanceに読み直させる
		/// </summary>
		/// <param name="inText">ファイルの内容</param>
		/// <returns>INIInstance</returns>
		private static INILB4AgentENV doRefresh(string inText) {
			// The INI folder is created first so that writing the file works on a fresh root.
			// File.Delete raises no error when the file does not exist.
			Directory.CreateDirectory(Path.GetDirectoryName(s_FilePath));
			if (inText == null) {
				File.Delete(s_FilePath);
			} else {
				File.WriteAllText(s_FilePath, inText);
			}
			// Refresh is needed because the instance is shared and keeps the values it last read.
			// The same object is returned, so references taken earlier see the reloaded values.
			INILB4AgentENV.INIInstance.Refresh();
			return INILB4AgentENV.INIInstance;
		} //	doRefresh()

		/// <summary>
		/// ファイルがなければ既定値、手書きのファイルからは全てのキー、マルチインスタンスではホストタグを前に付けたタグ
		/// </summary>
		[Fact]
		public void ReadSettings() {
			// With the file deleted, every property below should come from its default.
			INILB4AgentENV TmpINI = doRefresh(null);
			Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AppBridgeKicker"), TmpINI.LB4AgentFolderPath);
			// The default is four threads per processor, for example 8 processors give 32.
			Assert.Equal(Environment.ProcessorCount * 4, TmpINI.WorkerThreadCount);
			Assert.Equal(string.Empty, TmpINI.Tags4Agent);
			Assert.False(TmpINI.UseServiceLogonAccount);
			Assert.Equal(string.Empty, TmpINI.ServiceLogonAccountInfo.UserName);
			Assert.Empty(TmpINI.ProcessAccountInfos);

			AccountInfo TmpService = new AccountInfo(null);
			TmpService.UserName = "service1";
			AccountInfo4Process TmpProcess1 = new AccountInfo4Process();
			TmpProcess1.TaskCD = "task1";
			AccountInfo4Process TmpProcess2 = new AccountInfo4Process();
			TmpProcess2.UserName = "user2";
			// ProcessAccountInfos appears twice, and the two lines are expected to come back as a
			// two-element array in file order.
			string TmpText = "; hand-written\r\nLB4AgentFolderPath=/agent\r\nWorkerThreadCount=3\r\nTags=a,b\r\n"
				+ "TaskEventLevelError=True\r\nRejectShutdownByAgent=True\r\nAllowServiceLogonAccountControl=True\r\nUseServiceLogonAccount=True\r\n"
				+ "ServiceLogonAccountInfo=" + TmpService.EncodeString + "\r\n"
				+ "ProcessAccountInfos=" + TmpProcess1.EncodeString + "\r\nProcessAccountInfos=" + TmpProcess2.EncodeString + "\r\n";
			// The return value is not used because TmpINI is the same shared instance, which now
			// holds the new values.
			doRefresh(TmpText);
			Assert.Equal("/agent", TmpINI.LB4AgentFolderPath);
			Assert.Equal(3, TmpINI.WorkerThreadCount);
			Assert.Equal("a,b", TmpINI.Tags);
			Assert.Equal("a,b", TmpINI.Tags4Agent);
			Assert.True(TmpINI.TaskEventLevelError);
			Assert.True(TmpINI.RejectShutdownByAgent);
			Assert.True(TmpINI.AllowServiceLogonAccountControl);
			Assert.True(TmpINI.UseServiceLogonAccount);
			Assert.Equal("service1", TmpINI.ServiceLogonAccountInfo.UserName);
			Assert.Equal(2, TmpINI.ProcessAccountInfos.Length);
			// "task1" is written but "TASK1" is expected, so the task code is read back in upper
			// case.
			Assert.Equal("TASK1", TmpINI.ProcessAccountInfos[0].TaskCD);
			Assert.Equal("user2", TmpINI.ProcessAccountInfos[1].UserName);

			//	マルチインスタンスのノード
			Directory.CreateDirectory(Path.GetDirectoryName(s_UCSFilePath));
			// The UCS file marks this machine as a multi-instance node. The host tag is read from
			// the instance ID file in the LB4 INI folder.
			File.WriteAllText(s_UCSFilePath, "MultiInstanceNode=True\n");
			File.WriteAllText(Path.Combine(Path.GetDirectoryName(s_FilePath), INILB4InstanceID.c_FileName), "HostTag=HOST1\n");
			try {
				// The keys are unchanged apart from an appended comment line. The host tag is put
				// in front of Tags, so "HOST1" and "a,b" give "HOST1,a,b".
				Assert.Equal("HOST1,a,b", doRefresh(TmpText + "; multi\r\n").Tags4Agent);
				// When Tags is empty, only the host tag is expected, with no trailing comma.
				Assert.Equal("HOST1", doRefresh(TmpText.Replace("Tags=a,b", "Tags=")).Tags4Agent);
			} finally {
				// The UCS marker is removed in finally so that other tests read a single-instance
				// node. The host tag file is left in place.
				File.Delete(s_UCSFilePath);
			}
		}
		/// <summary>
		/// 変更した値は保存されて保存有無がtrue、変更がなければfalse、手で書き換えたファイルはRefreshで読み直す
		/// </summary>
		[Fact]
		public void SaveAndRefresh() {
			INILB4AgentENV TmpINI = doRefresh(null);
			AccountInfo4Process TmpProcess = new AccountInfo4Process();
			TmpProcess.TaskCD = "task1";
			TmpINI.WorkerThreadCount = 5;
			TmpINI.Tags = "x";
			TmpINI.TaskEventLevelError = true;
			TmpINI.RejectShutdownByAgent = true;
			TmpINI.AllowServiceLogonAccountControl = true;
			TmpINI.UseServiceLogonAccount = true;
			TmpINI.ServiceLogonAccountInfo.UserName = "service1";
			TmpINI.ProcessAccountInfos = new AccountInfo4Process[] { TmpProcess };
			// The first Save returns true because values changed. The second returns false because
			// nothing changed since then, and the account's Updated flag has been cleared.
			Assert.True(TmpINI.Save());
			Assert.False(TmpINI.Save());
			Assert.False(TmpINI.ServiceLogonAccountInfo.Updated);

			//	手で書き換えると、書き換えた値と保存した値を読む
			File.WriteAllText(s_FilePath, File.ReadAllText(s_FilePath).Replace("WorkerThreadCount=5", "WorkerThreadCount=6"));
			TmpINI.Refresh();
			Assert.Equal(6, TmpINI.WorkerThreadCount);
			Assert.Equal("x", TmpINI.Tags);
			Assert.True(TmpINI.TaskEventLevelError);
			Assert.True(TmpINI.RejectShutdownByAgent);
			Assert.True(TmpINI.AllowServiceLogonAccountControl);
			Assert.True(TmpINI.UseServiceLogonAccount);
			Assert.Equal("service1", TmpINI.ServiceLogonAccountInfo.UserName);
			Assert.Equal("TASK1", Assert.Single(TmpINI.ProcessAccountInfos).TaskCD);
		}
		/// <summary>
		/// LB4Agent専用フォルダとその下のフォルダは、なければ作り、誰でも書けるようにはしない
		/// </summary>
		[Fact]
		public void AgentFolders() {
			INILB4AgentENV TmpINI = doRefresh(null);
			string TmpAgent = Path.Combine(BridgeRoot.FolderPath, "Agent");
			// Saving with a new folder path should create the agent folder and its subfolders.
			TmpINI.LB4AgentFolderPath = TmpAgent;
			TmpINI.Save();
			Assert.Equal(TmpAgent, TmpINI.LB4AgentFolderInfo.FullName);
			Assert.True(TmpINI.LB4AgentFolderInfo.Exists);
			// GetUnixFileMode is not supported on Windows, so this check assumes a Unix host.
			Assert.False(File.GetUnixFileMode(TmpAgent).HasFlag(UnixFileMode.OtherWrite));
			Assert.True(Directory.Exists(TmpINI.HistoryFolderInfo.FullName));
			Assert.True(Directory.Exists(TmpINI.LIBFolderInfo.FullName));
			foreach (DirectoryInfo TmpFolder in new DirectoryInfo[] { TmpINI.PoolFolderInfo, TmpINI.Pool_RunningFolderInfo, TmpINI.Pool_QueueFolderInfo, TmpINI.Pool_ResultFolderInfo, TmpINI.Pool_TrashFolderInfo }) {
				Assert.True(Directory.Exists(TmpFolder.FullName), TmpFolder.FullName);
			}
			// The Trash folder is expected under Pool inside the agent folder.
			Assert.Equal(Path.Combine(TmpAgent, "Pool", "Trash"), TmpINI.Pool_TrashFolderInfo.FullName);
		}
	} //	Class : INILB4AgentENVTests
} //	Namespace : lorrevia.com.LB4.Common.Tests
