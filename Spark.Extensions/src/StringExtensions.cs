/*
 * Resolves a string to an IPAddress, parsing it as a literal first and otherwise looking it up
 * through DNS.
 */
using System.Net;
using System.Runtime.CompilerServices;
using System.Net.Sockets;
using System;
namespace Spark.Extensions
{
    public static class StringExtensions
    {
        #region Extension Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IPAddress ToIPAddress(this string name, bool ipv4Only = false)
        {
            IPAddress addr = null;
            if(!IPAddress.TryParse(name, out addr))
            {
                // assume that this is actually a hostname
                IPHostEntry entry = Dns.GetHostEntry(name);
                foreach (IPAddress address in entry.AddressList)
                {
                    // With ipv4Only false, the first resolved address of any family is returned;
                    // with it true, only InterNetwork (IPv4) addresses qualify.
                    if (!ipv4Only || (address.AddressFamily == AddressFamily.InterNetwork))
                    {
                        return address;
                    }
                }
                // Reached when resolution succeeds but no address matches the filter.
                throw new InvalidOperationException(string.Format("No IP addresses found associated with host name {0}.", name));
            }
            return addr;
        }
        #endregion Extension Methods
    }
}
