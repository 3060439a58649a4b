using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace alraFen.liveChord.liveLib.UI.Controls
{
    /// <summary>
    /// A RichTextBox that inserts text at the caret as RTF in a given font and colour.
    /// </summary>
    public class LiveEditor : RichTextBox
    {
        /// <summary>
        /// Replaces the selection with the text, written in the font and one of the sixteen RTF colours.
        /// </summary>
        public void InsertTextAsRtf(string text, Font font, RtfColor color)
        {
            Color c = Color.FromName(color.ToString());
            StringBuilder rtf = new StringBuilder();

            rtf.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fnil " + font.Name + ";}}");
            rtf.Append(@"{\colortbl ;\red" + c.R + @"\green" + c.G + @"\blue" + c.B + ";}");
            rtf.Append(@"\f0\cf1\fs" + (int)Math.Round(font.SizeInPoints * 2));
            if (font.Bold) rtf.Append(@"\b");
            if (font.Italic) rtf.Append(@"\i");
            if (font.Underline) rtf.Append(@"\ul");
            rtf.Append(" ");

            foreach (char ch in text.Replace("\r\n", "\n"))
            {
                if (ch == '\n') rtf.Append(@"\par ");
                else if (ch == '\\' || ch == '{' || ch == '}') rtf.Append("\\" + ch);
                else if (ch > 127) rtf.Append(@"\u" + (int)ch + "?");
                else rtf.Append(ch);
            }

            rtf.Append("}");
            this.SelectedRtf = rtf.ToString();
        }
    }
}
