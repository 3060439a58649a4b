using System;
using System.Drawing;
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
            // The text goes in through SelectedText and then takes the font and colour: Mono's
            // RichTextBox puts SelectedRtf at the wrong place.
            int start = this.SelectionStart;
            text = text.Replace("\r\n", "\n");
            this.SelectedText = text;
            this.Select(start, text.Length);
            this.SelectionFont = font;
            this.SelectionColor = Color.FromName(color.ToString());
            this.Select(start + text.Length, 0);
        }
    }
}
