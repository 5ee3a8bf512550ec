/*
 * Declares the creatable COM class of the acquisition control, so managed code can write new
 * TwainClass() and the runtime activates the registered object whose CLSID is the class Guid.
 * Every method, property and event is virtual extern with InternalCall, so there is no managed
 * logic: each call is forwarded to the COM object through the interfaces the class lists.
 * ClassInterfaceType.None means no extra class interface is exposed. The members implement ITwain
 * implicitly, matching its members by name, signature and DispId. The three events come from the
 * control through its ITwainEvents source interface.
 */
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
        /// Declared second here, although it sits near the end of ITwain. Member order in the class
        /// is free because each member binds to its interface counterpart by name and signature;
        /// only ITwain's own declaration order fixes vtable slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Acquires straight to the named file.
        /// </summary>
        [DispId(95), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AcquireToFile([MarshalAs(UnmanagedType.BStr), In] string FileName);

        /// <summary>
        /// Page is an int passed by value, and like every member here it carries no range check. An
        /// out-of-range page is therefore handled, or rejected with a COMException, by the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
        public virtual extern void AddToPDF([In] int Page);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        public virtual extern void AddToTIF([In] int Page);

        /// <summary>
        /// Has its own DispId, distinct from ClearPDF and ClearTIF, so on the dispatch side it is
        /// not an alias for either.
        /// </summary>
        [DispId(78), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(75)]
        public virtual extern void ClearPDF();

        [DispId(82), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearTIF();

        /// <summary>
        /// Takes nothing and returns nothing. Any failure HRESULT from the control surfaces as an
        /// exception raised by the interop layer, not as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
        public virtual extern void Copy();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern int DrawTextBiDiModeFlagsReadingOnly();

        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitiateAction();

        /// <summary>
        /// Both paths are converted to BSTRs before the call. A null string is sent as a null BSTR,
        /// and what the control does with it is not defined here.
        /// </summary>
        [DispId(91), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InsertPDF([MarshalAs(UnmanagedType.BStr), In] string Source, [MarshalAs(UnmanagedType.BStr), In] string Dest, [In] int Page);

        /// <summary>
        /// The attribute order inside each bracket differs from InsertPDF, but attribute order has
        /// no effect. What must match ITwain is the parameter order Source, Dest, Page and their
        /// types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
        public virtual extern void InsertTIF([MarshalAs(UnmanagedType.BStr), In] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Dest, [In] int Page);

        /// <summary>
        /// Repeats the FHidden flag and DispId 84 from ITwain, so both declarations describe the
        /// member the same way.
        /// </summary>
        [DispId(84), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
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
        /// Returns a device name as a BSTR converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DeviceName([In] int Index);

        /// <summary>
        /// Reports whether a TxTwainUnits value may be used.
        /// </summary>
        [DispId(34), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_UnitsAllowed([In] TxTwainUnits UnitType);

        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SelectDevice();

        /// <summary>
        /// Returns nothing, so a successful save shows only as the absence of an exception from the
        /// interop call.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string FileName);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
        public virtual extern void SaveMultiPagePDF([MarshalAs(UnmanagedType.BStr), In] string FileName);

        /// <summary>
        /// The one-call multi-page TIFF save.
        /// </summary>
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveMultiPageTIF([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// The bool is passed by value with [In]; nothing comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        public virtual extern void SetSubComponent([In] bool IsSubComponent);

        /// <summary>
        /// All four parameters are doubles, so reordering them here would still compile and still
        /// satisfy ITwain. Callers using these names would then send each edge to the wrong
        /// position.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetImageLayout([In] double Left, [In] double Right, [In] double Top, [In] double Bottom);

        /// <summary>
        /// Writes pages gathered by AddToTIF.
        /// </summary>
        [DispId(81), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteTIF([MarshalAs(UnmanagedType.BStr), In] string FileName);

        /// <summary>
        /// Writes pages gathered by AddToPDF.
        /// </summary>
        [DispId(74), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WritePDF([MarshalAs(UnmanagedType.BStr), In] string FileName);

        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool UseRightToLeftReading();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        public virtual extern bool UseRightToLeftScrollBar();

        // Properties
        [DispId(-514)]
        public virtual extern bool Enabled { [DispId(-514), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(-514), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Declares only a getter, so managed code cannot assign it; adding a setter here would
        /// have no ITwain counterpart.
        /// </summary>
        [DispId(2)]
        public virtual extern int DeviceCount { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Satisfies ITwain.CurrentDevice implicitly; because both declare a getter and a setter,
        /// dropping either accessor here would leave part of the interface unimplemented.
        /// </summary>
        [DispId(3)]
        public virtual extern int CurrentDevice { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int here as in ITwain; changing it to IntPtr on one side only would break the
        /// implicit match.
        /// </summary>
        [DispId(4)]
        public virtual extern int BMPHandle { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        public virtual extern bool CanDisableInterface { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(6)]
        public virtual extern bool UseInterface { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(7)]
        public virtual extern bool WaitForAcquire { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(8)]
        public virtual extern bool DoubleBuffered { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(9)]
        public virtual extern bool AlignDisabled { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(10)]
        public virtual extern int VisibleDockClientCount { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The return MarshalAs on the getter mirrors ITwain's, so both declarations describe the
        /// picture as an interface pointer.
        /// </summary>
        [DispId(11)]
        public virtual extern stdole.IPictureDisp Picture { [return: MarshalAs(UnmanagedType.Interface)] [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(16)]
        public virtual extern int JPEGQuality { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(19)]
        public virtual extern bool Visible { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(20)]
        public virtual extern short Cursor { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(21)]
        public virtual extern TxHelpType HelpType { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Both accessors keep ITwain's BSTR marshalling; the param: target applies the setter's
        /// attributes to its implicit value parameter.
        /// </summary>
        [DispId(22)]
        public virtual extern string HelpKeyword { [return: MarshalAs(UnmanagedType.BStr)] [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(23)]
        public virtual extern TxPixelType PixelType { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(27)]
        public virtual extern bool ShowProgress { [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(28)]
        public virtual extern bool Connected { [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(29)]
        public virtual extern TxTwainUnits Units { [DispId(29), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(29), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The setter passes the double on unchanged; its limits are exposed separately by
        /// ResolutionMin, ResolutionMax and ResolutionStep.
        /// </summary>
        [DispId(30)]
        public virtual extern double Resolution { [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(31)]
        public virtual extern double ResolutionMin { [DispId(31), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(32)]
        public virtual extern double ResolutionMax { [DispId(32), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(33)]
        public virtual extern double ResolutionStep { [DispId(33), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(35)]
        public virtual extern double ImageLeft { [DispId(35), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(35), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(36)]
        public virtual extern double ImageTop { [DispId(36), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(36), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(37)]
        public virtual extern double ImageRight { [DispId(37), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(37), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(38)]
        public virtual extern double ImageBottom { [DispId(38), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(38), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A read-only bool from the control; nothing in this class waits on it or blocks other
        /// calls while it is true.
        /// </summary>
        [DispId(41)]
        public virtual extern bool Busy { [DispId(41), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(42)]
        public virtual extern double XResolution { [DispId(42), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(42), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(43)]
        public virtual extern double XResolutionMin { [DispId(43), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(44)]
        public virtual extern double XResolutionMax { [DispId(44), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(45)]
        public virtual extern double XResolutionStep { [DispId(45), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(46)]
        public virtual extern double YResolution { [DispId(46), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(46), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(47)]
        public virtual extern double YResolutionMin { [DispId(47), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(48)]
        public virtual extern double YResolutionMax { [DispId(48), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(49)]
        public virtual extern double YResolutionStep { [DispId(49), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A string marshalled as BSTR in both directions under DispId 51.
        /// </summary>
        [DispId(51)]
        public virtual extern string AppName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(51), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(51), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(52)]
        public virtual extern bool HasADF { [DispId(52), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(53)]
        public virtual extern bool UseADF { [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(54)]
        public virtual extern bool MultiImage { [DispId(54), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(54), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(55)]
        public virtual extern int ImageCount { [DispId(55), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(56)]
        public virtual extern int PageCount { [DispId(56), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(57)]
        public virtual extern int ImagesToRead { [DispId(57), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(57), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(58)]
        public virtual extern bool KeepImages { [DispId(58), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(58), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(59)]
        public virtual extern int SelectedImage { [DispId(59), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(59), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(62)]
        public virtual extern bool AutoDeskew { [DispId(62), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(62), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(63)]
        public virtual extern double Contrast { [DispId(63), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(63), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(64)]
        public virtual extern double ContrastMin { [DispId(64), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(65)]
        public virtual extern double ContrastMax { [DispId(65), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(66)]
        public virtual extern double ContrastStep { [DispId(66), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(67)]
        public virtual extern double Brightness { [DispId(67), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(67), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(68)]
        public virtual extern double BrightnessMin { [DispId(68), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(69)]
        public virtual extern double BrightnessMax { [DispId(69), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(70)]
        public virtual extern double BrightnessStep { [DispId(70), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(71)]
        public virtual extern bool AutoBright { [DispId(71), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(71), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int, while DuplexEnabled below is a bool; the class forwards both without
        /// interpreting them.
        /// </summary>
        [DispId(76)]
        public virtual extern int DuplexSupported { [DispId(76), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(77)]
        public virtual extern bool DuplexEnabled { [DispId(77), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(77), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(79)]
        public virtual extern bool ClearBeforeAcquire { [DispId(79), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(79), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(83)]
        public virtual extern double Threshold { [DispId(83), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(83), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(85)]
        public virtual extern double MaxWidth { [DispId(85), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(86)]
        public virtual extern double MaxHeight { [DispId(86), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(88)]
        public virtual extern bool ADFLoaded { [DispId(88), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(89)]
        public virtual extern bool IsBlank { [DispId(89), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(90)]
        public virtual extern int BlankTol { [DispId(90), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(90), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(92)]
        public virtual extern bool KeepInterfaceOpen { [DispId(92), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(92), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only. Because the class holds no logic, AcquireToFile does not consult it on this
        /// side.
        /// </summary>
        [DispId(94)]
        public virtual extern bool FileTransferSupported { [DispId(94), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Uses the same TxFileFormat enum that get_FileFormatAllowed accepts.
        /// </summary>
        [DispId(96)]
        public virtual extern TxFileFormat FileFormat { [DispId(96), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(96), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Placed after the properties here, although ITwain declares it right after
        /// SetSubComponent; position in the class does not affect binding.
        /// </summary>
        [DispId(25), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_PixelTypeAllowed([In] TxPixelType PixType);

        // Events
        public virtual extern event ITwainEvents_OnAcquireEventHandler OnAcquire;

        /// <summary>
        /// An extern event, so adding or removing a handler is carried out by the interop runtime
        /// through the control's ITwainEvents source, not through a managed delegate field in this
        /// class.
        /// </summary>
        public virtual extern event ITwainEvents_OnCancelEventHandler OnCancel;

        /// <summary>
        /// Each of the three events has its own delegate type. One method can serve several of them
        /// only if its signature fits each delegate.
        /// </summary>
        public virtual extern event ITwainEvents_OnFinishEventHandler OnFinish;
    }
}
