/*
 * Declares for COM interop the interface of an image-acquisition ActiveX control: device choice
 * and acquisition, scan settings with their Min, Max and Step limits, image and page bookkeeping,
 * and saving to single files, TIFF and PDF. Every member is an InternalCall stub with no managed
 * body, so the runtime forwards each call to the COM object, converts strings to and from BSTR and
 * turns failure HRESULTs into exceptions. Settings are properties read and written on the control,
 * while results come back as counts, a picture, a bitmap handle or written files. TwainClass
 * implements these members with the same DispIds.
 */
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
        /// <summary>
        /// This ComImport interface has no InterfaceType attribute, so the runtime treats it as
        /// dual and binds early-bound calls to vtable slots in declaration order. Moving, adding or
        /// removing any member therefore shifts every later slot, even when the DispIds stay the
        /// same. Acquire takes no arguments, so any setting it uses can reach it only through the
        /// control's properties.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Acquire();

        /// <summary>
        /// Read-only count; the only per-device query in this interface is get_DeviceName, which
        /// takes an int index.
        /// </summary>
        [DispId(2)]
        int DeviceCount { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Getter and setter both carry DispId 3, so they reach one dispatch property through
        /// property-get and property-put. The int is passed unchecked, which leaves range rules to
        /// the control.
        /// </summary>
        [DispId(3)]
        int CurrentDevice { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Exposed as a plain 32-bit int, not IntPtr; no conversion to a managed bitmap or handle
        /// type happens here.
        /// </summary>
        [DispId(4)]
        int BMPHandle { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        bool CanDisableInterface { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Writable, unlike the read-only CanDisableInterface just above; any link between their
        /// values lives in the control, not in this declaration.
        /// </summary>
        [DispId(6)]
        bool UseInterface { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(7)]
        bool WaitForAcquire { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(8)]
        bool DoubleBuffered { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(9)]
        bool AlignDisabled { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(10)]
        int VisibleDockClientCount { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// MarshalAs Interface returns the stdole IPictureDisp as a COM interface reference, so the
        /// caller receives a runtime-callable wrapper around the control's picture object.
        /// </summary>
        [DispId(11)]
        stdole.IPictureDisp Picture { [return: MarshalAs(UnmanagedType.Interface)] [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returns the reading-order flags as a raw int; this interface declares no enum for them.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        int DrawTextBiDiModeFlagsReadingOnly();

        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void InitiateAction();

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsRightToLeft();

        /// <summary>
        /// DispIds 15 and 16 are absent from this run; they belong to SaveToFile and JPEGQuality
        /// further down, because DispIds need not follow declaration order.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        bool UseRightToLeftReading();

        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        bool UseRightToLeftScrollBar();

        [DispId(19)]
        bool Visible { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A 16-bit short, not a managed Cursor object; the value crosses unchanged.
        /// </summary>
        [DispId(20)]
        short Cursor { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(21)]
        TxHelpType HelpType { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The getter turns the returned BSTR into a managed string, and the setter converts the
        /// assigned string into a BSTR for the call; both accessors share DispId 22.
        /// </summary>
        [DispId(22)]
        string HelpKeyword { [return: MarshalAs(UnmanagedType.BStr)] [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(23)]
        TxPixelType PixelType { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        void SetSubComponent([In] bool IsSubComponent);

        /// <summary>
        /// No property is declared over this get_ method, so C# callers invoke
        /// get_PixelTypeAllowed(value) as an ordinary method. It takes the same TxPixelType enum
        /// that PixelType accepts, and FNonBrowsable only hides it from type-library browsers.
        /// </summary>
        [DispId(25), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        bool get_PixelTypeAllowed([In] TxPixelType PixType);

        /// <summary>
        /// -552 is the standard OLE DISPID_ABOUTBOX, the fixed id that containers use to find an
        /// About command.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.InternalCall)]
        void AboutBox();

        /// <summary>
        /// -514 is the standard OLE DISPID_ENABLED for the stock Enabled property.
        /// </summary>
        [DispId(-514)]
        bool Enabled { [DispId(-514), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(-514), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Only the target file name crosses the call, as a BSTR. No format or quality argument is
        /// passed, so any such choice can come only from control state, such as JPEGQuality.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// An int with no declared range; values are passed to the control as given.
        /// </summary>
        [DispId(16)]
        int JPEGQuality { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// SpecialName get_ accessors expose indexed properties; Index selects a device by
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable), SpecialName]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DeviceName([In] int Index);

        [DispId(27)]
        bool ShowProgress { [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(28)]
        bool Connected { [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(29)]
        TxTwainUnits Units { [DispId(29), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(29), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Resolution has read-only Min, Max and Step companions, all doubles. The same four-member
        /// pattern repeats for XResolution, YResolution, Contrast and Brightness, and nothing on
        /// this side clamps a set value to those limits.
        /// </summary>
        [DispId(30)]
        double Resolution { [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(31)]
        double ResolutionMin { [DispId(31), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(32)]
        double ResolutionMax { [DispId(32), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(33)]
        double ResolutionStep { [DispId(33), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [DispId(34)]
        bool get_UnitsAllowed([In] TxTwainUnits UnitType);

        /// <summary>
        /// The four edges are separate double properties. SetImageLayout takes the same edges in
        /// the order Left, Right, Top, Bottom, which differs from the Left, Top, Right, Bottom
        /// order declared here.
        /// </summary>
        [DispId(35)]
        double ImageLeft { [DispId(35), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(35), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(36)]
        double ImageTop { [DispId(36), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(36), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(37)]
        double ImageRight { [DispId(37), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(37), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(38)]
        double ImageBottom { [DispId(38), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(38), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(39), MethodImpl(MethodImplOptions.InternalCall)]
        void Copy();

        /// <summary>
        /// Returns a bool straight from the control; this declaration gives true and false no
        /// further meaning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        bool SelectDevice();

        [DispId(41)]
        bool Busy { [DispId(41), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(42)]
        double XResolution { [DispId(42), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(42), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(43)]
        double XResolutionMin { [DispId(43), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(44)]
        double XResolutionMax { [DispId(44), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(45)]
        double XResolutionStep { [DispId(45), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(46)]
        double YResolution { [DispId(46), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(46), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(47)]
        double YResolutionMin { [DispId(47), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(48)]
        double YResolutionMax { [DispId(48), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(49)]
        double YResolutionStep { [DispId(49), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Margins are in whatever units the control currently uses; get_UnitsAllowed reports which
        /// unit types it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        void SetImageLayout([In] double Left, [In] double Right, [In] double Top, [In] double Bottom);

        /// <summary>
        /// Marshalled as BSTR in both directions, like HelpKeyword.
        /// </summary>
        [DispId(51)]
        string AppName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(51), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(51), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(52)]
        bool HasADF { [DispId(52), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Writable, while HasADF just above is read-only.
        /// </summary>
        [DispId(53)]
        bool UseADF { [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(54)]
        bool MultiImage { [DispId(54), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(54), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(55)]
        int ImageCount { [DispId(55), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(56)]
        int PageCount { [DispId(56), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// An int sent as given; nothing here checks it against ImageCount or PageCount.
        /// </summary>
        [DispId(57)]
        int ImagesToRead { [DispId(57), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(57), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(58)]
        bool KeepImages { [DispId(58), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(58), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int position read and written through DispId 59. No bounds check happens on this
        /// side, so range rules are those of the control.
        /// </summary>
        [DispId(59)]
        int SelectedImage { [DispId(59), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(59), MethodImpl(MethodImplOptions.InternalCall)] set; }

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

        [DispId(62)]
        bool AutoDeskew { [DispId(62), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(62), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(63)]
        double Contrast { [DispId(63), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(63), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(64)]
        double ContrastMin { [DispId(64), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(65)]
        double ContrastMax { [DispId(65), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(66)]
        double ContrastStep { [DispId(66), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(67)]
        double Brightness { [DispId(67), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(67), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(68)]
        double BrightnessMin { [DispId(68), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(69)]
        double BrightnessMax { [DispId(69), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(70)]
        double BrightnessStep { [DispId(70), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(71)]
        bool AutoBright { [DispId(71), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(71), MethodImpl(MethodImplOptions.InternalCall)] set; }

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

        /// <summary>
        /// Reported as an int, unlike the bool DuplexEnabled below; this interface does not define
        /// its values.
        /// </summary>
        [DispId(76)]
        int DuplexSupported { [DispId(76), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(77)]
        bool DuplexEnabled { [DispId(77), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(77), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(78), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        [DispId(79)]
        bool ClearBeforeAcquire { [DispId(79), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(79), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Same shape as AddToPDF, an int page with no check on this side, but under DispId 80.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall)]
        void AddToTIF([In] int Page);

        [DispId(81), MethodImpl(MethodImplOptions.InternalCall)]
        void WriteTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(82), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearTIF();

        [DispId(83)]
        double Threshold { [DispId(83), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(83), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// FHidden keeps this member out of type library browsers while still callable by DispId.
        /// </summary>
        [DispId(84), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        void Invert();

        /// <summary>
        /// Read-only doubles; this declaration states no unit for them.
        /// </summary>
        [DispId(85)]
        double MaxWidth { [DispId(85), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(86)]
        double MaxHeight { [DispId(86), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(87)]
        void Unload();

        [DispId(88)]
        bool ADFLoaded { [DispId(88), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(89)]
        bool IsBlank { [DispId(89), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// BlankTol is a writable int while IsBlank is read-only; no rule connecting them is
        /// visible in this interface.
        /// </summary>
        [DispId(90)]
        int BlankTol { [DispId(90), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(90), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Same parameter shape as InsertTIF: two BSTR paths, then an int page, in that order.
        /// </summary>
        [DispId(91), MethodImpl(MethodImplOptions.InternalCall)]
        void InsertPDF([In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Dest, [In] int Page);

        [DispId(92)]
        bool KeepInterfaceOpen { [DispId(92), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(92), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Called as a plain method like get_PixelTypeAllowed; it takes the TxFileFormat enum that
        /// the FileFormat property also uses.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
        [DispId(93)]
        bool get_FileFormatAllowed([In] TxFileFormat FileType);

        [DispId(94)]
        bool FileTransferSupported { [DispId(94), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Only the file name is passed; the format the control applies is not an argument of this
        /// call.
        /// </summary>
        [DispId(95), MethodImpl(MethodImplOptions.InternalCall)]
        void AcquireToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Read and written as TxFileFormat under DispId 96.
        /// </summary>
        [DispId(96)]
        TxFileFormat FileFormat { [DispId(96), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(96), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
