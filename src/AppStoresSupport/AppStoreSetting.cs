using System;
namespace AppStoresSupport
{
	/// <summary>
	/// 应用商店设置
	/// </summary>
	[Serializable]
	public class AppStoreSetting
	{
		/// <summary>
		/// 是否为测试模式
		/// 1.控制日志是否打印
		/// 2.是否进行收据验证
		/// </summary>
		public bool IsTestMode;
		/// <summary>
		/// amazon AppId
		/// </summary>
		public string AppID = string.Empty;
		/// <summary>
		/// amazon AppKey
		/// </summary>
		public string AppKey = string.Empty;
	}
}
