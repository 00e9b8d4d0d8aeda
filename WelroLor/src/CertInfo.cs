using System;

namespace WelroLor
{
	/// <summary>
	/// The three string fields start null until assigned; the two dates start at DateTime.MinValue.
	/// </summary>
	public class CertInfo
	{
		public string certId;
		public string certName;
		public string certType;
		public DateTime notBeforeDate;
		public DateTime notAfterDate;

		public CertInfo()
		{
		}
	}
}
