// Stand-in for org.pdfbox.util.PDFTextStripper (PDFBox for .NET): takes the text out of a PDF
// with the PdfPig package, page after page, one line of text per line.
using System;
using System.Text;
using org.pdfbox.pdmodel;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace org.pdfbox.util
{
	/// <summary>
	/// Extracts the text of a document.
	/// </summary>
	public class PDFTextStripper
	{
		/// <summary>
		/// The text of all pages in order; lines and pages end with a line separator.
		/// </summary>
		public string getText(PDDocument doc)
		{
			StringBuilder text = new StringBuilder();
			foreach (Page page in doc.Document.GetPages())
			{
				string pageText = ContentOrderTextExtractor.GetText(page).Replace("\r\n", "\n").Replace("\r", "\n");
				foreach (string line in pageText.Split('\n'))
				{
					text.Append(line.TrimEnd()).Append(Environment.NewLine);
				}
			}
			return text.ToString();
		}
	}
}
