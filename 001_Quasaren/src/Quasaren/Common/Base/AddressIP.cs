/*
 * Parses address text into a normalised IP string and a port that defaults to 80, and converts it
 * back to an IPAddress or a number.
 */
using System.Net;

namespace Quasaren.Common.Base
{
    /// <summary>
    /// An IPv4 address with a port, as the device factories take it. ToLong gives the address in
    /// the form IPAddress(long) takes.
    /// </summary>
    public class AddressIP
    {
        public AddressIP()
        {
            IP = "0.0.0.0";
        }

        /// <summary>"a.b.c.d" or "a.b.c.d:port".</summary>
        public AddressIP(string address)
        {
            string ip = address ?? "";
            int colon = ip.LastIndexOf(':');
            if (colon > 0 && ip.IndexOf(':') == colon)
            {
                Port = int.Parse(ip.Substring(colon + 1));
                ip = ip.Substring(0, colon);
            }
            // IPAddress.Parse throws on text it cannot read, including a null address, which
            // becomes an empty string.
            IP = IPAddress.Parse(ip.Trim()).ToString();
        }

        public AddressIP(string ip, int port) : this(ip)
        {
            Port = port;
        }

        /// <summary>The address as text, e.g. "192.168.1.10".</summary>
        public string IP { get; set; }

        public int Port { get; set; } = 80;

        public string GetIP()
        {
            return IP;
        }

        public IPAddress ToIPAddress()
        {
            return IPAddress.Parse(IP);
        }

        public long ToLong()
        {
            byte[] b = ToIPAddress().GetAddressBytes();
            return (long)(uint)(b[0] | b[1] << 8 | b[2] << 16 | b[3] << 24);
        }

        public AddressIP Clone()
        {
            return new AddressIP { IP = IP, Port = Port };
        }

        public override bool Equals(object obj)
        {
            // Two addresses are equal when both the text and the port match; GetHashCode uses the
            // same two values.
            return obj is AddressIP a && a.IP == IP && a.Port == Port;
        }

        public override int GetHashCode()
        {
            return (IP ?? "").GetHashCode() ^ Port;
        }

        public override string ToString()
        {
            return IP;
        }
    }
}
