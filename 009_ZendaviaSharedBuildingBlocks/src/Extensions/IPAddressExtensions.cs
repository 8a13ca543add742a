/*
 * Adds an IsPublic property to IPAddress that rejects loopback, unspecified and private or local
 * ranges, checking IPv6 through the framework flags and IPv4 through a first-octet table.
 */
using System.Net;
using System.Net.Sockets;

namespace Zendavia.Shared.BuildingBlocks.Extensions;

public static class IPAddressExtensions
{
    extension(IPAddress address)
    {
        public bool IsPublic
        {
            get
            {
                var addr = address.IsIPv4MappedToIPv6 ? address.MapToIPv4() : address;

                if (IPAddress.IsLoopback(addr) ||
                    addr.Equals(IPAddress.Any) ||
                    addr.Equals(IPAddress.IPv6Any))
                    return false;

                // Every family other than IPv4 reaches these IPv6 checks.
                if (addr.AddressFamily != AddressFamily.InterNetwork)
                    return !addr.IsIPv6LinkLocal &&
                           !addr.IsIPv6SiteLocal &&
                           !addr.IsIPv6UniqueLocal &&
                           !addr.IsIPv6Multicast;

                return !IsReservedV4(addr);
            }
        }
    }

    private static bool IsReservedV4(IPAddress address)
    {
        byte[] b = address.GetAddressBytes();

        if (b[0] == 10) return true; // RFC1918

        if (b[0] == 100 && b[1] >= 64 && b[1] <= 127) return true; // CGNAT

        if (b[0] == 172 && b[1] >= 16 && b[1] <= 31) return true; // RFC1918

        if (b[0] == 192 && b[1] == 168) return true; // RFC 1918

        if (b[0] == 169 && b[1] == 254) return true; // APIPA (link-local)
        return false;
    }
}
