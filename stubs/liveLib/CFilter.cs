// Stand-in for the Windows Office IFilter COM class (CFilter) that OfficeImporter creates.
// Windows' filters are not here: this one reads the text of a Word .docx with the
// DocumentFormat.OpenXml package (one line per paragraph) and hands it out as one text chunk
// through the library's IFilter. A file that is not a readable .docx (e.g. a binary .doc)
// fails in Load with a COMException, as a COM filter would.
namespace alraFen.liveChord.liveLib.Classes.IO
{
	using System;
	using System.Globalization;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Text;
	using DocumentFormat.OpenXml;
	using DocumentFormat.OpenXml.Packaging;
	using W = DocumentFormat.OpenXml.Wordprocessing;

	/// <summary>
	/// Text filter for Word (.docx) documents.
	/// </summary>
	public class CFilter : IFilter, IPersistFile
	{
		private const int S_False = 1;
		private const int E_NotImpl = unchecked((int)0x80004001);
		private const int FILTER_E_END_OF_CHUNKS = unchecked((int)0x80041700);
		private const int FILTER_E_NO_MORE_TEXT = unchecked((int)0x80041701);
		private const int FILTER_E_NO_MORE_VALUES = unchecked((int)0x80041702);
		private const int FILTER_S_LAST_TEXT = 0x41709;
		private const int FILTER_E_UNKNOWNFORMAT = unchecked((int)0x8004170C);

		private string fileName = null;
		private string text = "";
		private bool chunkGiven = false;
		private int textPos = 0;

		#region IPersistFile

		public void GetClassID(out Guid pClassID)
		{
			pClassID = typeof(CFilter).GUID;
		}

		/// <summary>
		/// The filter never changes the file: always S_FALSE.
		/// </summary>
		public int IsDirty()
		{
			return S_False;
		}

		/// <summary>
		/// Reads the document's text. Throws a COMException (FILTER_E_UNKNOWNFORMAT) when the file
		/// is not a readable .docx.
		/// </summary>
		public void Load(string pszFileName, int dwMode)
		{
			try
			{
				text = ReadDocx(pszFileName);
			}
			catch (Exception ex)
			{
				throw new COMException("The file " + System.IO.Path.GetFileName(pszFileName) + " is not a readable Word (.docx) document. " + ex.Message, FILTER_E_UNKNOWNFORMAT);
			}
			fileName = pszFileName;
			chunkGiven = false;
			textPos = 0;
		}

		public void Save(string pszFileName, bool fRemember)
		{
			throw new COMException("The filter does not save files.", E_NotImpl);
		}

		public void SaveCompleted(string pszFileName)
		{
			throw new COMException("The filter does not save files.", E_NotImpl);
		}

		public void GetCurFile(out string ppszFileName)
		{
			ppszFileName = fileName;
		}

		#endregion

		#region IFilter

		/// <summary>
		/// Starts the filtering over from the first chunk.
		/// </summary>
		public void Init(IFILTER_INIT grfFlags, uint cAttributes, FULLPROPSPEC[] aAttributes, ref uint pdwFlags)
		{
			chunkGiven = false;
			textPos = 0;
			pdwFlags = 0;
		}

		/// <summary>
		/// The whole text is one chunk; after it (or for a document without text) a COMException
		/// with FILTER_E_END_OF_CHUNKS is thrown.
		/// </summary>
		public void GetChunk(out STAT_CHUNK pStat)
		{
			if (chunkGiven || text.Length == 0)
			{
				throw new COMException("There are no more chunks in the document.", FILTER_E_END_OF_CHUNKS);
			}

			chunkGiven = true;
			textPos = 0;

			pStat = new STAT_CHUNK();
			pStat.idChunk = 1;
			pStat.breakType = CHUNK_BREAKTYPE.CHUNK_NO_BREAK;
			pStat.flags = CHUNKSTATE.CHUNK_TEXT;
			pStat.locale = (uint)CultureInfo.CurrentCulture.LCID;
			pStat.idChunkSource = 1;
			pStat.cwcStartSource = 0;
			pStat.cwcLenSource = (uint)text.Length;
		}

		/// <summary>
		/// Copies up to pcwcBuffer characters of the current chunk into buffer and sets pcwcBuffer
		/// to the count copied. Returns S_OK, FILTER_S_LAST_TEXT for the last piece, then
		/// FILTER_E_NO_MORE_TEXT.
		/// </summary>
		public int GetText(ref uint pcwcBuffer, StringBuilder buffer)
		{
			if (!chunkGiven || textPos >= text.Length)
			{
				return FILTER_E_NO_MORE_TEXT;
			}

			int count = Math.Min((int)pcwcBuffer, text.Length - textPos);
			buffer.Length = 0;
			buffer.Append(text, textPos, count);
			textPos += count;
			pcwcBuffer = (uint)count;

			return textPos >= text.Length ? FILTER_S_LAST_TEXT : Constants.S_Ok;
		}

		/// <summary>
		/// The filter gives no value chunks.
		/// </summary>
		public void GetValue(ref IntPtr ppPropValue)
		{
			throw new COMException("The document has no values.", FILTER_E_NO_MORE_VALUES);
		}

		public void BindRegion(FILTERREGION origPos, ref Guid riid, ref IntPtr ppunk)
		{
			throw new COMException("BindRegion is not supported.", E_NotImpl);
		}

		#endregion

		/// <summary>
		/// The text of the document body, each paragraph ending with a new line; tabs and line
		/// breaks inside a paragraph are kept.
		/// </summary>
		private static string ReadDocx(string path)
		{
			StringBuilder sb = new StringBuilder();
			using (WordprocessingDocument doc = WordprocessingDocument.Open(path, false))
			{
				W.Body body = doc.MainDocumentPart.Document.Body;
				foreach (W.Paragraph para in body.Descendants<W.Paragraph>())
				{
					// Paragraphs nested in this one (text boxes) are read on their own.
					foreach (OpenXmlElement el in para.Descendants().Where(d => d.Ancestors<W.Paragraph>().First() == para))
					{
						if (el is W.Text)
						{
							sb.Append(((W.Text)el).Text);
						}
						else if (el is W.TabChar)
						{
							sb.Append('\t');
						}
						else if (el is W.Break || el is W.CarriageReturn)
						{
							sb.Append(Environment.NewLine);
						}
					}
					sb.Append(Environment.NewLine);
				}
			}
			return sb.ToString();
		}
	}
}
