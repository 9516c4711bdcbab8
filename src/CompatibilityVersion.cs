namespace lorrevia.com.LB4.Common {
	/// <summary>
	/// バージョン
	/// </summary>
	public class CompatibilityVersion {
		/// <summary>
		/// Major Version
		/// </summary>
		private const int c_Major = 1;
		/// <summary>
		/// Minor Version
		/// </summary>
		private const int c_Minor = 19;
		/// <summary>
		/// Build Version
		/// </summary>
		private const int c_Build = 1;
		/// <summary>
		/// Revision Version
		/// </summary>
		private const int c_Revision = 0;

		/// <summary>
		/// Major Version
		/// </summary>
		public static int Major {
			get { return c_Major; }
		}
		/// <summary>
		/// Minor Version
		/// </summary>
		public static int Minor {
			get { return c_Minor; }
		}
		/// <summary>
		/// Build Version
		/// </summary>
		public static int Build {
			get { return c_Build; }
		}
		/// <summary>
		/// Revision Version
		/// </summary>
		public static int Revision {
			get { return c_Revision; }
		}
		/// <summary>
		/// Versionを固定サイズの文字列で返す
		/// 
		/// 各項目は2桁で表現する
		/// </summary>
		public static string VersionFixString {
			get { return Major.ToString("00") + Minor.ToString("00") + Build.ToString("00") + Revision.ToString("00"); }
		}
		/// <summary>
		/// RevisionなしのVersionを固定サイズの文字列で返す
		/// 
		/// 各項目は2桁で表現する
		/// </summary>
		public static string VersionFixShortString {
			// Same layout without Revision, e.g. "011901".
			get { return Major.ToString("00") + Minor.ToString("00") + Build.ToString("00"); }
		}
		/// <summary>
		/// VersionFixStringのInt32変換値
		/// </summary>
		public static int VersionInt {
			// Leading zeros vanish in the number, e.g. "01190100" becomes 1190100.
			get { return int.Parse(VersionFixString); }
		}
		/// <summary>
		/// Versionを通常文字列で返す
		/// </summary>
		public static string VersionString {
			get {
				if (Revision == 0) {
					return Major.ToString() + "." + Minor.ToString() + "." + Build.ToString();
				} else {
					return Major.ToString() + "." + Minor.ToString() + "." + Build.ToString() + "." + Revision.ToString();
				}
			}
		}
		/// <summary>
		/// Versionを[Version]付きで返す
		/// </summary>
		public static string VersionFullString {
			get { return "Version " + Major.ToString() + "." + Minor.ToString() + "." + Build.ToString() + "." + Revision.ToString(); }
		}
		/// <summary>
		/// Versionを短い書式で返す
		/// </summary>
		public static string VersionShortString {
			get { return "Ver." + VersionString; }
		}
	} //	Class : CompatibilityVersion
} //	Namespace : lorrevia.com.LB4.Common
