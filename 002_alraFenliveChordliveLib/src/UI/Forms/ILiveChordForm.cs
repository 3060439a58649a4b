/*
 * Forms that have a Display, show a message and refresh quick messages.
 */
using System;

namespace alraFen.liveChord.liveLib.UI.Forms
{
    public interface ILiveChordForm
    {
        alraFen.liveChord.liveLib.Classes.Presentation.Display Display { get; set; }
        void ShowMessage(String message);
        void RefreshQuickMessages();
    }
}
