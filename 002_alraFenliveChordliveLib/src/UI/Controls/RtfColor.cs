/*
 * Sixteen named colors, numbered 0 for Black through 15 for White.
 */
using System.Windows.Forms;

namespace alraFen.liveChord.liveLib.UI.Controls
{
    public enum RtfColor
    {
        Black,
        Maroon,
        Green,
        Olive,
        Navy,
        Purple,
        Teal,
        Gray,
        Silver,
        Red,
        Lime,
        Yellow,
        Blue,
        Fuchsia,
        Aqua,
        White
    }
}
