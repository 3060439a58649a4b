// Stand-in for org.pdfbox.pdmodel.PDDocument (PDFBox for .NET): a loaded PDF document, read
// with the PdfPig package.
using System.IO;
using UglyToad.PdfPig;

namespace org.pdfbox.pdmodel
{
	/// <summary>
	/// A PDF document loaded into memory.
	/// </summary>
	public class PDDocument
	{
		internal PdfDocument Document { get; private set; }

		private PDDocument(PdfDocument document)
		{
			Document = document;
		}

		/// <summary>
		/// Loads the PDF file. The file's bytes are read at once, so the file is not held open.
		/// </summary>
		public static PDDocument load(string fileName)
		{
			return new PDDocument(PdfDocument.Open(File.ReadAllBytes(fileName)));
		}

		/// <summary>
		/// Releases the document.
		/// </summary>
		public void close()
		{
			Document.Dispose();
		}
	}
}
