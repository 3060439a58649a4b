namespace alraFen.liveChord.liveLib.Classes
{
}
