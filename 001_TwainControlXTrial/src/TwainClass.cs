using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TwainControlXTrial
{
    /// <summary>
    /// Licensed creatable control; ComSourceInterfaces names ITwainEvents as its event source, with
    /// the string ending in double null as the attribute requires.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl), Guid("C46A8919-8107-11D8-8671-00C1261173F0"), ComSourceInterfaces("TwainControlXTrial.ITwainEvents\0\0"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class TwainClass : ITwain, Twain, ITwainEvents_Event
    {
        // Methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Acquire();

        /// <summary>
        /// DispIds here mix hex and decimal; 0x5f equals 95 and 0x49 equals 73, matching ITwain.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Acquires straight to the named file.
        /// </summary>
        [DispId(0x5f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AcquireToFile([MarshalAs(UnmanagedType.BStr), In] string FileName);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)]
        public virtual extern void AddToPDF([In] int Page);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x50)]
        public virtual extern void AddToTIF([In] int Page);

        [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        public virtual extern void ClearPDF();

        [DispId(0x52), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearTIF();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        public virtual extern void Copy();

        /// <summary>
        /// 0xc is 12, the same DispId as in ITwain.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc)]
        public virtual extern int DrawTextBiDiModeFlagsReadingOnly();

        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitiateAction();

        [DispId(91), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InsertPDF([MarshalAs(UnmanagedType.BStr), In] string Source, [MarshalAs(UnmanagedType.BStr), In] string Dest, [In] int Page);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        public virtual extern void InsertTIF([MarshalAs(UnmanagedType.BStr), In] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Dest, [In] int Page);

        [DispId(0x54), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Invert();

        [DispId(87), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Unload();

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsRightToLeft();

        /// <summary>
        /// Ask before saving whether a TxFileFormat value is supported.
        /// </summary>
        [DispId(93), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_FileFormatAllowed([In] TxFileFormat FileType);

        /// <summary>
        /// 0x1a is 26; returns a device name as a BSTR converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DeviceName([In] int Index);

        /// <summary>
        /// 0x22 is 34; reports whether a TxTwainUnits value may be used.
        /// </summary>
        [DispId(0x22), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_UnitsAllowed([In] TxTwainUnits UnitType);

        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SelectDevice();

        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string FileName);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
        public virtual extern void SaveMultiPagePDF([MarshalAs(UnmanagedType.BStr), In] string FileName);

        /// <summary>
        /// 0x3c is 60, the one-call multi-page TIFF save.
        /// </summary>
        [DispId(0x3c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveMultiPageTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        public virtual extern void SetSubComponent([In] bool IsSubComponent);

        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetImageLayout([In] double Left, [In] double Right, [In] double Top, [In] double Bottom);

        /// <summary>
        /// 0x51 is 81; writes pages gathered by AddToTIF.
        /// </summary>
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteTIF([MarshalAs(UnmanagedType.BStr), In] string FileName);

        /// <summary>
        /// 0x4a is 74; writes pages gathered by AddToPDF.
        /// </summary>
        [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WritePDF([MarshalAs(UnmanagedType.BStr), In] string FileName);

        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool UseRightToLeftReading();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern bool UseRightToLeftScrollBar();
    }
}
