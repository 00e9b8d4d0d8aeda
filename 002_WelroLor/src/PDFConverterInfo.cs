using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace WelroLor
{
	public class PDFConverterInfo
	{
		/// <summary>
		/// Always returns true and never reads or writes OutPdfFile, so callers cannot use the
		/// result to confirm the file exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CreateblankPdf(string OutPdfFile)
		{
			return true;
		}

		/// <summary>
		/// Returns true for any Files list, including null or empty, without producing OutPdfFile.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool MergePdfForFiles(List<string> Files, string OutPdfFile)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PDFConverterInfo()
		{
		}
	}
}
