global using SongObject = alraFen.liveChord.liveLib.Classes.Song;

namespace alraFen.liveChord.UI.Forms
{
    /// <summary>
    /// Asks the owner to show the song again; a null song means the current one.
    /// </summary>
    public delegate void UpdateSongDelegate(SongObject song);
}
