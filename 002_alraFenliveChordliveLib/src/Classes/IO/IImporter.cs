/*
 * Internal contract: imports from a path, taking a BackgroundWorker, and returns an IOResult.
 */
using System;
using System.ComponentModel;

namespace alraFen.liveChord.liveLib.Classes.IO
{
    interface IImporter
    {
        String Name { get; }
        IOResult Import(String filePath, BackgroundWorker bgWorker);
    }
}
