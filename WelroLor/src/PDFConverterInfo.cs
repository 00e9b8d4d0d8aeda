using System;
using System.Collections.Generic;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System.Runtime.CompilerServices;

namespace WelroLor
{
	public class PDFConverterInfo
	{
		/// <summary>
		/// Writes a PDF of one blank page to OutPdfFile; true once it is written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CreateblankPdf(string OutPdfFile)
		{
			try
			{
				PdfDocument document = new PdfDocument();
				document.AddPage();
				document.Save(OutPdfFile);
				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		/// <summary>
		/// Writes the pages of Files, in their order, into OutPdfFile; false for a missing input or
		/// no pages at all.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool MergePdfForFiles(List<string> Files, string OutPdfFile)
		{
			try
			{
				PdfDocument document = new PdfDocument();
				foreach (string file in Files)
				{
					PdfDocument input = PdfReader.Open(file, PdfDocumentOpenMode.Import);
					foreach (PdfPage page in input.Pages)
						document.AddPage(page);
				}
				document.Save(OutPdfFile);
				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PDFConverterInfo()
		{
		}
	}
}
