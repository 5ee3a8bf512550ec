/*
 * Checks the system helper classes against this machine and against simple arithmetic on native
 * memory. The network tests compare CIPHlpAPI results with what .NET's NetworkInterface and Dns
 * and the file /etc/resolv.conf report, so they expect a Unix-like host with a loopback adapter.
 * The DHCP and MAC tests act on the live adapters. The Record subclass opens up StructBase's
 * protected readers and writers so that size rounding, field clamping and disposal can be checked.
 * The remaining tests cover the RAS records, byte copies to native blocks, error messages and the
 * clock.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using nsoftware.Sys.Internal.Private;
using Xunit;

namespace Tests
{
    public class SysInternalTests
    {
        // A record of 10 bytes with its size field at 0, rounded to 12 as a word-bounded record.
        class Record : StructBase
        {
            public Record() : this(true) { }
            public Record(bool ansi) : base(true, ansi) { }
            /// <summary>
            /// CHAR_WIDTH is static, so setting it changes every record made afterwards; the struct
            /// test restores it in a finally block.
            /// </summary>
            public static int CharWidth { get { return CHAR_WIDTH; } set { CHAR_WIDTH = value; } }
            protected override int Size { get { return 10; } }
            protected override int posStructSize { get { return 0; } }
            public void PutString(int offset, string value, int length) { WriteCString(offset, value, length); }
            public string GetString(int offset, int length) { return ReadCString(offset, length); }
            public void PutBytes(int offset, byte[] value, int length) { WriteBString(offset, value, length); }
            public byte[] GetBytes(int offset, int length) { return ReadBString(offset, length); }
            public IntPtr GetStruct(int offset, int length) { return ReadStruct(offset, length); }
            public int GetInt(int offset) { return ReadInt32(offset); }
        }

        static NetworkInterface Machine(string name)
        {
            // Single throws unless exactly one interface has that name, so adapter names from
            // GetAdapterInfo must match .NET's interface names one for one.
            return NetworkInterface.GetAllNetworkInterfaces().Single(n => n.Name == name);
        }

        [Fact]
        public void NetworkParamsAreThisMachines()
        {
            NetworkParameters p = CIPHlpAPI.GetNetworkParams();
            // Only nameserver lines whose address contains a dot are counted, which leaves out
            // IPv6 servers. The rest, in file order and joined by single spaces, are what
            // dnsServer must equal.
            string[] dns = File.ReadAllLines("/etc/resolv.conf").Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                .Where(w => w.Length > 1 && w[0] == "nameserver" && w[1].Contains('.')).Select(w => w[1]).ToArray();
            // hostName is compared with the host name only up to its first dot.
            Assert.Equal(Dns.GetHostName().Split('.')[0], p.hostName);
            Assert.Equal(string.Join(" ", dns), p.dnsServer);
            Assert.Equal(dns.Length > 0, p.dnsEnabled);
            Assert.Equal((int)NodeTypes.BROADCAST_NODETYPE, p.nodeType);
        }

        [Fact]
        public void AdapterInfoIsThisMachines()
        {
            IPInterface[] adapters = CIPHlpAPI.GetAdapterInfo();
            // Exactly one adapter must have the loopback type. Only its address and mask are
            // checked, and the loop below skips it.
            IPInterface lo = adapters.Single(a => a.adapterType == (int)AdapterTypes.MIB_IF_TYPE_LOOPBACK);
            Assert.Equal("127.0.0.1", lo.ipAddress);
            Assert.Equal("255.0.0.0", lo.subnetMask);
            Assert.Equal(NetworkInterface.GetAllNetworkInterfaces().Length, adapters.Length);
            foreach (IPInterface a in adapters.Where(a => a != lo))
            {
                NetworkInterface n = Machine(a.adapterName);
                // BitConverter.ToString writes the address bytes as upper-case hex pairs joined by
                // hyphens, e.g. 00-1A-2B-3C-4D-5E, and physicalAddress must have the same form.
                Assert.Equal(BitConverter.ToString(n.GetPhysicalAddress().GetAddressBytes()), a.physicalAddress);
                // Gateways are expected joined by single spaces, in the order .NET lists them.
                Assert.Equal(string.Join(" ", n.GetIPProperties().GatewayAddresses.Select(g => g.Address)), a.gateways);
                Assert.Equal(n.GetIPProperties().GetIPv4Properties().Index, a.index);
            }
        }

        [Fact]
        public void DhcpReleaseAndRenewReachTheAdapter()
        {
            // This test has no assertion; it passes as long as neither call on the first adapter
            // throws.
            int index = CIPHlpAPI.GetAdapterInfo()[0].index;
            CIPHlpAPI.DHCPRelease(index);
            CIPHlpAPI.DHCPRenew(index);
        }

        [Fact]
        public void MacAddressOfOwnAddressIsItsAdapters()
        {
            foreach (IPInterface a in CIPHlpAPI.GetAdapterInfo().Where(a => a.ipAddress != "0.0.0.0"))
            {
                Assert.Equal(a.physicalAddress, CIPHlpAPI.GetMacAddress(a.ipAddress));
            }
            CSystemException e = Assert.Throws<CSystemException>(() => CIPHlpAPI.GetMacAddress(IPAddress.Broadcast.ToString()));
            Assert.Equal(67, e.GetCode());
        }

        [Fact]
        public void TickCountCountsMilliseconds()
        {
            long start = CSystem.MyGetTickCount();
            Thread.Sleep(100);
            long elapsed = CSystem.MyGetTickCount() - start;
            // After a 100 ms sleep, only a millisecond count can land in 100 to 5000: seconds
            // would give 0, and microseconds would give about 100000.
            Assert.InRange(elapsed, 100, 5000);
        }

        [Fact]
        public void StructBaseSizesAndClampsItsFields()
        {
            using (Record r = new Record())
            {
                // Right after construction, dwSize holds the rounded size and the size field at
                // posStructSize, offset 0, holds the same number.
                Assert.Equal(12, r.dwSize);
                Assert.Equal(12, r.GetInt(0));
                r.PutString(4, "abcdefgh", 8);
                // The 8-byte field at offset 4 would end at 12, past Size 10, so it is clamped to
                // 10 - 4 = 6 bytes and only abcdef is kept.
                Assert.Equal("abcdef", r.GetString(4, 8));
                r.PutString(4, "xy", 6);
                // The shorter string ends at its terminator, so the reader returns xy and not the
                // abcdef bytes still behind it.
                Assert.Equal("xy", r.GetString(4, 6));
                r.PutBytes(4, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, 8);
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, r.GetBytes(4, 8));
                Assert.Equal(r.ptr + 4, r.GetStruct(4, 6));
                // Unlike the string and byte accessors, ReadStruct does not clamp: 8 + 4 = 12
                // exceeds Size 10, so it throws.
                Exception e = Assert.Throws<Exception>(() => r.GetStruct(8, 4));
                Assert.Contains("out of bounds", e.Message);
                // Dispose is called by hand inside the using block, so the block's own Dispose
                // runs a second time on a record whose ptr is already zero.
                r.Dispose();
                Assert.Equal(IntPtr.Zero, r.ptr);
            }
            // A wide field of 4 bytes holds 2 two-byte chars, its terminator follows, as on Windows NT.
            int width = Record.CharWidth;
            try
            {
                Record.CharWidth = 2;
                using (Record r = new Record(false))
                {
                    r.PutString(4, "abcdef", 4);
                    Assert.Equal("ab", r.GetString(4, 6));
                }
            }
            finally
            {
                Record.CharWidth = width;
            }
        }

        [Fact]
        public void RasRecordsCarryTheirSizeAndNumbers()
        {
            using (RASENTRY entry = new RASENTRY())
            {
                // dwSize is not checked for a fixed value, only for being a multiple of 4 and for
                // matching the size field stored at ptr.
                Assert.Equal(0, entry.dwSize % 4);
                Assert.Equal(entry.dwSize, Marshal.ReadInt32(entry.ptr));
                // 0x80000001 has the top bit set, so this checks that the high bit survives the
                // write to native memory and the read back.
                entry.dwfOptions = 0x80000001;
                entry.ipaddr = 0x0100007f;
                Assert.Equal(0x80000001, entry.dwfOptions);
                Assert.Equal(0x0100007f, entry.ipaddr);
            }
            using (RASCONNSTATUS status = new RASCONNSTATUS())
            {
                status.RasConnState = RASCONNSTATE.RASCS_Disconnected;
                status.dwError = 678;
                Assert.Equal(RASCONNSTATE.RASCS_Disconnected, status.RasConnState);
                // The state is stored at posRasConnState as its number, so the raw int read there
                // equals RASCS_Disconnected, 0x2001.
                Assert.Equal(0x2001, Marshal.ReadInt32(status.ptr, RASCONNSTATUS.posRasConnState));
                Assert.Equal(678, status.dwError);
            }
            using (RASDIALPARAMS dial = new RASDIALPARAMS())
            {
                dial.szPhoneNumber = "5551234";
                dial.szEntryName = new string('e', 300);
                // The 300-character name is cut to 256 characters when stored.
                Assert.Equal(new string('e', 256), dial.szEntryName);
                Assert.Equal("5551234", dial.szPhoneNumber);
            }
        }

        [Fact]
        public void ByteArraysCopyToAndFromNativeBlocks()
        {
            byte[] bytes = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            // Copies bytes 5, 6 and 7 from index 4 into a new block; the other seven bytes of the
            // 10 read back are zero.
            IntPtr p = CSystem.ByteArrayToPtr(bytes, 4, 3);
            Assert.Equal(new byte[] { 5, 6, 7, 0, 0, 0, 0, 0, 0, 0 }, CSystem.PtrToByteArray(p, 10));
            CSystem.FreeHLocal(ref p);
            Assert.Equal(IntPtr.Zero, p);
            // Offset 8 with length 3 would run one byte past the 10-byte array. The assertion
            // shows the whole array is copied instead.
            p = CSystem.ByteArrayToPtr(bytes, 8, 3);
            Assert.Equal(bytes, CSystem.PtrToByteArray(p, 10));
            CSystem.FreeHLocal(ref p);
            // A zero pointer gives null, not an empty array.
            Assert.Null(CSystem.PtrToByteArray(IntPtr.Zero, 4));
        }

        [Fact]
        public void SystemExceptionsCarryMessageAndCode()
        {
            CSystemException e = new CSystemException(CSystemException.ERROR_INSUFFICIENT_BUFFER);
            // The message is the system text followed by the code in lower-case hex: 122 is 0x7a.
            Assert.Equal("The data area passed to a system call is too small. (7a).", e.Message);
            Assert.Equal(122, e.GetCode());
            IntPtr bogus = new IntPtr(0x1234);
            // A pointer that is no local handle makes the free throw, with the invalid-handle text
            // and code 6.
            e = Assert.Throws<CSystemException>(() => CSystem.FreeHLocal(ref bogus));
            Assert.Equal("The handle is invalid. (6).", e.Message);
        }

        [Fact]
        public void SetSystemTimeIsRefusedUnderMono()
        {
            // Under Mono, changing the system clock is refused outright rather than attempted.
            Assert.Throws<PlatformNotSupportedException>(() => CSystemTime.SetSystemTime(DateTime.Now));
        }
    }
}
