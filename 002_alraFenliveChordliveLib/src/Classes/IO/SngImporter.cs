using alraFen.liveChord.liveLib.Data;
using AppLimit.CloudComputing.SharpBox;


namespace alraFen.liveChord.liveLib.Classes.IO
{
}
