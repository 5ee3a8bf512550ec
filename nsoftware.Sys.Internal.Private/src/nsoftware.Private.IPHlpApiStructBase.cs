using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

#if !LITE
namespace nsoftware.Sys.Internal.Private {
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class IPHlpApiStructBase : StructBase {
		// Structure constants.
		public const int MAX_ADAPTER_DESCRIPTION_LENGTH  = 128;
		public const int MAX_ADAPTER_NAME_LENGTH         = 256;
		public const int MAX_ADAPTER_ADDRESS_LENGTH      = 8;
		public const int DEFAULT_MINIMUM_ENTITIES        = 32;
		public const int MAX_HOSTNAME_LEN                = 128;
		public const int MAX_DOMAIN_NAME_LEN             = 128;
		public const int MAX_SCOPE_ID_LEN                = 256;
		public const int MAX_ADAPTER_NAME                = 128;

		public IPHlpApiStructBase() : base() {}
		public IPHlpApiStructBase(IntPtr ptr) : base(false,true,ptr) {}
	} // IPHlpApiStructBase

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class IP_ADDRESS_STRING : IPHlpApiStructBase {
		protected override int Size {get {return size;} }

		public IP_ADDRESS_STRING() : base() {}
		public IP_ADDRESS_STRING(IntPtr ptr) : base(ptr) {}

		/////////////////////////////////////
		// Structure fields.
		/////////////////////////////////////
		public static int posStr = 0;
		public static int size = posStr + 16;

		public String Str { get{return ReadCString(IP_ADDRESS_STRING.posStr, IP_ADDRESS_STRING.size);} }
	} // IP_ADDRESS_STRING

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class IP_ADDR_STRING : IPHlpApiStructBase {
		protected override int Size {get {return size;} }

		public IP_ADDR_STRING() : base() {}

		public IP_ADDR_STRING(IntPtr ptr) : base(ptr) {}

		/////////////////////////////////////
		// Structure fields.
		/////////////////////////////////////
		public static int posNext = 0;
		public static int posIpAddress = posNext + 4;
		public static int posIpMask = posIpAddress + IP_ADDRESS_STRING.size;
		public static int posContext = posIpMask + IP_ADDRESS_STRING.size;

		public static int size = posContext + 4;

		public IntPtr Next { get{return ReadIntPtr(IP_ADDR_STRING.posNext);} }
		public IP_ADDRESS_STRING IpAddress { get{return new IP_ADDRESS_STRING(ReadStruct(IP_ADDR_STRING.posIpAddress, IP_ADDRESS_STRING.size));} }
		public IP_ADDRESS_STRING IpMask { get{return new IP_ADDRESS_STRING(ReadStruct(IP_ADDR_STRING.posIpMask, IP_ADDRESS_STRING.size));} }
		public Int32 Context { get{return ReadInt32(IP_ADDR_STRING.posContext);} }
	} // IP_ADDR_STRING

    public class IP_PER_ADAPTER_INFO : IPHlpApiStructBase {
		///////////////////////////////////////
		// Structure fields as properties.
		///////////////////////////////////////
        public static int posAutoconfigEnabled = 0;
        public static int posAutoconfigActive = posAutoconfigEnabled + 4;
        public static int posCurrentDnsServer = posAutoconfigActive + 4;
        public static int posDnsServerList = posCurrentDnsServer + 4;

		public static int size = posDnsServerList + IP_ADDR_STRING.size;

		protected override int Size {get {return size;} }

		public bool AutoconfigEnabled {get {return ReadInt32(posAutoconfigEnabled) != 0;} }

		public bool AutoconfigActive {get {return ReadInt32(posAutoconfigActive) != 0;} }

		public IP_ADDR_STRING CurrentDnsServer {
			get{
				return new IP_ADDR_STRING(ReadIntPtr(posCurrentDnsServer));
			}
		}

