/*
 * Checks that a process account survives a round trip through EncodeString, and that an encoding
 * missing its last item still reads with LoadEnvironment off. It also checks that Logon accepts a
 * local user and rejects an unknown one with a message naming it.
 */
using System;
using System.Text;
using Xunit;

namespace lorrevia.com.LB4.Common.Tests {
	/// <summary>
	/// プロセス用のアカウント情報のテスト
	/// </summary>
	public class AccountInfo4ProcessTests {
		/// <summary>
		/// 文字列にして読み戻すと全ての項目が戻り、旧形式(6項目)は環境変数をロードしない
		/// </summary>
		[Fact]
		public void EncodeStringReadsBack() {
			AccountInfo4Process TmpAccount = new AccountInfo4Process();
			// The padded lower-case code is expected back as "TASK1", so the round trip trims and
			// upper-cases the task code.
			TmpAccount.TaskCD = " task1 ";
			TmpAccount.UserName = "user1";
			// The comma shows that a value may contain the list separator without being split.
			TmpAccount.Password = "pass,1";
			TmpAccount.Domain = "domain1";
			TmpAccount.LoadProfile = false;
			string TmpEncode = TmpAccount.EncodeString;

			AccountInfo4Process TmpRead = new AccountInfo4Process(TmpEncode);
			Assert.Equal("TASK1", TmpRead.TaskCD);
			Assert.Equal("user1", TmpRead.UserName);
			Assert.Equal("pass,1", TmpRead.Password);
			Assert.Equal("domain1", TmpRead.Domain);
			Assert.False(TmpRead.LoadProfile);
			// LoadEnvironment is never set above, so true is the default carried through the
			// encoding.
			Assert.True(TmpRead.LoadEnvironment);
			// Encoding the read-back account must give the same string, so nothing is lost or
			// reordered.
			Assert.Equal(TmpEncode, TmpRead.EncodeString);

			//	旧形式: 最後の項目(環境変数のロード)がない
			string TmpItems = Encoding.UTF8.GetString(Convert.FromBase64String(TmpEncode));
			// This decodes the outer Base64 to the comma list, drops everything from the last
			// comma on, and re-encodes it. For example, "a,b,c" becomes "a,b".
			string TmpOld = Convert.ToBase64String(Encoding.UTF8.GetBytes(TmpItems.Substring(0, TmpItems.LastIndexOf(','))));
			AccountInfo4Process TmpOldRead = new AccountInfo4Process(TmpOld);
			Assert.Equal("user1", TmpOldRead.UserName);
			// A missing last item reads as false, unlike the true default of a new account.
			Assert.False(TmpOldRead.LoadEnvironment);
		}
		/// <summary>
		/// このマシンのアカウントはログオンでき、知らないアカウントはできずに理由が分かる
		/// </summary>
		[Fact]
		public void Logon() {
			using (AccountInfo4Process TmpAccount = new AccountInfo4Process()) {
				TmpAccount.UserName = Environment.UserName;
				// The current process user is expected to be a known local account.
				Assert.True(TmpAccount.Logon());
			}
			using (AccountInfo4Process TmpAccount = new AccountInfo4Process()) {
				TmpAccount.UserName = "no-such-user-lb4";
				Assert.False(TmpAccount.Logon());
				// On failure, LogonErrorMessage must name the user that was tried.
				Assert.Contains("no-such-user-lb4", TmpAccount.LogonErrorMessage);
			}
		}
	} //	Class : AccountInfo4ProcessTests
} //	Namespace : lorrevia.com.LB4.Common.Tests
