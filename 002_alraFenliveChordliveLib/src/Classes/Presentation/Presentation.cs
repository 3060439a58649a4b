/*
 * Display role, master or slave, and a view of chords and lyrics or lyrics only.
 */
namespace alraFen.liveChord.liveLib.Classes.Presentation
{
    public enum DisplayTypes { Master, Slave }
    public enum DisplayViews { ChordsAndLyrics, Lyrics }
}
