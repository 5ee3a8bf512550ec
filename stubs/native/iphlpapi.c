/* Stand-in for the IPHlpAPI members that nsoftware.Sys.Internal.Private calls, for Mono on Linux:
 * GetNetworkParams, GetAdaptersInfo, GetPerAdapterInfo, GetInterfaceInfo, SendARP from this
 * machine (gethostname, /etc/resolv.conf, getifaddrs, /proc/net/route, /proc/net/arp).
 * IpReleaseAddress and IpRenewAddress are a plain stand-in: DHCP is a server's work, so they only
 * check that the adapter exists. Records are laid out as Windows lays them out in a 32-bit
 * process (4-byte pointers), which is what the callers are written for. */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <net/if_arp.h>
#include <netpacket/packet.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define ERROR_BAD_NET_NAME 67
#define ERROR_INVALID_PARAMETER 87
#define ERROR_BUFFER_OVERFLOW 111
#define ERROR_INSUFFICIENT_BUFFER 122
#define MAX_LIST 16
#define MAX_ADAPTERS 32

typedef struct { char String[16]; } IP_ADDRESS_STRING;
typedef struct { uint32_t Next; IP_ADDRESS_STRING IpAddress, IpMask; uint32_t Context; } IP_ADDR_STRING;
typedef struct {
    uint32_t Next, ComboIndex;
    char AdapterName[260];
    char Description[132];
    uint32_t AddressLength;
    uint8_t Address[8];
    uint32_t Index, Type, DhcpEnabled, CurrentIpAddress;
    IP_ADDR_STRING IpAddressList, GatewayList, DhcpServer;
    uint32_t HaveWins;
    IP_ADDR_STRING PrimaryWinsServer, SecondaryWinsServer;
    uint32_t LeaseObtained, LeaseExpires;
} IP_ADAPTER_INFO;
typedef struct {
    char HostName[132];
    char DomainName[132];
    uint32_t CurrentDnsServer;
    IP_ADDR_STRING DnsServerList;
    uint32_t NodeType;
    char ScopeId[260];
    uint32_t EnableRouting, EnableProxy, EnableDns;
} FIXED_INFO;
typedef struct {
    uint32_t AutoconfigEnabled, AutoconfigActive, CurrentDnsServer;
    IP_ADDR_STRING DnsServerList;
} IP_PER_ADAPTER_INFO;
typedef struct { uint32_t Index; char Name[128]; } IP_ADAPTER_INDEX_MAP;

/* A list of IPv4 addresses (with masks) as the machine shows them. */
struct list { int count; struct in_addr addr[MAX_LIST], mask[MAX_LIST]; };
struct adapter {
    char name[IF_NAMESIZE];
    int index, hatype, maclen;
    uint8_t mac[8];
    struct list ips, gateways;
};

static void list_add(struct list *l, struct in_addr addr, struct in_addr mask)
{
    if (l->count < MAX_LIST) { l->addr[l->count] = addr; l->mask[l->count] = mask; l->count++; }
}

static int read_adapters(struct adapter *out)
{
    struct ifaddrs *all, *a;
    int n = 0;
    if (getifaddrs(&all) != 0) return 0;
    for (a = all; a; a = a->ifa_next)
        if (a->ifa_addr && a->ifa_addr->sa_family == AF_PACKET && n < MAX_ADAPTERS) {
            struct sockaddr_ll *ll = (struct sockaddr_ll *) a->ifa_addr;
            memset(&out[n], 0, sizeof out[n]);
            snprintf(out[n].name, sizeof out[n].name, "%s", a->ifa_name);
            out[n].index = ll->sll_ifindex;
            out[n].hatype = ll->sll_hatype;
            out[n].maclen = ll->sll_halen > 8 ? 8 : ll->sll_halen;
            memcpy(out[n].mac, ll->sll_addr, out[n].maclen);
            n++;
        }
    for (a = all; a; a = a->ifa_next)
        if (a->ifa_addr && a->ifa_addr->sa_family == AF_INET)
            for (int i = 0; i < n; i++)
                if (strcmp(out[i].name, a->ifa_name) == 0)
                    list_add(&out[i].ips, ((struct sockaddr_in *) a->ifa_addr)->sin_addr,
                             ((struct sockaddr_in *) a->ifa_netmask)->sin_addr);
    freeifaddrs(all);

    FILE *f = fopen("/proc/net/route", "r");
    char line[256], name[64];
    unsigned dest, gw, flags;
    while (f && fgets(line, sizeof line, f))
        if (sscanf(line, "%63s %x %x %x", name, &dest, &gw, &flags) == 4 && dest == 0 && (flags & 2))
            for (int i = 0; i < n; i++)
                if (strcmp(out[i].name, name) == 0)
                    list_add(&out[i].gateways, (struct in_addr) { gw }, (struct in_addr) { 0 });
    if (f) fclose(f);
    return n;
}

