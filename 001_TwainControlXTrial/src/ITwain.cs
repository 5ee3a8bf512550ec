using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TwainControlXTrial
{
    /// <summary>
    /// Dual interface: calls bind by DispId, so each DispId here must match the control's type
    /// library and the same member in TwainClass.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("C46A8915-8107-11D8-8671-00C1261173F0")]
    [ComImport]
    public interface ITwain
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Acquire();

        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        int DrawTextBiDiModeFlagsReadingOnly();

        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void InitiateAction();

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsRightToLeft();

        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        bool UseRightToLeftReading();

        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        bool UseRightToLeftScrollBar();

        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        void SetSubComponent([In] bool IsSubComponent);

        [DispId(-552), MethodImpl(MethodImplOptions.InternalCall)]
        void AboutBox();

        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// SpecialName get_ accessors expose indexed properties; Index selects a device by
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable), SpecialName]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DeviceName([In] int Index);

        [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [DispId(34)]
        bool get_UnitsAllowed([In] TxTwainUnits UnitType);

        [DispId(39), MethodImpl(MethodImplOptions.InternalCall)]
        void Copy();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        bool SelectDevice();

        /// <summary>
        /// Margins are in whatever units the control currently uses; get_UnitsAllowed reports which
        /// unit types it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        void SetImageLayout([In] double Left, [In] double Right, [In] double Top, [In] double Bottom);

        /// <summary>
        /// Multi-page output has two paths: SaveMultiPage* writes in one call, while AddTo*, Write*
        /// and Clear* build a document page by page.
        /// </summary>
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveMultiPageTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Source, Dest and Page are marshalled as BSTR, BSTR and int in that order; reordering
        /// breaks the COM call.
        /// </summary>
        [DispId(61), MethodImpl(MethodImplOptions.InternalCall)]
        void InsertTIF([In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Dest, [In] int Page);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
        void SaveMultiPagePDF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Page is passed through to the control, which decides which acquired page to append.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
        void AddToPDF([In] int Page);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
        void WritePDF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(75), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearPDF();

        [DispId(78), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)]
        void AddToTIF([In] int Page);

        [DispId(81), MethodImpl(MethodImplOptions.InternalCall)]
        void WriteTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(82), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearTIF();

        /// <summary>
        /// FHidden keeps this member out of type library browsers while still callable by DispId.
        /// </summary>
        [DispId(84), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        void Invert();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(87)]
        void Unload();

        [DispId(91), MethodImpl(MethodImplOptions.InternalCall)]
        void InsertPDF([In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Dest, [In] int Page);

        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
        [DispId(93)]
        bool get_FileFormatAllowed([In] TxFileFormat FileType);

        [DispId(95), MethodImpl(MethodImplOptions.InternalCall)]
        void AcquireToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
    }
}
