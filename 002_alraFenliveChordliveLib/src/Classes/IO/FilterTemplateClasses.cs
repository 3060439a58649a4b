using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace alraFen.liveChord.liveLib.Classes.IO
{
    /// <summary>
    /// Specifies how an item's data should be interpreted
    /// </summary>
    [StructLayout(LayoutKind.Explicit, CharSet = CharSet.Unicode)]
    public struct PROPSPEC
    {
        /// <summary>
        /// Holds a PSKIND value: 0 uses lpwstr as the property name, 1 uses propid.
        /// </summary>
        [FieldOffset(0)]
        public uint ulKind; //PSKIND
        // propid and lpwstr share one union slot, placed at the 64-bit native offset
        [FieldOffset(8)]
        public uint propid;
        // LPWSTR
        [FieldOffset(8)]
        public IntPtr lpwstr;
    }
    public enum PSKIND
    {
        LPWSTR = 0,
        PROPID = 1,
    }

    /// <summary>
    /// Describes the type of the property and its ID
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FULLPROPSPEC
    {
        public Guid guidPropSet;
        public PROPSPEC psProperty;

    }
    /// <summary>
    /// Provides information about portions of a text stream that have the same attributes
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct STAT_CHUNK
    {
        public uint idChunk;
        /// <summary>
        /// Enums are marshalled as 4-byte unsigned values to match the native field width.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public CHUNK_BREAKTYPE breakType;
        [MarshalAs(UnmanagedType.U4)]
        public CHUNKSTATE flags;
        public uint locale;
        [MarshalAs(UnmanagedType.Struct)]
        public FULLPROPSPEC attribute;
        public uint idChunkSource;
        public uint cwcStartSource;
        public uint cwcLenSource;
    }

    /// <summary>
    /// Specifies the how the portion of the text stream relates to the text that precedes it
    /// </summary>
    public enum CHUNK_BREAKTYPE
    {
        CHUNK_NO_BREAK = 0,
        /// <summary>
        /// Values count up from 0: EOW 1, EOS 2, EOP 3, EOC 4.
        /// </summary>
        CHUNK_EOW = (CHUNK_NO_BREAK + 1),
        CHUNK_EOS = (CHUNK_EOW + 1),
        CHUNK_EOP = (CHUNK_EOS + 1),
        CHUNK_EOC = (CHUNK_EOP + 1)
    }
    
    [Flags]
    public enum CHUNKSTATE
    {
        CHUNK_TEXT = 0x1,
        CHUNK_VALUE = 0x2,
        CHUNK_FILTER_OWNED_VALUE = 0x4
    }

    [Flags]
    public enum IFILTER_INIT
    {
        NONE = 0x0,
        CANON_PARAGRAPHS = 0x1,
        HARD_LINE_BREAKS = 0x2,
        CANON_HYPHENS = 0x4,
        CANON_SPACES = 0x8,
        APPLY_INDEX_ATTRIBUTES = 0x10,
        /// <summary>
        /// Not in bit order: 0x100 sits between 0x10 and 0x20, so keep the exact values when
        /// editing.
        /// </summary>
        APPLY_CRAWL_ATTRIBUTES = 0x100,
        APPLY_OTHER_ATTRIBUTES = 0x20,
        INDEXING_ONLY = 0x40,
        SEARCH_LINKS = 0x80,
        FILTER_OWNED_VALUE_OK = 0x200
    }

    [Flags]
    public enum IFILTER_FLAGS
    {
        OLE_PROPERTIES = 0x1
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FILTERREGION
    {
        public uint idChunk;
        public uint cwcStart;
        public uint cwcExtent;
    }

    #region IFilter definition
    /// <summary>
    /// The GUID and method order must match the native interface vtable; reordering members breaks
    /// every call.
    /// </summary>
    [ComImport]
    [Guid("89BCB740-6119-101A-BCB7-00DD010655AF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFilter
    {
        /// <summary>
        /// SizeParamIndex 1 ties the array length to cAttributes.
        /// </summary>
        void Init([MarshalAs(UnmanagedType.U4)] IFILTER_INIT grfFlags, uint cAttributes,
          [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)]
            FULLPROPSPEC[] aAttributes, ref uint pdwFlags);

        void GetChunk([MarshalAs(UnmanagedType.Struct)] out STAT_CHUNK pStat);


        /// <summary>
        /// PreserveSig returns the HRESULT instead of throwing, so the caller can read end-of-chunk
        /// and no-more-text codes while looping.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetText(ref uint pcwcBuffer,[MarshalAs(UnmanagedType.LPWStr)]StringBuilder buffer);

        void GetValue(ref IntPtr ppPropValue);

        void BindRegion([MarshalAs(UnmanagedType.Struct)] FILTERREGION origPos,
          ref Guid riid, ref IntPtr ppunk);

    }
    #endregion
}
