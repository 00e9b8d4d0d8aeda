using System;
using System.Collections.Generic;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace WelroLor
{
	public class PDFConverterInfo
	{
		/// <summary>
		/// Writes a PDF of one blank page to OutPdfFile; true once it is written.
		/// </summary>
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

		public PDFConverterInfo()
		{
		}
	}
}
