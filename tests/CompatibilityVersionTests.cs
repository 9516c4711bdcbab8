/*
 * Pins every string and integer form of the library version to 1.19.1.
 */
using Xunit;

namespace lorrevia.com.LB4.Common.Tests {
	/// <summary>
	/// バージョン文字列のテスト
	/// </summary>
	public class CompatibilityVersionTests {
		/// <summary>
		/// 各形式のバージョン
		/// </summary>
		[Fact]
		public void VersionStrings() {
			Assert.Equal("1.19.1", CompatibilityVersion.VersionString);
			Assert.Equal("Version 1.19.1.0", CompatibilityVersion.VersionFullString);
			Assert.Equal("Ver.1.19.1", CompatibilityVersion.VersionShortString);
			// Each of the four parts takes two digits, so 1, 19, 1 and 0 become 01190100. The
			// short form drops the last part, and the integer form is the same digits without the
			// leading zero.
			Assert.Equal("01190100", CompatibilityVersion.VersionFixString);
			Assert.Equal("011901", CompatibilityVersion.VersionFixShortString);
			Assert.Equal(1190100, CompatibilityVersion.VersionInt);
		}
	} //	Class : CompatibilityVersionTests
} //	Namespace : lorrevia.com.LB4.Common.Tests
