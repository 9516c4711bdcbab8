// 代替実装(スタンドイン): 外部ライブラリ lorrevia.com.Bridge.Common の BRGEnvironments_Service の代わり。LB4.Common の一部ではない。
namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// Bridgeのサービス名
	/// </summary>
	public class BRGEnvironments_Service {
		/// <summary>
		/// UCSLeadingサービス名
		/// </summary>
		public const string UCSLeadingSRV = "UCSLeadingSRV";
		/// <summary>
		/// DTSアップロードサービス名
		/// </summary>
		public const string DTSUploadSRV = "DTSUploadSRV";
		/// <summary>
		/// DTSダウンロードサービス名
		/// </summary>
		public const string DTSDownloadSRV = "DTSDownloadSRV";
	} //	Class : BRGEnvironments_Service
} //	Namespace : lorrevia.com.Bridge.Common
