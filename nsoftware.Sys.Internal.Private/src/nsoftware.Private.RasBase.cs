using System;
using System.ComponentModel;

#if !LITE
namespace nsoftware.Sys.Internal.Private {
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class RasBase : StructBase {
		////////////////////////////////////////
		// constructors
		////////////////////////////////////////

		public RasBase() : base(true, (os == PlatformID.Win32Windows)) {}

		//////////////////////////
		// Static fields
		//////////////////////////
		protected static int RAS_MaxDeviceType = 16 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxPhoneNumber = 128 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxIpAddress = 15 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxIpxAddress = 21 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxEntryName = 256 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxDeviceName = 128 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxCallbackNumber = 128 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxAreaCode = 10 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxPadType = 32 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxPath = 260 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxX25Address = 200 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxFacilities = 200 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxUserData = 200 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxReplyMessage = 1024 * StructBase.CHAR_WIDTH;
		protected static int RAS_MaxDnsSuffix = 256 * StructBase.CHAR_WIDTH;
		protected static int UNLEN = 256 * StructBase.CHAR_WIDTH;
		protected static int PWLEN = 256 * StructBase.CHAR_WIDTH;
		protected static int DNLEN = 15 * StructBase.CHAR_WIDTH;
		protected static int TERM = 1 * StructBase.CHAR_WIDTH;
	} // RasBase

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class RASEAPINFO : RasBase {
		/////////////////////////////////////////
		// Structure Fields
		/////////////////////////////////////////
		public static int posSizeofEapInfo = 0;
		public static int posPBEapInfo = posSizeofEapInfo + 4;
		public static int size = posPBEapInfo + 4;
		protected override int Size {get {return size;} }

		///////////////////////////
		// constructors
		///////////////////////////
		public RASEAPINFO() : base() {}

	} // RASEAPINFO
} // nsoftware.Sys.Internal.Private
#endif
