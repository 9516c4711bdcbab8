using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace lorrevia.com.LB4.Common.Tests {
	/// <summary>
	/// テスト全体で1度だけ、BRIDGE_ROOTを新しい一時フォルダに向ける
	/// </summary>
	internal static class BridgeRoot {
		/// <summary>
		/// ルートフォルダのパス名
		/// </summary>
		internal static string FolderPath {
			get { return Environment.GetEnvironmentVariable("BRIDGE_ROOT"); }
		}

		/// <summary>
		/// 何より先に、BRIDGE_ROOTを新しい一時フォルダにする
		/// </summary>
		[ModuleInitializer]
		internal static void Initialize() {
			Environment.SetEnvironmentVariable("BRIDGE_ROOT", Directory.CreateTempSubdirectory("LB4.Common.Tests.").FullName);
		}
	} //	Class : BridgeRoot
} //	Namespace : lorrevia.com.LB4.Common.Tests