		public IntPtr DnsServerList {
			get{
				return ReadStruct(posDnsServerList, IP_ADDR_STRING.size);
			}
		}

	} // IP_PER_ADAPTER_INFO

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class IP_ADAPTER_INFO : IPHlpApiStructBase {
		///////////////////////////////////////
		// Structure fields.
		///////////////////////////////////////
		public static int posNext = 0;
		public static int posComboIndex = posNext + 4;
		public static int posAdapterName = posComboIndex + 4;
		public static int posDescription = posAdapterName + MAX_ADAPTER_NAME_LENGTH + 4;
		public static int posAddressLength = posDescription + MAX_ADAPTER_DESCRIPTION_LENGTH + 4;
		public static int posAddress = posAddressLength + 4;
		public static int posIndex = posAddress + MAX_ADAPTER_ADDRESS_LENGTH;
		public static int posAdapterType = posIndex + 4;
		public static int posDhcpEnabled = posAdapterType + 4;
		public static int posCurrentIpAddress = posDhcpEnabled + 4;
		public static int posIpAddressList = posCurrentIpAddress + 4;
		public static int posGatewayList = posIpAddressList + IP_ADDR_STRING.size;
		public static int posDhcpServer = posGatewayList + IP_ADDR_STRING.size;
		public static int posHaveWins = posDhcpServer + IP_ADDR_STRING.size;
		public static int posPrimaryWinsServer = posHaveWins + 4;
		public static int posSecondaryWinsServer = posPrimaryWinsServer + IP_ADDR_STRING.size;
		public static int posLeaseObtained = posSecondaryWinsServer + IP_ADDR_STRING.size;
		public static int posLeaseExpires = posLeaseObtained + 4;


		// Size: calculated from posLeaseExpires.
		public static int size = posLeaseExpires + 4;
		///////////////////////////////////////
		// Constructors.
		///////////////////////////////////////
		public IP_ADAPTER_INFO() : base() {}
		public IP_ADAPTER_INFO(IntPtr ptr) : base(ptr) {}

		protected override int Size {get {return size;} }

		///////////////////////////////////////
		// Helpers.
		///////////////////////////////////////
		private static DateTime START_DATE =
			new DateTime(1970,1,1,0,0,0,0);

		///////////////////////////////////////
		// Structure fields as properties.
		///////////////////////////////////////
		public IP_ADAPTER_INFO Next {
			get{return new IP_ADAPTER_INFO(ReadIntPtr(posNext));}
		}
		public Int32 ComboIndex {
			get{return ReadInt32(posComboIndex);}
		}
		public String AdapterName {
			get{return ReadCString(posAdapterName, MAX_ADAPTER_NAME_LENGTH + 4);}
		}
		public String Description {
			get{return ReadCString(posDescription, MAX_ADAPTER_DESCRIPTION_LENGTH + 4);}
		}
		public Int32 AddressLength {
			get{return Math.Min(MAX_ADAPTER_ADDRESS_LENGTH, ReadInt32(posAddressLength));}
		}
		public Byte[] Address {
			get{return ReadBString(posAddress, this.AddressLength);}
		}
		public Int32 Index {
			get{return ReadInt32(posIndex);}
		}
		public Int32 AdapterType {
			get{return ReadInt32(posAdapterType);}
		}
		public bool DhcpEnabled {get {return ReadInt32(posDhcpEnabled) != 0;} }

		public IP_ADDR_STRING CurrentIpAddress {
			get{
				return new IP_ADDR_STRING(ReadIntPtr(posCurrentIpAddress));
			}
		}

		public IP_ADDR_STRING IpAddressList {
			get{
				return new IP_ADDR_STRING(ReadStruct(posIpAddressList, IP_ADDR_STRING.size));
			}
		}

		public IntPtr GatewayList {
			get{
				return ReadStruct(posGatewayList, IP_ADDR_STRING.size);
			}
		}

		public IntPtr DhcpServer {
			get{
				return ReadStruct(posDhcpServer, IP_ADDR_STRING.size);
			}
		}

		public bool HaveWins {get {return ReadInt32(posHaveWins) != 0;} }

		public IP_ADDR_STRING PrimaryWinsServer {
			get {
				return new IP_ADDR_STRING(ReadStruct(posPrimaryWinsServer, IP_ADDR_STRING.size));
			}
		}

		public IP_ADDR_STRING SecondaryWinsServer {
			get {
				return new IP_ADDR_STRING(ReadStruct(posSecondaryWinsServer, IP_ADDR_STRING.size));
			}
		}

		public DateTime LeaseObtained {
			get {
				return START_DATE.AddMilliseconds(ReadInt32(posLeaseObtained)*1000L).ToLocalTime();
			}
		}

		public DateTime LeaseExpires {
			get {
				return START_DATE.AddMilliseconds(ReadInt32(posLeaseExpires)*1000L).ToLocalTime();
			}
		}
	} // IP_ADAPTER_INFO

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class FIXED_INFO : IPHlpApiStructBase {
		///////////////////////////////////////
		// Structure fields.
		///////////////////////////////////////
		public static int posHostName = 0;
		public static int posDomainName = posHostName + MAX_HOSTNAME_LEN + 4;
		public static int posCurrentDnsServer = posDomainName + MAX_DOMAIN_NAME_LEN + 4;
		public static int posDnsServerList = posCurrentDnsServer + 4;
		public static int posNodeType = posDnsServerList + IP_ADDR_STRING.size;
		public static int posScopeId = posNodeType + 4;
		public static int posEnableRouting = posScopeId + MAX_SCOPE_ID_LEN + 4;
		public static int posEnableProxy = posEnableRouting + 4;
		public static int posEnableDns = posEnableProxy + 4;


		// Size: calculated from posEnableDns.
		public static int size = posEnableDns + 4;
		///////////////////////////////////////
		// Constructors.
		///////////////////////////////////////
		public FIXED_INFO() : base() {}

		protected override int Size {get {return size;} }

		///////////////////////////////////////
		// Structure fields as properties.
		///////////////////////////////////////

		public String HostName {
			get{return ReadCString(posHostName, MAX_HOSTNAME_LEN + 4);}
		}
		public String DomainName {
			get{return ReadCString(posDomainName, MAX_DOMAIN_NAME_LEN + 4);}
		}

		public IP_ADDR_STRING CurrentDnsServer {
			get{
				return new IP_ADDR_STRING(ReadIntPtr(posCurrentDnsServer));
			}
		}

		public IntPtr DnsServerList {
			get{
				return ReadStruct(posDnsServerList, IP_ADDR_STRING.size);
			}
		}

		public Int32 NodeType {
			get{return ReadInt32(posNodeType);}
		}

		public String ScopeId {
			get{return ReadCString(posScopeId, MAX_SCOPE_ID_LEN + 4);}
		}

		public bool EnableRouting {get {return ReadInt32(posEnableRouting) != 0;} }

		public bool EnableProxy {get {return ReadInt32(posEnableProxy) != 0;} }

		public bool EnableDns {get {return ReadInt32(posEnableDns) != 0;} }
	} // FIXED_INFO

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class IP_ADAPTER_INDEX_MAP : IPHlpApiStructBase {
		protected override int Size {get {return size;} }

		public IP_ADAPTER_INDEX_MAP() : base() {}
		public IP_ADAPTER_INDEX_MAP(IntPtr ptr) : base(ptr) {}

		// Structure fields.
		public static int posIndex = 0;
		public static int posName = posIndex + 4;

		public static int size = posName + IPHlpApiStructBase.MAX_ADAPTER_NAME;

		public Int32 Index { get{return ReadInt32(posIndex);} }
		public String Name { get{return ReadCString(posName, IPHlpApiStructBase.MAX_ADAPTER_NAME);} }
	} // IP_ADAPTER_INDEX_MAP

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public class IP_INTERFACE_INFO : IPHlpApiStructBase {
		public static int posNumAdapters = 0;
		public static int posAdapter = posNumAdapters + 4;
		public static int size = posAdapter + IP_ADAPTER_INDEX_MAP.size;

		public IP_INTERFACE_INFO() : base() {}

		protected override int Size {get {return size;} }
		public Int32 NumAdapters { get{return ReadInt32(posNumAdapters);} }
		public AdapterIndexer Adapter { get{return new AdapterIndexer(this);} }

		public class AdapterIndexer {
			private IP_INTERFACE_INFO ipInterfaceInfo;
			public AdapterIndexer(IP_INTERFACE_INFO ipInterfaceInfo) { this.ipInterfaceInfo = ipInterfaceInfo; }

			public IP_ADAPTER_INDEX_MAP this[int index] {
				get{
					if (index > ipInterfaceInfo.NumAdapters) throw new Exception("IP_ADAPTER_INDEX_MAP index out of range.");
					IntPtr ptr = ipInterfaceInfo.ptr;
					ptr = ptr + posAdapter+index*IP_ADAPTER_INDEX_MAP.size;
					return new IP_ADAPTER_INDEX_MAP(ptr);
				}
			}
		}
	} // IP_INTERFACE_INFO

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class CIPHlpAPI {
		#region DLL exports (Runtime)
		[DllImport("IPHlpAPI.dll", CharSet=CharSet.Auto)]
		public static extern Int32 GetNetworkParams(IntPtr info, ref Int32 size);

		[DllImport("IPHlpAPI.dll", CharSet=CharSet.Auto)]
		public static extern int GetAdaptersInfo(IntPtr pAdapterInfo, ref Int32 pOutBufLen);

		[DllImport("IPHlpAPI.dll", CharSet=CharSet.Auto)]
        public static extern int GetAdapterIndex([In][Out] String AdapterName, ref Int32 IfIndex);

        [DllImport("IPHlpAPI.dll", CharSet=CharSet.Auto)]
		public static extern Int32 IpReleaseAddress(IntPtr AdapterInfo);

        [DllImport("IPHlpAPI.dll", CharSet=CharSet.Auto)]
		public static extern Int32 GetPerAdapterInfo(Int32 IfIndex, IntPtr pPerAdapterInfo, ref Int32 pOutBufLen);

        [DllImport("IPHlpAPI.dll", CharSet=CharSet.Auto)]
		public static extern Int32 IpRenewAddress(IntPtr AdapterInfo);

		[DllImport("IPHlpAPI.dll", CharSet=CharSet.Auto)]
		public static extern Int32 SendARP(Int32 DestIP, Int32 SrcIP, ref Int64 pMacAddr, ref Int32 PhyAddrLen);

		[DllImport("IPHlpAPI.dll", CharSet=CharSet.Auto)]
		public static extern Int32 GetInterfaceInfo(IntPtr pIfTable, ref Int32 dwOutBufLen);

		[DllImport("IPHlpAPI.dll", CharSet=CharSet.Auto)]
		public static extern Int32 GetNumberOfInterfaces(ref Int32 pdwNumIf);
		#endregion

		/////////////////////////////////////////////////////////
		// Interfaces
		/////////////////////////////////////////////////////////

		public static void DHCPRelease(Int32 deviceIndex) { DHCPReleaseRenew(deviceIndex,true); }
		public static void DHCPRenew(Int32 deviceIndex) { DHCPReleaseRenew(deviceIndex,false); }
		public static void DHCPReleaseRenew(Int32 deviceIndex, bool release) {
			IP_INTERFACE_INFO info = new IP_INTERFACE_INFO();
			Int32 size = IP_INTERFACE_INFO.size;
			Int32 ret = 0;

			if ((ret = GetInterfaceInfo(info, ref size)) != 0) {
				if (ret != CSystemException.ERROR_INSUFFICIENT_BUFFER) throw new CSystemException(ret);
				info.ReAlloc(size);
				if ((ret = GetInterfaceInfo(info, ref size)) != 0) throw new CSystemException(ret);
			}

			IP_ADAPTER_INDEX_MAP m;
			for (Int32 i=0;i<info.NumAdapters;i++) {
				m = info.Adapter[i];
				if (m.Index == deviceIndex) {
					if (release)
						ret = IpReleaseAddress(m);
					else
						ret = IpRenewAddress(m);
					m.ptr = IntPtr.Zero;
					if (ret != 0) throw new CSystemException(ret);
					break;
				}
				m.ptr = IntPtr.Zero;
			}
		}
		public static String GetMacAddress(String ipAddress) {
            System.Net.IPHostEntry host= System.Net.Dns.Resolve(ipAddress);
			if (host.AddressList.Length == 0) throw new Exception("Cannot resolve remote host.");
			Int32 destip = (Int32) host.AddressList[0].Address;

            host = System.Net.Dns.Resolve(System.Net.Dns.GetHostName());
			if (host.AddressList.Length == 0) throw new Exception("Cannot resolve local host.");
			Int32 selfip = (Int32) host.AddressList[0].Address;

			Int64 macAddr = 0;
			Int32 macAddrLength = 6;

			Int32 ret = SendARP(destip, selfip, ref macAddr, ref macAddrLength);
			if (ret!=0) throw new CSystemException(ret);

			Byte[] mac = new Byte[macAddrLength];
			for(Int32 x=0; x<macAddrLength; x++)
				mac[x] = (Byte) (macAddr >> x * 8 & 0xFF);
			StringBuilder sb = new StringBuilder();
			for(Int32 x=0; x<macAddrLength; x++)
				sb.Append(string.Format("{0}{1}{2:X}",(x>0)?"-":"", (mac[x]<=15)?"0":"",mac[x]));
			return sb.ToString();
		}

		public static NetworkParameters GetNetworkParams() {
			FIXED_INFO info = new FIXED_INFO();
			Int32 size = FIXED_INFO.size;
			Int32 ret = 0;
			if ((ret = GetNetworkParams(info, ref size)) != 0) {
				if (ret != CSystemException.ERROR_BUFFER_OVERFLOW)
					throw new CSystemException(ret);
				info.ReAlloc(size);
				if ((ret = GetNetworkParams(info, ref size)) != 0)
					throw new CSystemException(ret);
			}

			NetworkParameters parameters = new NetworkParameters();
			parameters.hostName = info.HostName;
			parameters.domainName = info.DomainName;
			parameters.nodeType = info.NodeType;
			parameters.dnsServer = BuildIPAddressList(info.DnsServerList);
			parameters.scopeId = info.ScopeId;
			parameters.routingEnabled = info.EnableRouting;
			parameters.proxyEnabled = info.EnableProxy;
			parameters.dnsEnabled = info.EnableDns;

			return parameters;
		}

		public static IPInterface[] GetAdapterInfo() {
			IP_ADAPTER_INFO info = new IP_ADAPTER_INFO();
			Int32 size = IP_ADAPTER_INFO.size;
			Int32 ret = 0;
			if ((ret = GetAdaptersInfo(info, ref size)) != 0) {
				if (ret != CSystemException.ERROR_BUFFER_OVERFLOW) return new IPInterface[0];
				info.ReAlloc(size);
				if ((ret = GetAdaptersInfo(info, ref size)) != 0) return new IPInterface[0];
			}

			Int32 i = 0;
			IPInterface[] interfaces = new IPInterface[size / IP_ADAPTER_INFO.size];
			IP_ADAPTER_INFO adapter = info;
			while (adapter.ptr != IntPtr.Zero && i < interfaces.Length) {
				IPInterface ipInterface = new IPInterface();

				ipInterface.adapterName = adapter.AdapterName;
				ipInterface.comboIndex = adapter.ComboIndex;
				ipInterface.adapterType = adapter.AdapterType;
				ipInterface.description = adapter.Description;
				ipInterface.physicalAddress =  BuildMACAddress(adapter.Address, adapter.AddressLength);
				ipInterface.index = adapter.Index;
				ipInterface.dhcpEnabled = adapter.DhcpEnabled;

				// Get the Ip and subnet masks out.
				IP_ADDR_STRING addrStr = adapter.IpAddressList;
				ipInterface.ipAddress = GetIpAddress(addrStr.IpAddress);
				ipInterface.subnetMask = GetIpAddress(addrStr.IpMask);
				ipInterface.otherIPAddresses = BuildIPAddressList(addrStr, false);
                addrStr.ptr = IntPtr.Zero;

                ipInterface.gateways = BuildIPAddressList(adapter.GatewayList);
				ipInterface.dhcpServers = BuildIPAddressList(adapter.DhcpServer);

                try {
                    IP_PER_ADAPTER_INFO pai = new IP_PER_ADAPTER_INFO();
                    size = pai.dwSize;
                    Int32 err;
                    if ((err = GetPerAdapterInfo(ipInterface.index, pai, ref size)) != 0 && err == CSystemException.ERROR_BUFFER_OVERFLOW) {
                        pai.ReAlloc(size);
                        err = GetPerAdapterInfo(ipInterface.index, pai, ref size);
                    }
                    if (err == 0) {
                        ipInterface.dnsServer = BuildIPAddressList(pai.DnsServerList);
                    }
                } catch (Exception) {
                    NetworkParameters netParms = GetNetworkParams();
                    ipInterface.dnsServer = netParms.dnsServer + " " + netParms.otherDNSServers;
                }

				ipInterface.usesWINS = adapter.HaveWins;
				if (adapter.HaveWins) {
					ipInterface.primaryWINSServer = GetIpAddress(adapter.PrimaryWinsServer);
					ipInterface.secondaryWINSServer = GetIpAddress(adapter.SecondaryWinsServer);
				}
				ipInterface.leaseObtained = adapter.LeaseObtained;
				ipInterface.leaseExpires = adapter.LeaseExpires;

				interfaces[i++] = ipInterface;
				IP_ADAPTER_INFO previous = adapter;
				adapter = adapter.Next;
				previous.ptr = IntPtr.Zero;
			}
			info.ptr = IntPtr.Zero;
			return interfaces;
		}

        static String BuildMACAddress(Byte[] mac, Int32 length) {
            StringBuilder macAddr = new StringBuilder();
			for(Int32 x=0; x<length; x++)
				macAddr.Append(string.Format("{0}{1}{2:X}",(x>0)?"-":"", (mac[x]<=15)?"0":"",mac[x]));
			return macAddr.ToString();
        }

		static String GetIpAddress(IP_ADDR_STRING pAddrStr) {
            String ipAddr = GetIpAddress(pAddrStr.IpAddress);

			pAddrStr.ptr = IntPtr.Zero;

			return ipAddr;
		}

		static String GetIpAddress(IP_ADDRESS_STRING pAddress) {
			String address = pAddress.Str;
			pAddress.ptr = IntPtr.Zero;

			return address;
		}

		static String BuildIPAddressList(IntPtr pAddrStr) { return BuildIPAddressList(pAddrStr, true); }
		static String BuildIPAddressList(IntPtr pAddrStr, Boolean getFirst) {
			if (pAddrStr == IntPtr.Zero) return "";

			IP_ADDR_STRING addrStr = new IP_ADDR_STRING(pAddrStr);
			StringBuilder list = new StringBuilder();
			if (getFirst) list.Append(GetIpAddress(addrStr.IpAddress));
			while (addrStr.Next!=IntPtr.Zero &&
                addrStr.Next != addrStr.ptr) {
				addrStr.ptr = addrStr.Next;
                    list.Append(" " + GetIpAddress(addrStr.IpAddress));
			}
			addrStr.ptr = IntPtr.Zero;

			return list.ToString();
		}
	} // CIPHlpAPI

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class NetworkParameters {
		/////////////////////////////////////////////////////////
		// Properties
		/////////////////////////////////////////////////////////
		public String hostName = "";
		public String domainName = "";
		public String dnsServer = "";
		public String otherDNSServers = "";
		public Int32 nodeType = 0;
		public String scopeId = "";
		public Boolean routingEnabled = false;
		public Boolean proxyEnabled = false;
		public Boolean dnsEnabled = false;
	} // NetworkParameters

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class IPInterface {
		/////////////////////////////////////////////////////////
		// Properties
		/////////////////////////////////////////////////////////
		public Int32 comboIndex = 0;
		public String adapterName = "";
		public String description = "";
		public String physicalAddress = "";
		public Int32 index = 0;
		public Int32 adapterType = 0;
		public Boolean dhcpEnabled = false;
		public String ipAddress = "";
		public String subnetMask = "";
		public String otherIPAddresses = "";
		public String gateways = "";
		public String dhcpServers = "";
		public String dnsServer = "";
		public Boolean usesWINS = false;
		public String primaryWINSServer = "";
		public String secondaryWINSServer = "";

		static DateTime DEFAULT_DATE = new DateTime(1900,1,1);
		public DateTime leaseObtained = DEFAULT_DATE;
		public DateTime leaseExpires = DEFAULT_DATE;
	} // IPInterface

} // nsoftware.Sys.Internal.Private
#endif
