/*
 * Media file kinds, numbered from PNG at 0 to UNKNOWN at 22.
 */
namespace alraFen.liveChord.liveLib.Data
{
    public enum ProductMediaTypes
    {
        PNG, JPG, JPEG, GIF, TIF, TIFF, BMP, MP3, WAV, AIFF, AU, MPG, MPEG, AVI, H264, MOV, MP4, PDF, DOC, DOCX, TXT, LCC, UNKNOWN
    }
}
