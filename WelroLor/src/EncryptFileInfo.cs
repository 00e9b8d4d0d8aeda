namespace WelroLor
{
	/// <summary>
	/// 加密文件信息实体类
	/// </summary>
	public class EncryptFileInfo
	{
		/// <summary>
		/// Every field but isTxt is a string, including the flag isHaveSignature, so the values are
		/// stored exactly as received.
		/// </summary>
		public string encryptTime;
		public string fileId;
		public string type;
		public string encryptKey;
		public string keyMd5;
		public string certId;
		public string isHaveSignature;
		public string fileName;
		public string fileKey;
		public string signData;
		public bool isTxt;

		public EncryptFileInfo()
		{
		}
	}
}
