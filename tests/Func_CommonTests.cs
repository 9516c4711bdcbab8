/*
 * Exercises the shared helpers: size and speed text, age-based log cleanup, subfolder creation,
 * item-list encoding and service-name aliases. Log files are created under the temporary
 * BRIDGE_ROOT that is set once for the whole test run.
 */
using System;
using System.IO;
using System.Threading;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorrevia.com.LB4.Common.Tests {
	/// <summary>
	/// 汎用関数群のテスト
	/// </summary>
	public class Func_CommonTests {
		/// <summary>
		/// ファイルサイズの文字列
		/// </summary>
		[Fact]
		public void FileSizeString() {
			// 1536 is 1.5 × 1024, so the value is shown in KB after the "Data Size : " prefix.
			Assert.Equal("Data Size : 1.5 KB", Func_Common.GetFileSizeString(1536));
		}
		/// <summary>
		/// 1秒未満は速度なし、1秒を超えればMbpsの速度
		/// </summary>
		[Fact]
		public void MbpsString() {
			// Starting now means less than a second has passed, so the text ends with " <1sec" and
			// has no speed line.
			string TmpShort = Func_Common.GetMbpsString(1000000, UTCDateTime.NowDateTime);
			Assert.EndsWith(" <1sec", TmpShort);
			Assert.DoesNotContain("Speed", TmpShort);

			UTCDateTime TmpStart = UTCDateTime.NowDateTime;
			// Sleeping 1.1 seconds crosses the one-second limit, so a Speed line in Mbps follows a
			// newline.
			Thread.Sleep(1100);
			Assert.Matches(@"\nSpeed : [0-9.,]+ Mbps$", Func_Common.GetMbpsString(1000000, TmpStart));
		}
		/// <summary>
		/// 対象のシステムとモジュールの古いログファイルだけを削除し、中断すれば何も削除しない
		/// </summary>
		[Fact]
		public void RemoveBridgeFile() {
			string TmpLog = BRGEnvironments.GetLogFolderPath();
			// Only the first file matches on system, module folder and name. The others each
			// differ in one of these and must survive.
			string[] TmpOlds = {
				Path.Combine(TmpLog, "SYS", "ModA", "UTC20200101.brglog"),
				Path.Combine(TmpLog, "SYS", "ModA", "other.txt"),
				Path.Combine(TmpLog, "SYS", "Other", "UTC20200101.brglog"),
				Path.Combine(TmpLog, "SYS2", "ModA", "UTC20200101.brglog"),
			};
			string TmpNew = Path.Combine(TmpLog, "SYS", "ModA", "UTC20991231.brglog");
			foreach (string TmpPath in TmpOlds) {
				Directory.CreateDirectory(Path.GetDirectoryName(TmpPath));
				File.WriteAllText(TmpPath, "log");
				// Backdating by 30 days puts these files past the 7-day limit.
				File.SetLastWriteTimeUtc(TmpPath, DateTime.UtcNow.AddDays(-30));
			}
			// The new file keeps the current write time, so it is too young to delete.
			File.WriteAllText(TmpNew, "log");

			// A cancel check that always returns true stops the cleanup before anything is
			// deleted.
			Func_Common.RemoveBridgeFile(() => true, 7, "sys", "^moda$");
			Assert.True(File.Exists(TmpOlds[0]));

			// Lower-case "sys" and "^moda$" still remove the file under "SYS/ModA", so system and
			// module are matched without regard to case.
			Func_Common.RemoveBridgeFile(() => false, 7, "sys", "^moda$");
			Assert.False(File.Exists(TmpOlds[0]));
			for (int ii = 1; ii < TmpOlds.Length; ii++) {
				Assert.True(File.Exists(TmpOlds[ii]), TmpOlds[ii]);
			}
			Assert.True(File.Exists(TmpNew));
		}
		/// <summary>
		/// サブフォルダはなければ作り、あればそのまま返す
		/// </summary>
		[Fact]
		public void SubFolderInfo() {
			DirectoryInfo TmpParent = Directory.CreateTempSubdirectory();
			DirectoryInfo TmpSub = Func_Common.GetSubFolderInfo(TmpParent, "Sub");
			Assert.True(TmpSub.Exists);
			File.WriteAllText(Path.Combine(TmpSub.FullName, "keep"), "");

			// The second call must return the same folder without emptying it.
			DirectoryInfo TmpAgain = Func_Common.GetSubFolderInfo(TmpParent, "Sub");
			Assert.Equal(Path.Combine(TmpParent.FullName, "Sub"), TmpAgain.FullName);
			Assert.True(File.Exists(Path.Combine(TmpAgain.FullName, "keep")));
		}
		/// <summary>
		/// 項目の配列を文字列にして戻すと(先頭が空でも)変わらず、円記号は'\'になり、空文字列は項目なし
		/// </summary>
		[Fact]
		public void ItemsReadBack() {
			// The items include commas, brackets, a backslash and an empty item, and all must come
			// back unchanged.
			string[] TmpItems = { "a,[b]", @"c\d,e", "", "plain" };
			Assert.Equal(TmpItems, Func_Common.String2Items(Func_Common.Items2String(TmpItems)));
			Assert.Equal(new[] { "", "a" }, Func_Common.String2Items(Func_Common.Items2String(new[] { "", "a" })));
			// The yen sign U+00A5 is read as a backslash.
			Assert.Equal(new[] { @"C:\temp", "x" }, Func_Common.String2Items("C:\u00A5temp,x"));
			// An empty string yields no items, not one empty item.
			Assert.Empty(Func_Common.String2Items(string.Empty));
		}
		/// <summary>
		/// サービス名の別名は大文字小文字に関わらず実際の名前になり、他の名前はそのまま
		/// </summary>
		[Fact]
		public void ServiceNameAliases() {
			// The aliases match without regard to case, and other names pass through unchanged.
			Assert.Equal(BRGEnvironments_Service.UCSLeadingSRV, Func_Common.AlterAppBridgeServiceName("AB/Monitor"));
			Assert.Equal(BRGEnvironments_Service.DTSUploadSRV, Func_Common.AlterAppBridgeServiceName("ab/upload"));
			Assert.Equal(BRGEnvironments_Service.DTSDownloadSRV, Func_Common.AlterAppBridgeServiceName("AB/DOWNLOAD"));
			Assert.Equal("ab/other", Func_Common.AlterAppBridgeServiceName("ab/other"));
		}
	} //	Class : Func_CommonTests
} //	Namespace : lorrevia.com.LB4.Common.Tests
