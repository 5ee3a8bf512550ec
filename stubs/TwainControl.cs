// Stand-in for the vendor's scanner ActiveX control, which drives a device and is not rebuilt
// here. It implements ITwain and the ITwainEvents connection point so that TwainClass, the event
// provider and AxTwain run against it: properties keep what is set, read-only ones give this
// stand-in device's values, and each method keeps what reached it. It does no imaging.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace TwainControlXTrial.Stubs
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class TwainControl : ITwain, IConnectionPointContainer, IConnectionPoint
    {
        const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

        readonly string[] devices = { "Stand-in flatbed", "Stand-in feeder" };

        readonly Dictionary<int, ITwainEvents> sinks = new Dictionary<int, ITwainEvents>();

        int nextCookie;

        /// <summary>Each method call that reached the control, as "Name(arg, ...)".</summary>
        public readonly List<string> Calls = new List<string>();

        public int SinkCount { get { return sinks.Count; } }

        void Record(string name, params object[] args)
        {
            Calls.Add(name + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>Raises an event to every advised sink, as the device would.</summary>
        public void Raise(Action<ITwainEvents> raise)
        {
            foreach (ITwainEvents sink in sinks.Values.ToList())
            {
                raise(sink);
            }
        }

        // Methods
        public void Acquire() { Record("Acquire"); Acquired(); }
        public void AcquireToFile(string FileName) { Record("AcquireToFile", FileName); Acquired(); }

        void Acquired()
        {
            ImageCount++;
            Raise(s => s.OnAcquire());
            Raise(s => s.OnFinish());
        }

        public int DrawTextBiDiModeFlagsReadingOnly() { Record("DrawTextBiDiModeFlagsReadingOnly"); return 0; }
        public void InitiateAction() { Record("InitiateAction"); }
        public bool IsRightToLeft() { Record("IsRightToLeft"); return false; }
        public bool UseRightToLeftReading() { Record("UseRightToLeftReading"); return false; }
        public bool UseRightToLeftScrollBar() { Record("UseRightToLeftScrollBar"); return false; }
        public void SetSubComponent(bool IsSubComponent) { Record("SetSubComponent", IsSubComponent); }
        public void AboutBox() { Record("AboutBox"); }
        public void SaveToFile(string FileName) { Record("SaveToFile", FileName); }
        public string get_DeviceName(int Index) { Record("get_DeviceName", Index); return devices[Index]; }
        public bool get_UnitsAllowed(TxTwainUnits UnitType) { Record("get_UnitsAllowed", UnitType); return UnitType != TxTwainUnits.unUnknown; }
        public bool get_PixelTypeAllowed(TxPixelType PixType) { Record("get_PixelTypeAllowed", PixType); return PixType != TxPixelType.ptUnknown; }
        public bool get_FileFormatAllowed(TxFileFormat FileType) { Record("get_FileFormatAllowed", FileType); return FileType == TxFileFormat.ffTIFF || FileType == TxFileFormat.ffBMP || FileType == TxFileFormat.ffJPEG; }
        public void Copy() { Record("Copy"); }
        public bool SelectDevice() { Record("SelectDevice"); return true; }

        public void SetImageLayout(double Left, double Right, double Top, double Bottom)
        {
            Record("SetImageLayout", Left, Right, Top, Bottom);
            ImageLeft = Left; ImageRight = Right; ImageTop = Top; ImageBottom = Bottom;
        }

        public void SaveMultiPageTIF(string FileName) { Record("SaveMultiPageTIF", FileName); }
        public void InsertTIF(string Source, string Dest, int Page) { Record("InsertTIF", Source, Dest, Page); }
        public void SaveMultiPagePDF(string FileName) { Record("SaveMultiPagePDF", FileName); }
        public void AddToPDF(int Page) { Record("AddToPDF", Page); }
        public void WritePDF(string FileName) { Record("WritePDF", FileName); }
        public void ClearPDF() { Record("ClearPDF"); }
        public void Clear() { Record("Clear"); ImageCount = 0; }
        public void AddToTIF(int Page) { Record("AddToTIF", Page); }
        public void WriteTIF(string FileName) { Record("WriteTIF", FileName); }
        public void ClearTIF() { Record("ClearTIF"); }
        public void Invert() { Record("Invert"); }
        public void Unload() { Record("Unload"); }
        public void InsertPDF(string Source, string Dest, int Page) { Record("InsertPDF", Source, Dest, Page); }

        // The stand-in device's values
        public int DeviceCount { get { return devices.Length; } }
        public int BMPHandle { get { return 0; } }
        public bool CanDisableInterface { get { return true; } }
        public bool AlignDisabled { get { return false; } }
        public int VisibleDockClientCount { get { return 0; } }
        public stdole.IPictureDisp Picture { get { return null; } }
        public bool Connected { get { return true; } }
        public double ResolutionMin { get { return 50; } }
        public double ResolutionMax { get { return 1200; } }
        public double ResolutionStep { get { return 1; } }
        public bool Busy { get { return false; } }
        public double XResolutionMin { get { return 50; } }
        public double XResolutionMax { get { return 1200; } }
        public double XResolutionStep { get { return 1; } }
        public double YResolutionMin { get { return 50; } }
        public double YResolutionMax { get { return 1200; } }
        public double YResolutionStep { get { return 1; } }
        public bool HasADF { get { return true; } }
        public int ImageCount { get; private set; }
        public int PageCount { get { return ImageCount; } }
        public double ContrastMin { get { return -1000; } }
        public double ContrastMax { get { return 1000; } }
        public double ContrastStep { get { return 1; } }
        public double BrightnessMin { get { return -1000; } }
        public double BrightnessMax { get { return 1000; } }
        public double BrightnessStep { get { return 1; } }
        public int DuplexSupported { get { return 0; } }
        public double MaxWidth { get { return 8.5; } }
        public double MaxHeight { get { return 14; } }
        public bool ADFLoaded { get { return false; } }
        public bool IsBlank { get { return false; } }
        public bool FileTransferSupported { get { return true; } }

        // Settings: each keeps what is set
        public int CurrentDevice { get; set; }
        public bool UseInterface { get; set; } = true;
        public bool WaitForAcquire { get; set; } = true;
        public bool DoubleBuffered { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public short Cursor { get; set; }
        public TxHelpType HelpType { get; set; }
        public string HelpKeyword { get; set; } = "";
        public int JPEGQuality { get; set; } = 75;
        public TxPixelType PixelType { get; set; } = TxPixelType.ptRGB;
        public bool ShowProgress { get; set; }
        public TxTwainUnits Units { get; set; } = TxTwainUnits.unInches;
        public double Resolution { get; set; } = 300;
        public double ImageLeft { get; set; }
        public double ImageTop { get; set; }
        public double ImageRight { get; set; }
        public double ImageBottom { get; set; }
        public double XResolution { get; set; } = 300;
        public double YResolution { get; set; } = 300;
        public string AppName { get; set; } = "";
        public bool UseADF { get; set; }
        public bool MultiImage { get; set; }
        public int ImagesToRead { get; set; } = -1;
        public bool KeepImages { get; set; }
        public int SelectedImage { get; set; }
        public bool AutoDeskew { get; set; }
        public double Contrast { get; set; }
        public double Brightness { get; set; }
        public bool AutoBright { get; set; }
        public bool DuplexEnabled { get; set; }
        public bool ClearBeforeAcquire { get; set; }
        public double Threshold { get; set; } = 128;
        public int BlankTol { get; set; }
        public bool KeepInterfaceOpen { get; set; }
        public TxFileFormat FileFormat { get; set; } = TxFileFormat.ffTIFF;

        // The ITwainEvents connection point
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(ITwainEvents).GUID)
            {
                throw new COMException("No such connection point.", CONNECT_E_NOCONNECTION);
            }
            // Handed out as a native COM object, as a native control's connection point is.
            IntPtr point = WrapConnectionPoint(Marshal.GetComInterfaceForObject(this, typeof(IConnectionPoint)));
            ppCP = (IConnectionPoint)Marshal.GetObjectForIUnknown(point);
            Marshal.Release(point);
        }

        [DllImport("ConnectionPoint")]
        static extern IntPtr WrapConnectionPoint(IntPtr inner);

        /// <summary>
        /// This always throws NotImplementedException, which COM callers see as E_NOTIMPL. The COM
        /// connection-point rules do not allow that result from EnumConnectionPoints, because a
        /// caller would then have no other way to list a control's outgoing interfaces.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

        public void GetConnectionInterface(out Guid pIID) { pIID = typeof(ITwainEvents).GUID; }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }

        /// <summary>
        /// The sink is cast straight to ITwainEvents, so a sink without that interface ends in an
        /// InvalidCastException. COM's IConnectionPoint::Advise returns CONNECT_E_CANNOTCONNECT for
        /// such a sink instead.
        /// </summary>
        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++nextCookie;
            sinks.Add(pdwCookie, (ITwainEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!sinks.Remove(dwCookie))
            {
                throw new COMException("No such connection.", CONNECT_E_NOCONNECTION);
            }
        }

        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
    }
}
