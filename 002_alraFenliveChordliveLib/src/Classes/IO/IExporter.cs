/*
 * Internal contract: exports one song to a path, given an overwrite flag and a BackgroundWorker.
 */
using System;
using System.ComponentModel;

namespace alraFen.liveChord.liveLib.Classes.IO
{
    interface IExporter
    {
        String Name { get; }
        IOResult Export(Song song, String filePath, Boolean overwrite, BackgroundWorker bgWorker);
    }
}