static void read_dns(struct list *dns, char *domain, size_t size)
{
    FILE *f = fopen("/etc/resolv.conf", "r");
    char line[512], key[32], value[256];
    struct in_addr addr;
    while (f && fgets(line, sizeof line, f)) {
        if (sscanf(line, "%31s %255s", key, value) != 2) continue;
        if (strcmp(key, "nameserver") == 0 && inet_pton(AF_INET, value, &addr) == 1)
            list_add(dns, addr, (struct in_addr) { 0 });
        else if (domain && !*domain && (strcmp(key, "domain") == 0 || strcmp(key, "search") == 0))
            snprintf(domain, size, "%s", value);
    }
    if (f) fclose(f);
}

static int read_flag(const char *path)
{
    FILE *f = fopen(path, "r");
    int value = 0;
    if (f) { if (fscanf(f, "%d", &value) != 1) value = 0; fclose(f); }
    return value != 0;
}

static uint32_t ptr32(void *p) { return (uint32_t) (uintptr_t) p; }

/* Writes a list into head and, past its first entry, into the nodes at *extra, with the masks
 * where with_mask is set. An empty list leaves head zeroed. */
static void put_list(IP_ADDR_STRING *head, const struct list *l, int with_mask, IP_ADDR_STRING **extra)
{
    IP_ADDR_STRING *node = head;
    for (int i = 0; i < l->count; i++) {
        if (i > 0) { node->Next = ptr32(*extra); node = (*extra)++; }
        snprintf(node->IpAddress.String, 16, "%s", inet_ntoa(l->addr[i]));
        if (with_mask)
            snprintf(node->IpMask.String, 16, "%s", inet_ntoa(l->mask[i]));
    }
}

static int extra_nodes(const struct list *l) { return l->count > 1 ? l->count - 1 : 0; }

int GetNetworkParams(FIXED_INFO *info, int32_t *size)
{
    struct list dns = { 0 };
    char host[256] = "", domain[128] = "";
    gethostname(host, sizeof host - 1);
    char *dot = strchr(host, '.');
    if (dot) { *dot = 0; snprintf(domain, sizeof domain, "%s", dot + 1); }
    read_dns(&dns, domain, sizeof domain);
    int32_t need = sizeof(FIXED_INFO) + extra_nodes(&dns) * sizeof(IP_ADDR_STRING);
    if (!info || *size < need) { *size = need; return ERROR_BUFFER_OVERFLOW; }
    memset(info, 0, need);
    IP_ADDR_STRING *extra = (IP_ADDR_STRING *) (info + 1);
    snprintf(info->HostName, 129, "%s", host);
    snprintf(info->DomainName, 129, "%s", domain);
    put_list(&info->DnsServerList, &dns, 0, &extra);
    info->NodeType = 1; /* broadcast: this machine has no WINS server */
    info->EnableRouting = read_flag("/proc/sys/net/ipv4/ip_forward");
    info->EnableProxy = read_flag("/proc/sys/net/ipv4/conf/all/proxy_arp");
    info->EnableDns = dns.count > 0;
    return 0;
}

static uint32_t adapter_type(int hatype)
{
    switch (hatype) {
    case ARPHRD_ETHER: return 6;
    case ARPHRD_IEEE802: return 9;
    case ARPHRD_FDDI: return 15;
    case ARPHRD_PPP: return 23;
    case ARPHRD_LOOPBACK: return 24;
    case ARPHRD_SLIP: return 28;
    default: return 1;
    }
}

