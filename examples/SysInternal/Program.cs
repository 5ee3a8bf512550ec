using System;
using nsoftware.Sys.Internal.Private;

// Uses the library as a caller would: this machine's network parameters and adapters, a MAC
// lookup, the tick count and the message of a call that fails.
class Program
{
    static void Main()
    {
        NetworkParameters p = CIPHlpAPI.GetNetworkParams();
        Console.WriteLine("Host {0}, domain '{1}', DNS {2}, node type {3}, routing {4}, DNS enabled {5}",
            p.hostName, p.domainName, p.dnsServer, p.nodeType, p.routingEnabled, p.dnsEnabled);

        foreach (IPInterface a in CIPHlpAPI.GetAdapterInfo())
        {
            Console.WriteLine("Adapter {0} (index {1}, type {2}): MAC {3}, IP {4}/{5}, gateways '{6}', DNS '{7}'",
                a.adapterName, a.index, a.adapterType, a.physicalAddress, a.ipAddress, a.subnetMask, a.gateways, a.dnsServer);
            if (a.ipAddress != "0.0.0.0")
            {
                Console.WriteLine("  GetMacAddress({0}) = {1}", a.ipAddress, CIPHlpAPI.GetMacAddress(a.ipAddress));
            }
        }

        Console.WriteLine("MyGetTickCount = {0} ms", CSystem.MyGetTickCount());

        try
        {
            IntPtr notABlock = new IntPtr(0x1000);
            CSystem.FreeHLocal(ref notABlock);
        }
        catch (CSystemException e)
        {
            Console.WriteLine("FreeHLocal of a pointer it never allocated: {0} (code {1})", e.Message, e.GetCode());
        }
    }
}
