using System.Runtime.CompilerServices;

namespace WelroLor
{
	/// <summary>
	/// All three fields are strings and start null until assigned.
	/// </summary>
	public class CertInfo
	{
		public string certId;
		public string certName;
		public string certType;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CertInfo()
		{
		}
	}
}
