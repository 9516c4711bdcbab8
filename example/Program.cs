/*
 * Prints the LB4 agent settings and its four Pool folder paths to the console. If a first
 * command-line argument is given, it is first stored as the agent folder path and saved, so the
 * lines printed after it show that new folder.
 */
using System;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Common.Example {
	/// <summary>
	/// LB4.Commonの使用例
	/// 
	/// 引数にフォルダを与えるとLB4Agent専用フォルダとして保存し、設定とPoolフォルダを表示する
	/// </summary>
	public class Program {
		/// <summary>
		/// 開始
		/// </summary>
		/// <param name="inArgs">LB4Agent専用フォルダのパス名(省略可)</param>
		public static void Main(string[] inArgs) {
			INILB4AgentENV TmpINI = INILB4AgentENV.INIInstance;
			// With no argument nothing is written, and the settings are only read and shown.
			if (inArgs.Length > 0) {
				TmpINI.LB4AgentFolderPath = inArgs[0];
				TmpINI.Save();
			}
			// The version line comes before the settings.
			Console.WriteLine(CompatibilityVersion.VersionFullString);
			Console.WriteLine("LB4AgentFolderPath  : " + TmpINI.LB4AgentFolderPath);
			Console.WriteLine("WorkerThreadCount   : " + TmpINI.WorkerThreadCount);
			Console.WriteLine("Tags4Agent          : " + TmpINI.Tags4Agent);
			// Only the number of process account entries is printed, never their contents.
			Console.WriteLine("ProcessAccountInfos : " + TmpINI.ProcessAccountInfos.Length);
			Console.WriteLine("Pool/Running        : " + TmpINI.Pool_RunningFolderInfo.FullName);
			Console.WriteLine("Pool/Queue          : " + TmpINI.Pool_QueueFolderInfo.FullName);
			Console.WriteLine("Pool/Result         : " + TmpINI.Pool_ResultFolderInfo.FullName);
			Console.WriteLine("Pool/Trash          : " + TmpINI.Pool_TrashFolderInfo.FullName);
		} //	Main()
	} //	Class : Program
} //	Namespace : lorrevia.com.LB4.Common.Example
