using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common {
	/// <summary>
	/// LB4の環境
	/// </summary>
	public class LB4Environments {
		/// <summary>
		/// システムCD
		/// </summary>
		private const string c_SystemCD = "LB4";
		/// <summary>
		/// このシステムのBridge環境
		/// </summary>
		private static BRGEnvironments s_BRGEnvironments = new BRGEnvironments(c_SystemCD);

		/// <summary>
		/// システムCD
		/// </summary>
		public static string SystemCD {
			get { return c_SystemCD; }
		}
		/// <summary>
		/// このシステムのBridge環境
		/// </summary>
		public static BRGEnvironments BRGEnvironments {
			get { return s_BRGEnvironments; }
		}
	} //	Class : LB4Environments
} //	Namespace : lorrevia.com.LB4.Common
