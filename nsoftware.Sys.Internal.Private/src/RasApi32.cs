/*
 * Gives managed access to Windows Remote Access Service structures and calls, plus kernel32
 * helpers for native memory, timing and error text, and a system-time setter. Each structure class
 * lays out its fields as a chain of static byte offsets, each one the previous offset plus that
 * field's width. It picks a total size for the running platform, where the NT layout adds trailing
 * fields the Win98 layout omits. Properties read and write at those offsets through RasBase
 * helpers. The Ras entry points take raw IntPtr buffers for most structures, and failures can be
 * raised as CSystemException, whose message comes from CSystem.FormatMessage.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace nsoftware.Sys.Internal.Private
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RASDIALEXTENSIONS : RasBase
	{
		/// <summary>
		/// Static readonly fields are initialized in declaration order, so each offset may only use
		/// offsets declared above it; one that refers to a later field would see 0 and shift every
		/// field after it.
		/// </summary>
		public static readonly int posSize = 0;

		public static readonly int posOptions = posSize + 4;

		public static readonly int posHWNDParent = posOptions + 4;

		public static readonly int posReserved = posHWNDParent + 4;

		/// <summary>
		/// Offsets so far are 0, 4, 8 and 12, so the Win98 layout is 16 bytes and ends right after
		/// the reserved field.
		/// </summary>
		public static readonly int sizeWin98 = posReserved + 4;

		/// <summary>
		/// The fields from here on exist only in the NT layout; posReserved1 starts at 16, the same
		/// place the Win98 size ends.
		/// </summary>
		public static readonly int posReserved1 = posReserved + 4;

		public static readonly int posRasEapInfo = posReserved1 + 4;

		/// <summary>
		/// Comes to 20 plus RASEAPINFO.size, which is read from that class's own static field when
		/// this line runs.
		/// </summary>
		public static readonly int sizeWinNT = posRasEapInfo + RASEAPINFO.size;

		/// <summary>
		/// Evaluated once when the type is initialized, so every instance in the process shares the
		/// same layout choice.
		/// </summary>
		public static readonly int size = StructBase.os == PlatformID.Win32NT 
			? sizeWinNT : sizeWin98;

		/// <summary>
		/// Returns the platform-chosen byte count so RasBase works with the layout computed above.
		/// </summary>
		protected override int Size { get { return size; }}

		/// <summary>
		/// Points RasBase at offset 0, where the structure's leading size field lives.
		/// </summary>
		protected override int posStructSize {get {return posSize;}}

		/// <summary>
		/// The casts keep all 32 bits, so a flag such as 0x80000000 is stored as the int
		/// -2147483648 and read back as 0x80000000.
		/// </summary>
		public uint dwfOptions
		{
			get { return (uint) ReadInt32(posOptions); }
			set { WriteInt32(posOptions, (int) value);}
		}

		public RASDIALEXTENSIONS()
		{}
	}

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class RASDIALPARAMS : RasBase
	{
		public static readonly int posSize = 0;

		public static readonly int posEntryName = posSize + 4;

		/// <summary>
		/// Each string field reserves its maximum length plus TERM, so the next offset begins after
		/// that reserve, not after the text actually stored.
		/// </summary>
		public static readonly int posPhoneNumber = posEntryName + RAS_MaxEntryName + TERM;

		public static readonly int posCallbackNumber = posPhoneNumber + RAS_MaxPhoneNumber + TERM;

		public static readonly int posUserName = posCallbackNumber + RAS_MaxCallbackNumber + TERM;

		public static readonly int posPassword = posUserName + UNLEN + TERM;

		public static readonly int posDomain = posPassword + PWLEN + TERM;

		/// <summary>
		/// Win98 ends after the domain string; this value equals posSubEntry, so the two fields
		/// below fall outside the Win98 size.
		/// </summary>
		public static readonly int sizeWin98 = posDomain + DNLEN + TERM;

		public static readonly int posSubEntry = posDomain + DNLEN + TERM;

		public static readonly int posCallbackId = posSubEntry + 4;

		/// <summary>
		/// The NT layout adds 8 bytes: a 4-byte sub-entry index and a 4-byte callback id.
		/// </summary>
		public static readonly int sizeWinNT = posCallbackId + 4;

		public static readonly int size = StructBase.os == PlatformID.Win32NT 
            ? sizeWinNT : sizeWin98;

		protected override int Size { get { return size; }}

		protected override int posStructSize {get {return posSize;}}

		/// <summary>
		/// Each string property passes the field's maximum length to the read and write helpers,
		/// keeping the text inside its reserve.
		/// </summary>
		public string szEntryName 
		{
			get { return ReadCString(posEntryName, RAS_MaxEntryName); }
			set { WriteCString(posEntryName, value, RAS_MaxEntryName); }
		}

		public string szPhoneNumber 
		{
			get { return ReadCString(posPhoneNumber, RAS_MaxPhoneNumber); }
			set { WriteCString(posPhoneNumber, value, RAS_MaxPhoneNumber); }
		}

		public string szCallbackNumber 
		{
			get { return ReadCString(posCallbackNumber, RAS_MaxCallbackNumber); }
			set { WriteCString(posCallbackNumber, value, RAS_MaxCallbackNumber); }
		}

		public string szUserName 
		{
			get { return ReadCString(posUserName, UNLEN); }
			set { WriteCString(posUserName, value, UNLEN); }
		}

		public string szPassword 
		{
			get { return ReadCString(posPassword, PWLEN); }
			set { WriteCString(posPassword, value, PWLEN); }
		}

		public string szDomain 
		{
			get { return ReadCString(posDomain, DNLEN); }
			set { WriteCString(posDomain, value, DNLEN); }
		}
	}

	#region RASENTRY Class

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class RASENTRY : RasBase
	{

		public static readonly int posSize = 0;

		public static readonly int posOptions = posSize + 4;

		public static readonly int posCountryID = posOptions + 4;

		public static readonly int posCountryCode = posCountryID + 4;

		public static readonly int posAreaCode = posCountryCode + 4;

		/// <summary>
		/// The area code reserves RAS_MaxAreaCode plus TERM, and the local number begins after
		/// that.
		/// </summary>
		public static readonly int posLocalPhoneNumber = posAreaCode + RAS_MaxAreaCode + TERM;

		public static readonly int posAlternateOffset = posLocalPhoneNumber + RAS_MaxPhoneNumber + TERM;

		public static readonly int posIpaddr = posAlternateOffset + 4;

		/// <summary>
		/// RASIPADDR is four single bytes, so Marshal.SizeOf gives 4 and each address field
		/// advances the offset by 4.
		/// </summary>
		public static readonly int posIpaddrDns = posIpaddr + Marshal.SizeOf(typeof(RASIPADDR));

		public static readonly int posIpaddrDnsAlt = posIpaddrDns + Marshal.SizeOf(typeof(RASIPADDR));

		public static readonly int posIpaddrWins = posIpaddrDnsAlt + Marshal.SizeOf(typeof(RASIPADDR));

		public static readonly int posIpaddrWinsAlt = posIpaddrWins + Marshal.SizeOf(typeof(RASIPADDR));
		
		/// <summary>
		/// The five address fields (IP, DNS, alternate DNS, WINS, alternate WINS) take 20 bytes
		/// before the frame size.
		/// </summary>
		public static readonly int posFrameSize = posIpaddrWinsAlt + Marshal.SizeOf(typeof(RASIPADDR));

		public static readonly int posNetProtocols = posFrameSize + 4;

		public static readonly int posFramingProtocols = posNetProtocols + 4;

		public static readonly int posScript = posFramingProtocols + 4;

		public static readonly int posAutodialDll = posScript + RAS_MaxPath;

		public static readonly int posAutodialFunc = posAutodialDll + RAS_MaxPath;

		public static readonly int posDeviceType = posAutodialFunc + RAS_MaxPath;

		public static readonly int posDeviceName = posDeviceType + RAS_MaxDeviceType + TERM;
		
		public static readonly int posX25PadType = posDeviceName + RAS_MaxDeviceName + TERM;

		public static readonly int posX25Address = posX25PadType + RAS_MaxPadType + TERM;

		public static readonly int posX25Facilities = posX25Address + RAS_MaxX25Address + TERM;

		public static readonly int posX25UserData = posX25Facilities + RAS_MaxFacilities + TERM;

		public static readonly int posChannels = posX25UserData + RAS_MaxUserData + TERM;
		
		public static readonly int posReserved1 = posChannels + 4;

		public static readonly int posReserved2 = posReserved1 + 4;

		/// <summary>
		/// The Win98 layout ends after the second reserved field.
		/// </summary>
		public static readonly int sizeWin98 = posReserved2 + 4;

		/// <summary>
		/// These NT-only fields start where the Win98 size ends; seven 4-byte values follow, making
		/// sizeWinNT 28 bytes larger.
		/// </summary>
		public static readonly int posSubEntries = posReserved2 + 4;

		public static readonly int posDialMode = posSubEntries + 4;

		public static readonly int posDialExtraPercent = posDialMode + 4;

		public static readonly int posDialExtraSampleSeconds = posDialExtraPercent + 4;

		public static readonly int posHangUpExtraPercent = posDialExtraSampleSeconds + 4;

		public static readonly int posHangUpExtraSampleSeconds = posHangUpExtraPercent + 4;

		public static readonly int posIdleDisconnectSeconds = posHangUpExtraSampleSeconds + 4;

		public static readonly int sizeWinNT = posIdleDisconnectSeconds + 4;

		public static readonly int size = StructBase.os == PlatformID.Win32NT 
			? sizeWinNT : sizeWin98;

		protected override int Size { get { return size; }}

		protected override int posStructSize {get {return posSize;}}

		public uint dwfOptions
		{
			get { return (uint) ReadInt32(posOptions); }
			set { WriteInt32(posOptions, (int) value);}
		}

		public int dwCountryCode
		{
			get { return ReadInt32(posCountryCode); }
			set { WriteInt32(posCountryCode, value); }
		}

		public string szLocalPhoneNumber 
		{
			get { return ReadCString(posLocalPhoneNumber, RAS_MaxPhoneNumber); }
			set { WriteCString(posLocalPhoneNumber, value, RAS_MaxPhoneNumber); }
		}

		/// <summary>
		/// Reads the four RASIPADDR bytes a through d as one 32-bit value rather than as separate
		/// bytes.
		/// </summary>
		public int ipaddr
		{
			get { return ReadInt32(posIpaddr); }
			set { WriteInt32(posIpaddr, value); }
		}

		public int ipaddrDns
		{
			get { return ReadInt32(posIpaddrDns); }
			set { WriteInt32(posIpaddrDns, value); }
		}

		public int ipaddrWins
		{
			get { return ReadInt32(posIpaddrWins); }
			set { WriteInt32(posIpaddrWins, value); }
		}

		/// <summary>
		/// Holds an OR of EntryProtocols bits, for example RASNP_Ip | RASNP_Ipx gives 6.
		/// </summary>
		public int dwfNetProtocols
		{
			get { return ReadInt32(posNetProtocols); }
			set { WriteInt32(posNetProtocols, value); }
		}

		/// <summary>
		/// Holds an EntryFramingProtocols value such as RASFP_Ppp (1).
		/// </summary>
		public int dwFramingProtocol
		{
			get { return ReadInt32(posFramingProtocols); }
			set { WriteInt32(posFramingProtocols, value); }
		}

		public string szDeviceType 
		{
			get { return ReadCString(posDeviceType, RAS_MaxDeviceType); }
			set { WriteCString(posDeviceType, value, RAS_MaxDeviceType); }
		}

		public string szDeviceName 
		{
			get { return ReadCString(posDeviceName, RAS_MaxDeviceName); }
			set { WriteCString(posDeviceName, value, RAS_MaxDeviceName); }
		}
	}

	#endregion RASENTRY Class

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class RASENTRYNAME : RasBase
	{
		public static readonly int posSize = 0;

		public static readonly int posEntryName = posSize + 4;

		/// <summary>
		/// Four bytes of size field plus the entry-name reserve; the structure has no
		/// platform-dependent part.
		/// </summary>
		public static readonly int size = posEntryName + RAS_MaxEntryName + TERM;

		protected override int Size { get { return size; }}

		protected override int posStructSize {get {return posSize;}}

		public string szEntryName 
		{
			get { return ReadCString(posEntryName, RAS_MaxEntryName); }
			set { WriteCString(posEntryName, value, RAS_MaxEntryName); }
		}
	}

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class RASCREDENTIALS: RasBase
	{
		public static readonly int posSize = 0;

		/// <summary>
		/// The mask is the 4-byte value right after the size field, and the user name starts at
		/// offset 8.
		/// </summary>
		public static readonly int posMask = posSize + 4;

		public static readonly int posUserName = posMask + 4;

		public static readonly int posPassword = posUserName + UNLEN + TERM;

		public static readonly int posDomain = posPassword + PWLEN + TERM;

		public static readonly int size = posDomain + DNLEN + TERM;

        protected override int Size { get { return size; } }
        protected override int posStructSize { get { return posSize; } }

        public string szUserName
		{
			get { return ReadCString(posUserName, UNLEN); }
			set { WriteCString(posUserName, value, UNLEN); }
		}

		public string szPassword 
		{
			get { return ReadCString(posPassword, PWLEN); }
			set { WriteCString(posPassword, value, PWLEN); }
		}

		public string szDomain 
		{
			get { return ReadCString(posDomain, DNLEN); }
			set { WriteCString(posDomain, value, DNLEN); }
		}

		/// <summary>
		/// Holds an OR of RASCREDMASK bits, for example user name and password together give 3.
		/// </summary>
		public int dwMask
		{
			get { return ReadInt32(posMask); }
			set { WriteInt32(posMask, value); }
		}


	}

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class RASCONN: RasBase
	{
		public static readonly int posSize = 0;

		/// <summary>
		/// The connection handle sits at offset 4, before the entry name at 8.
		/// </summary>
		public static readonly int posConn = posSize + 4;

		public static readonly int posEntryName = posConn + 4;

		public static readonly int posDeviceType = posEntryName + RAS_MaxEntryName + TERM;
		
		public static readonly int posDeviceName = posDeviceType + RAS_MaxDeviceType + TERM;

		public static readonly int posPhonebook = posDeviceName + RAS_MaxDeviceName + TERM;

        public static readonly int posSubEntry = posPhonebook + RAS_MaxPath;

        public static readonly int posGUIDEntry = posSubEntry + 4;

        /// <summary>
        /// GUID marshals as 4 + 2 + 2 + 8 bytes, so the structure ends 16 bytes after posGUIDEntry.
        /// </summary>
        public static readonly int size = posGUIDEntry + Marshal.SizeOf(typeof(GUID));

        protected override int Size { get { return size; } }

        protected override int posStructSize { get { return posSize; } }



        public string szDeviceType 
		{
			get { return ReadCString(posDeviceType, RAS_MaxDeviceType); }
			set { WriteCString(posDeviceType, value, RAS_MaxDeviceType); }
		}

		public string szDeviceName 
		{
			get { return ReadCString(posDeviceName, RAS_MaxDeviceName); }
			set { WriteCString(posDeviceName, value, RAS_MaxDeviceName); }
		}

		public string szPhonebook
		{
			get { return ReadCString(posPhonebook, RAS_MaxPath); }
			set { WriteCString(posPhonebook, value, RAS_MaxPath); }
		}

		/// <summary>
		/// Read-only: the handle is read as a 32-bit value at posConn and widened to IntPtr.
		/// </summary>
		public  IntPtr hrasConn
		{
			get { return (IntPtr) ReadInt32(posConn); }
		}

		public string szEntryName 
		{
			get { return ReadCString(posEntryName, RAS_MaxEntryName); }
			set { WriteCString(posEntryName, value, RAS_MaxEntryName); }
		}
	}

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public class RASDEVINFO : RasBase
    {
        public static readonly int posSize = 0;

        public static readonly int posDeviceType = posSize + 4;

		public static readonly int posDeviceName = posDeviceType + RAS_MaxDeviceType + TERM;

		public static readonly int size = posDeviceName + RAS_MaxDeviceName + TERM;

		protected override int Size { get { return size; }}

		protected override int posStructSize {get {return posSize;}}

		public string szDeviceType 
		{
			get { return ReadCString(posDeviceType, RAS_MaxDeviceType); }
			set { WriteCString(posDeviceType, value, RAS_MaxDeviceType); }
		}

		public string szDeviceName 
		{
			get { return ReadCString(posDeviceName, RAS_MaxDeviceName); }
			set { WriteCString(posDeviceName, value, RAS_MaxDeviceName); }
		}
	}

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public class RASCONNSTATUS: RasBase
	{
		public static readonly int posSize = 0;

		/// <summary>
		/// State at 4, error at 8, and the device-type string from 12, each field being 4 bytes
		/// wide.
		/// </summary>
		public static readonly int posRasConnState = posSize + 4;

		public static readonly int posError = posRasConnState + 4;

		public static readonly int posDeviceType = posError + 4;
		
		public static readonly int posDeviceName = posDeviceType + RAS_MaxDeviceType + TERM;

		public static readonly int size = posDeviceName + RAS_MaxDeviceName + TERM;

		protected override int Size { get { return size; }}

		protected override int posStructSize {get {return posSize;}}

		/// <summary>
		/// The raw value is cast without checking, so 0x2000 reads as RASCS_Connected (equal to
		/// RASCS_DONE), 0x2001 as RASCS_Disconnected, and 0x1000 as RASCS_Interactive.
		/// </summary>
		public RASCONNSTATE RasConnState
		{
			get { return (RASCONNSTATE) ReadInt32(posRasConnState); }
			set { WriteInt32(posRasConnState, (int) value); }
		}

		public int dwError
		{
			get { return ReadInt32(posError); }
			set { WriteInt32(posError, value); }
		}

		public string szDeviceType 
		{
			get { return ReadCString(posDeviceType, RAS_MaxDeviceType); }
			set { WriteCString(posDeviceType, value, RAS_MaxDeviceType); }
		}

		public string szDeviceName 
		{
			get { return ReadCString(posDeviceName, RAS_MaxDeviceName); }
			set { WriteCString(posDeviceName, value, RAS_MaxDeviceName); }
		}

		public RASCONNSTATUS()
		{}
	}



	/// <summary>
	/// Sequential layout of four bytes gives a 4-byte structure, which the RASENTRY offsets depend
	/// on.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[StructLayout(LayoutKind.Sequential, Pack=4, CharSet=CharSet.Ansi)]
	public struct RASIPADDR 
	{ 
		public byte a; 
		public byte b; 
		public byte c; 
		public byte d; 
	} 

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public sealed class Ras 
	{
		/// <summary>
		/// Shared by every entry point below except RasDialDlg, which comes from rasdlg.dll.
		/// </summary>
		public const string RASDLL = "rasapi32.dll";

		/// <summary>
		/// CharSet.Auto makes strings marshal in the platform's default character set; the result
		/// is 0 on success and otherwise an error code, and the connection handle comes back
		/// through lphRasConn.
		/// </summary>
		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasDial (IntPtr lpRasDialExtensions, String lpszPhonebook, IntPtr lpRasDialParams, UInt32 dwNotifierType, Delegate lpvNotifier, ref IntPtr lphRasConn);

		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasHangUp (IntPtr hrasconn);

		/// <summary>
		/// cBufSize is the length of lpszErrorString, which the call fills with the message text.
		/// </summary>
		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasGetErrorString (int uErrorValue, char[] lpszErrorString, [In] int cBufSize);

		/// <summary>
		/// lpcb goes in as the buffer size in bytes and comes back as the size needed;
		/// lpcConnections receives the number of entries written.
		/// </summary>
		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasEnumConnections(IntPtr lprasconn, ref int lpcb, out int lpcConnections);

		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasEnumDevices (IntPtr lpRasDevInfo, ref int lpcb, out int lpcDevices);

		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasGetConnectStatus (IntPtr hrasconn, IntPtr lpRasConnStatus);

		/// <summary>
		/// Two overloads bind the same function: one takes a raw UInt32 for the flags, the other
		/// RASNOTIFICATION bits combined with OR.
		/// </summary>
		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasConnectionNotification(IntPtr hrasconn, IntPtr hEvent, UInt32 dwFlags);

		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasConnectionNotification(IntPtr hrasconn, IntPtr hEvent, RASNOTIFICATION dwFlags);

		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasGetCredentials(string lpszPhonebook, String lpszEntry, IntPtr lpCredentials);

		/// <summary>
		/// lpfPassword is passed by ref so the call can report whether a saved password was
		/// returned.
		/// </summary>
		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasGetEntryDialParams (string  lpszPhonebook, IntPtr lprasdialparams, ref Boolean lpfPassword);

		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasSetEntryDialParams (String lpszPhoneBook, IntPtr lpRasDialParams, Boolean fRemovePassword);

		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasGetConnectionStatistics (IntPtr hRasConn, ref RasStats lpStatistics );

		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasEnumEntries (String reserved, String lpszPhonebook, IntPtr lprasentryname, ref int lpcb, out int lpcEntries);

		/// <summary>
		/// lpdwEntryInfoSize is in/out like lpcb above; the device-info arguments are plain ints
		/// here.
		/// </summary>
		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasGetEntryProperties (string lpszPhonebook, string lpszEntry, IntPtr lpRasEntry, ref int lpdwEntryInfoSize, int lpbDeviceInfo, int lpdwDeviceInfoSize) ;

		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasSetEntryProperties (String lpszPhonebook, String lpszEntry, IntPtr lpRasEntry, int dwEntryInfoSize, int lpbDeviceInfo, int dwDeviceInfoSize);

		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasValidateEntryName (String lpszPhonebook, string lpszEntry);

		[DllImport(RASDLL, CharSet=CharSet.Auto)]
		public static extern UInt32 RasDeleteEntry (String lpszPhonebook, string lpszEntry);

		/// <summary>
		/// Takes its option block by ref as MY_RASDIALDLG, a fixed struct, rather than as a RasBase
		/// buffer.
		/// </summary>
		[DllImport("rasdlg.dll",CharSet=CharSet.Auto)]
		public static extern UInt32 RasDialDlg(String lpszPhonebook, String lpszEntry, String lpszPhoneNumber, ref MY_RASDIALDLG lpInfo);
	}

	#region CSystemException Class

	/// <summary>
	/// This exception is thrown whenever a system call via P\Invoke returns a none zero which indicates a system error.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class CSystemException : Exception
	{
		/// <summary>
		/// The buffer is too small; the call has stored the size it needs.
		/// </summary>
		public const int ERROR_INSUFFICIENT_BUFFER = 122;

		/// <summary>
		/// The buffer is too small for the data; the call has stored the size it needs.
		/// </summary>
		public const int ERROR_BUFFER_OVERFLOW = 111;

		/// <summary>
		/// Stays 0 when the parameterless constructor is used, since only the code-taking
		/// constructor sets it.
		/// </summary>
		private int errorCode = 0;

		/// <summary>
		/// Creates a new CSystemException with a given error code.
		/// </summary>
		/// <param name="errorCode">The corresponding error code.</param>
		public CSystemException(int errorCode) : base(CSystem.FormatMessage(errorCode))
		{
			// The message has already been built from this code in the base constructor call.
			this.errorCode = errorCode;
		}

		/// <summary>
		/// Creates a new CSystemException and uses the value returned from <see cref="CSystem.GetLastError"/>.
		/// </summary>
		public CSystemException() : base(CSystem.FormatLastError())
		{}

		/// <summary>
		/// The the system error code corresponding to this exception.
		/// </summary>
		/// <returns>Error Code.</returns>
		public int GetCode()
		{
			// Returns 0 for exceptions made with the parameterless constructor, even though their
			// message describes GetLastError's code.
			return errorCode;
		}
	}
	#endregion CSystemException Class

	#region CSystem Class

	/// <summary>
	/// Provides platform access to system operations.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public sealed class CSystem
	{
		/// <summary>
		/// LMEM_ZEROINIT and LPTR both have the value 0x0040 here, and LMEM_FIXED adds no bits.
		/// </summary>
		private const int LMEM_FIXED			= 0x0000;
		private const int LMEM_MOVEABLE			= 0x0002;
		private const int LMEM_ZEROINIT			= 0x0040;
		private const int LPTR					= 0x0040;

		private const string SYSDLL = "Kernel32.dll";

		[DllImport(SYSDLL)]
		private static extern IntPtr LocalAlloc(int uFlags, int uBytes);

		[DllImport(SYSDLL)]
		private static extern IntPtr LocalFree(IntPtr hMem);

		[DllImport(SYSDLL)]
		public static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);

		[DllImport(SYSDLL)]
		public static extern bool QueryPerformanceFrequency(ref long lpFrequency);

		[DllImport(SYSDLL)]
		public static extern int GetLastError();

		/// <summary>
		/// Internal binding whose result is returned through lpBuffer as a string; the public
		/// FormatMessage(int) wraps it.
		/// </summary>
		[DllImport(SYSDLL, CharSet=CharSet.Auto)]
		internal static extern int FormatMessage(int dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, ref string lpBuffer, int nSize, IntPtr Arguments);

		/// <summary>
		/// Only ALLOCATE_BUFFER, IGNORE_INSERTS and FROM_SYSTEM are used in this code.
		/// </summary>
		private const int FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x0100;
		private const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x0200;
		private const int FORMAT_MESSAGE_FROM_STRING = 0x0400;
		private const int FORMAT_MESSAGE_FROM_HMODULE = 0x0800;
		private const int FORMAT_MESSAGE_FROM_SYSTEM = 0x1000;
		private const int FORMAT_MESSAGE_ARGUMENT_ARRAY = 0x2000;
		private const int FORMAT_MESSAGE_MAX_WIDTH_MASK = 0x00FF;

		/// <summary>
		/// Allocate memory from native heap.
		/// </summary>
		/// <param name="size">Size of memory to allocate.</param>
		/// <returns>Pointer to allocated memory.</returns>
		public static IntPtr AllocHLocal(int size)
		{
			// 0x0040 | 0x0000 is 0x0040, requesting a fixed block with zeroed contents; LocalAlloc
			// gives IntPtr.Zero if it cannot allocate.
			return LocalAlloc(LMEM_ZEROINIT | LMEM_FIXED, size);
		}

		/// <summary>
		/// Free memory from native heap and sets the pointer to null.
		/// </summary>
		/// <param name="hMem">Pointer to native memory to free.</param>
		public static void FreeHLocal(ref IntPtr hMem)
		{
			// A zero pointer is left alone, so freeing twice through the same variable does
			// nothing the second time.
			if(hMem != IntPtr.Zero)
			{
				// LocalFree returns zero on success, which also clears the caller's variable; a
				// nonzero result means failure, and the exception carries the last error.
				hMem = LocalFree(hMem);
				if(hMem != IntPtr.Zero)
					throw new CSystemException(GetLastError());
			}
		}

		/// <summary>
		/// Returns the high-resolution time-stamp in msecs.
		/// </summary>
		/// <returns></returns>
		public static long MyGetTickCount()
		{
			// Example: frequency 10,000,000 and count 25,000,000,000 give 25,000,000,000 / 10,000
			// = 2,500,000 ms.
			long count = 0;
			long frequency = 0;
			// The && means the counter is only queried after the frequency call succeeds; if
			// either fails, DateTime ticks (100 ns each) divided by 10,000 give milliseconds.
			if(QueryPerformanceFrequency(ref frequency) && QueryPerformanceCounter(ref count))
				return count / (frequency / 1000);
			else
				return DateTime.Now.Ticks / 10000;
		}
	
		/// <summary>
		/// Returns the error message for the error code returned from GetLastError.
		/// </summary>
		/// <returns>A string explaining the error.</returns>
		public static string FormatLastError()
		{
			return FormatMessage(GetLastError());
		}

		/// <summary>
		/// Returns the error message for a specific system error code.
		/// </summary>
		/// <param name="messageId">A system error code.</param>
		/// <returns>A string explaining the error.</returns>
		public static string FormatMessage(int messageId)
		{
			// Looks the code up in the system message table and leaves any insert markers in the
			// text as they are.
			int flags = FORMAT_MESSAGE_ALLOCATE_BUFFER|FORMAT_MESSAGE_FROM_SYSTEM|FORMAT_MESSAGE_IGNORE_INSERTS;
			string buf = "";
			// The return value is ignored; if no text is found, buf keeps its starting empty
			// value.
			FormatMessage(flags, IntPtr.Zero, messageId, 0, ref buf, 0, IntPtr.Zero);
			// Appends the code in lowercase hex, so 122 gives the message followed by " (7a).".
			return string.Format("{0} ({1:x}).", buf, messageId);
		}

		/// <summary>
		/// Copies data from a native pointer to a byte array.
		/// </summary>
		/// <param name="ptr">Native Pointer.</param>
		/// <param name="size">Size of data to copy.</param>
		/// <returns>A new byte array containing the copied data.</returns>
		public static byte[] PtrToByteArray(IntPtr ptr, int size)
		{
			// A zero pointer yields null rather than an empty array; otherwise size bytes are
			// copied into a new array.
			if(ptr == IntPtr.Zero)
				return null;
			else
			{
				byte[] bytes = new byte[(uint) size];
				Marshal.Copy(ptr, bytes, 0, size);
				return bytes;
			}
		}

		/// <summary>
		/// Copies a byte array to native pointer.
		/// </summary>
		/// <param name="bytes">Source byte array.</param>
		/// <returns>A pointer to the native array.</returns>
		public static IntPtr ByteArrayToPtr(byte[] bytes)
		{
			// Copies the whole array, so the result is a block of bytes.Length bytes.
			return ByteArrayToPtr(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Copies a portion of a byte array to native pointer.
		/// </summary>
		/// <param name="bytes">Source byte array.</param>
		/// <param name="offset">Offset into array to begin copying.</param>
		/// <param name="length">Length of number of bytes to copy.</param>
		/// <returns>A pointer to the native array.</returns>
		public static IntPtr ByteArrayToPtr(byte[] bytes, int offset, int length)
		{
			// A null array gives IntPtr.Zero and allocates nothing.
			if(bytes == null)
				return IntPtr.Zero;
			else
			{
				// A range that is negative or runs past the end falls back to the whole array; for
				// a 10-byte array, offset 8 with length 4 fails because 8 > 6, so all 10 bytes are
				// copied.
				if(offset < 0 || length < 0 || offset > bytes.Length - length)
				{
					offset = 0;
					length = bytes.Length;
				}
				// The block is always bytes.Length long even for a partial copy; with offset 2 and
				// length 3 on a 10-byte array, the first 3 bytes hold the data and the other 7
				// stay zero. The caller releases it with FreeHLocal.
				IntPtr ptr = AllocHLocal(bytes.Length);
				Marshal.Copy(bytes, offset, ptr, length);
				return ptr;
			}
		}
		}
	#endregion CSystem Class

	#region CSystemTime Class

	/// <summary>
	/// Used to set the system time.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public sealed class CSystemTime
	{
		/// <summary>
		/// Sets the system's date and time to a specific <see cref="DateTime"/> value.
		/// </summary>
		/// <param name="local"><c>DateTime</c> value in local time.</param>
		public static void SetSystemTime(DateTime local)
		{
			// TimeOfDay takes only the time part and Today only the date part of the value, so the
			// two assignments together set both date and time.
			Microsoft.VisualBasic.DateAndTime.TimeOfDay = local;
			Microsoft.VisualBasic.DateAndTime.Today = local;
		}
		}
	#endregion CSystemTime Class
}
