using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace nsoftware.Sys.Internal.Private
{
	/// <summary>
	/// Buffer lengths in characters or bytes, used when sizing fixed fields.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public enum IPHLPAPIFieldSizes
	{
		MAX_ADAPTER_DESCRIPTION_LENGTH = 128,
		MAX_ADAPTER_NAME_LENGTH = 256,
		MAX_ADAPTER_ADDRESS_LENGTH = 8,
		DEFAULT_MINIMUM_ENTITIES = 32,
		MAX_HOSTNAME_LEN = 128,
		MAX_DOMAIN_NAME_LEN = 128,
		MAX_SCOPE_ID_LEN = 256,
		MAX_ADAPTER_NAME = 128,
	}

	#region AdapterTypes Enum

	/// <summary>
	/// Defines what kind of network adapter this is.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public enum AdapterTypes
	{
		/// <summary>
		/// A unknown type of adapter.
		/// </summary>
		MIB_IF_TYPE_OTHER = 1,
		/// <summary>
		/// An Ethernet networked adapter.
		/// </summary>
		MIB_IF_TYPE_ETHERNET = 6,
		/// <summary>
		/// A Token Ring network adapter.
		/// </summary>
		MIB_IF_TYPE_TOKENRING = 9,
		/// <summary>
		/// An FDDI interface network adapter.
		/// </summary>
		MIB_IF_TYPE_FDDI = 15,
		/// <summary>
		/// A PPP interface network adapter.
		/// </summary>
		MIB_IF_TYPE_PPP = 23,
		/// <summary>
		/// A loop-back (or virtual) adapter.
		/// </summary>
		MIB_IF_TYPE_LOOPBACK = 24,
		/// <summary>
		/// A serial port interface network adapter.
		/// </summary>
		MIB_IF_TYPE_SLIP = 28,
	}
	#endregion AdapterTypes Enum

	#region EncryptionTypes Enum
	/// <summary>
	/// Implicit values run from 0 to 3 in declaration order, so reordering the members changes the
	/// numbers.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public enum EncryptionTypes 
	{
		ET_None,
		ET_Require,
		ET_RequireMax,
		ET_Optional
	}

	#endregion EncryptionTypes Enum

	#region EntryFramingProtocols Enum
	/// <summary>
	/// Single-bit values that can be OR-ed together.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public enum EntryFramingProtocols 
	{
		RASFP_Ppp=0x00000001,
		RASFP_Slip=0x00000002, 
		RASFP_Ras=0x00000004
	}
	#endregion

	#region EntryOptions Enum
	/// <summary>
	/// Each option is one bit of dwfOptions and may be combined with others.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public enum EntryOptions 
	{
		RASEO_UseCountryAndAreaCodes = 0x00000001,
		RASEO_SpecificIpAddr = 0x00000002,
		RASEO_SpecificNameServers = 0x00000004,
		RASEO_IpHeaderCompression = 0x00000008,
		RASEO_RemoteDefaultGateway = 0x00000010,
		RASEO_DisableLcpExtensions = 0x00000020,
		RASEO_TerminalBeforeDial = 0x00000040,
		RASEO_TerminalAfterDial = 0x00000080,
		RASEO_ModemLights = 0x00000100,
		RASEO_SwCompression = 0x00000200,
		RASEO_RequireEncryptedPw = 0x00000400,
		RASEO_RequireMsEncryptedPw = 0x00000800,
		RASEO_RequireDataEncryption = 0x00001000,
		RASEO_NetworkLogon = 0x00002000,
		RASEO_UseLogonCredentials = 0x00004000,
		RASEO_PromoteAlternates = 0x00008000,
		RASEO_SecureLocalFiles = 0x00010000
	}
	#endregion

	#region EntryProtocols Enum
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public enum EntryProtocols 
	{
		RASNP_NetBEUI=0x00000001, 
		RASNP_Ipx=0x00000002, 
		RASNP_Ip=0x00000004
	}
	#endregion

	#region EntryTypes Enum
	/// <summary>
	/// Numbering starts at 1, so Vpn = 2, Direct = 3 and Internet = 4.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public enum EntryTypes 
	{
		RASET_Phone=1, 
		RASET_Vpn, 
		RASET_Direct,
		RASET_Internet
	}
	#endregion

	#region GUID Structure
	
	/// <summary>
	/// 16 bytes in total: 4 + 2 + 2 + 8, matching the GUID slot size used by RASCONN.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[StructLayout(LayoutKind.Sequential)]
	public struct GUID 
	{
		public int Data1; 
		public short Data2; 
		public short Data3; 
		public GUIDData Data8; 
	}
	
	#endregion // GUID Structure

	#region GUIDData Structure
	
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[StructLayout(LayoutKind.Sequential)]
	public struct GUIDData 
	{
		public byte head;
		public byte byte1;
		public byte byte2;
		public byte byte3;
		public byte byte4; 
		public byte byte5;
		public byte byte6;
		public byte byte7; 
	}
	
	#endregion

	#region LUID Structure

	/// <summary>
	/// Specifies a locally unique identifier (LUID). An LUID is guaranteed to be unique only on the system on which it was generated. The uniqueness of an LUID is guaranteed only until the system is restarted.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public struct LUID 
	{
		/// <summary>
		/// Specifies the low order 32 bits of the LUID.
		/// </summary>
		private int LowPart; 
		/// <summary>
		/// Specifies the high order 32 bits of the LUID.
		/// </summary>
		private int HighPart; 
	}
	
	#endregion LUID Structure

	#region MY_RASDIALDLG Structure

	/// <summary>
	/// Passed by ref to RasDialDlg. dwSize should hold the struct's marshaled size before the call.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[StructLayout(LayoutKind.Sequential)]
	public struct MY_RASDIALDLG 
	{
		public int dwSize; 
		public int hwndOwnder; 
		public int dwFlags; 
		public int xDlg;
		public int yDlg; 
		public int dwSubEntry; 
		public int dwError; 
		public IntPtr reserved1;
		public IntPtr reserved2; 
	}
	
	#endregion MY_RASDIALDLG Structure

	#region NodeTypes Enum

	/// <summary>
	/// Used to specify the NetBIOS node type.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public enum NodeTypes
	{
		/// <summary>
		/// NetBIOS broadcast
		/// </summary>
		BROADCAST_NODETYPE = 1,
		/// <summary>
		/// NetBIOS peer to peer
		/// </summary>
		PEER_TO_PEER_NODETYPE = 2,
		/// <summary>
		/// NetBIOS broadcast firest then peer to peer
		/// </summary>
		MIXED_NODETYPE = 4,
		/// <summary>
		/// NetBIOS peer to peer then broadcast
		/// </summary>
		HYBRID_NODETYPE = 8
	}
	#endregion NodeTypes Enum

	#region RASCONNSTATE Enum
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public enum RASCONNSTATE
	{
		RASCS_OpenPort = 0,
		RASCS_PortOpened,
		RASCS_ConnectDevice,
		RASCS_DeviceConnected,
		RASCS_AllDevicesConnected,
		RASCS_Authenticate,
		RASCS_AuthNotify,
		RASCS_AuthRetry,
		RASCS_AuthCallback,
		RASCS_AuthChangePassword,
		RASCS_AuthProject,
		RASCS_AuthLinkSpeed,
		RASCS_AuthAck,
		RASCS_ReAuthenticate,
		RASCS_Authenticated,
		RASCS_PrepareForCallback,
		RASCS_WaitForModemReset,
		RASCS_WaitForCallback,
		RASCS_Projected,
		RASCS_StartAuthentication,
		RASCS_CallbackComplete,
		RASCS_LogonNetwork,
		RASCS_SubEntryConnected,
		RASCS_SubEntryDisconnected,
		/// <summary>
		/// Aliases the paused base value, and the members after it count up from there:
		/// RetryAuthentication = 0x1001, CallbackSetByCaller = 0x1002 and PasswordExpired = 0x1003.
		/// </summary>
		RASCS_Interactive = RASCS_PAUSED,
		RASCS_RetryAuthentication,
		RASCS_CallbackSetByCaller,
		RASCS_PasswordExpired,
		/// <summary>
		/// Aliases the done base value, so Disconnected = 0x2001. Reordering these members would
		/// change the numbers the native side reports.
		/// </summary>
		RASCS_Connected = RASCS_DONE,
		RASCS_Disconnected,
		RASCS_PAUSED = 0x1000,
		RASCS_DONE = 0x2000
	}
	#endregion RASCONNSTATE Enum

	#region RASCREDMASK Enum
	/// <summary>
	/// Bits for RASCREDENTIALS.dwMask, combined with OR.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public enum RASCREDMASK
	{
		RASCM_UserName = 0x00000001,
		RASCM_Password = 0x00000002,
		RASCM_Domain = 0x00000004
	}
	#endregion RASCREDMASK Enum

	#region RASNOTIFICATION Enum
	/// <summary>
	/// Bits for RasConnectionNotification's dwFlags, combined with OR.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public enum RASNOTIFICATION
	{
		RASCN_Connection = 0x00000001,
		RASCN_Disconnection = 0x00000002,
		RASCN_BandwidthAdded = 0x00000004,
		RASCN_BandwidthRemoved = 0x00000008
	}
	#endregion RASNOTIFICATION Enum

	#region RasStats Structure

	/// <summary>
	/// Passed by ref to RasGetConnectionStatistics. dwSize should hold the struct's marshaled size
	/// before the call.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[StructLayout(LayoutKind.Sequential)]
	public struct RasStats
	{
		public int dwSize;
		public int dwBytesXmited;
		public int dwBytesRcved;
		public int dwFramesXmited;
		public int dwFramesRcved;
		public int dwCrcErr;
		public int dwTimeoutErr;
		public int dwAlignmentErr;
		public int dwHardwareOverrunErr;
		public int dwFramingErr;
		public int dwBufferOverrunErr;
		public int dwCompressionRatioIn;
		public int dwCompressionRatioOut;
		public int dwBps;
		public int dwConnectDuration;
	}

	#endregion RasStats Structure
}