int GetAdaptersInfo(IP_ADAPTER_INFO *info, int32_t *size)
{
    struct adapter ad[MAX_ADAPTERS];
    int n = read_adapters(ad), extras = 0;
    for (int i = 0; i < n; i++) extras += extra_nodes(&ad[i].ips) + extra_nodes(&ad[i].gateways);
    int32_t need = n * sizeof(IP_ADAPTER_INFO) + extras * sizeof(IP_ADDR_STRING);
    if (!info || *size < need) { *size = need; return ERROR_BUFFER_OVERFLOW; }
    memset(info, 0, need);
    IP_ADDR_STRING *extra = (IP_ADDR_STRING *) (info + n);
    for (int i = 0; i < n; i++) {
        IP_ADAPTER_INFO *a = &info[i];
        if (i + 1 < n) a->Next = ptr32(&info[i + 1]);
        a->ComboIndex = a->Index = ad[i].index;
        snprintf(a->AdapterName, 260, "%s", ad[i].name);
        snprintf(a->Description, 132, "%s", ad[i].name);
        a->AddressLength = ad[i].maclen;
        memcpy(a->Address, ad[i].mac, ad[i].maclen);
        a->Type = adapter_type(ad[i].hatype);
        if (ad[i].ips.count == 0)
            list_add(&ad[i].ips, (struct in_addr) { 0 }, (struct in_addr) { 0 });
        put_list(&a->IpAddressList, &ad[i].ips, 1, &extra);
        put_list(&a->GatewayList, &ad[i].gateways, 0, &extra);
    }
    return 0;
}

int GetPerAdapterInfo(int32_t index, IP_PER_ADAPTER_INFO *info, int32_t *size)
{
    char name[IF_NAMESIZE];
    struct list dns = { 0 };
    if (!if_indextoname(index, name)) return ERROR_INVALID_PARAMETER;
    read_dns(&dns, NULL, 0);
    int32_t need = sizeof(IP_PER_ADAPTER_INFO) + extra_nodes(&dns) * sizeof(IP_ADDR_STRING);
    if (!info || *size < need) { *size = need; return ERROR_BUFFER_OVERFLOW; }
    memset(info, 0, need);
    IP_ADDR_STRING *extra = (IP_ADDR_STRING *) (info + 1);
    put_list(&info->DnsServerList, &dns, 0, &extra);
    return 0;
}

int GetInterfaceInfo(int32_t *table, int32_t *size)
{
    struct adapter ad[MAX_ADAPTERS];
    int n = read_adapters(ad);
    int32_t need = sizeof(int32_t) + n * sizeof(IP_ADAPTER_INDEX_MAP);
    if (!table || *size < need) { *size = need; return ERROR_INSUFFICIENT_BUFFER; }
    memset(table, 0, need);
    *table = n;
    IP_ADAPTER_INDEX_MAP *map = (IP_ADAPTER_INDEX_MAP *) (table + 1);
    for (int i = 0; i < n; i++) {
        map[i].Index = ad[i].index;
        snprintf(map[i].Name, sizeof map[i].Name, "%s", ad[i].name);
    }
    return 0;
}

static int known_adapter(const IP_ADAPTER_INDEX_MAP *map)
{
    char name[IF_NAMESIZE];
    return map && if_indextoname(map->Index, name) ? 0 : ERROR_INVALID_PARAMETER;
}

int IpReleaseAddress(IP_ADAPTER_INDEX_MAP *map) { return known_adapter(map); }
int IpRenewAddress(IP_ADAPTER_INDEX_MAP *map) { return known_adapter(map); }

/* This machine's own addresses answer with their adapter's MAC; others come from the kernel's
 * ARP cache. */
int SendARP(uint32_t dest, uint32_t src, uint8_t *mac, int32_t *length)
{
    (void) src;
    struct adapter ad[MAX_ADAPTERS];
    int n = read_adapters(ad);
    if (!mac || !length || *length < 6) return ERROR_INVALID_PARAMETER;
    for (int i = 0; i < n; i++)
        for (int j = 0; j < ad[i].ips.count; j++)
            if (ad[i].ips.addr[j].s_addr == dest) {
                memcpy(mac, ad[i].mac, ad[i].maclen);
                *length = ad[i].maclen;
                return 0;
            }
    FILE *f = fopen("/proc/net/arp", "r");
    char line[256], ip[64], hw[64];
    unsigned type, flags, b[6];
    struct in_addr addr;
    int found = 0;
    while (!found && f && fgets(line, sizeof line, f))
        if (sscanf(line, "%63s %x %x %63s", ip, &type, &flags, hw) == 4 && flags != 0 &&
            inet_pton(AF_INET, ip, &addr) == 1 && addr.s_addr == dest &&
            sscanf(hw, "%x:%x:%x:%x:%x:%x", &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) == 6) {
            for (int i = 0; i < 6; i++) mac[i] = (uint8_t) b[i];
            *length = 6;
            found = 1;
        }
    if (f) fclose(f);
    return found ? 0 : ERROR_BAD_NET_NAME;
}
