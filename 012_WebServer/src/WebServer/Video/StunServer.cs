using System.Net;
using System.Net.Sockets;
using ILogger = Seldelor.Utilities.Logger.ILogger;

namespace WebServer.Video
{
    /// <summary>
    /// STUN server (RFC 5389) on UDP port 21250, the port RTC streams offer to browsers when
    /// there is no internet link: a Binding Request is answered with a Binding Success Response
    /// holding the sender's address (XOR-MAPPED-ADDRESS).
    /// </summary>
    public class StunServer
    {
        public const int Port = 21250;
        private const ushort BindingRequest = 0x0001;
        private const ushort BindingSuccess = 0x0101;
        private const ushort XorMappedAddress = 0x0020;
        private const uint MagicCookie = 0x2112A442;

        private readonly ILogger _logger;
        private UdpClient _udp;

        public StunServer(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// True from a successful bind until Stop.
        /// </summary>
        public bool IsRunning => _udp != null;

        /// <summary>Answers requests until Stop; returns when the socket closes.</summary>
        public async Task Run()
        {
            try
            {
                // Binds all IPv4 addresses. If the port is taken, Run logs and returns, and
                // IsRunning stays false.
                _udp = new UdpClient(new IPEndPoint(IPAddress.Any, Port));
            }
            catch (SocketException ex)
            {
                _logger?.Error($"STUN server cannot use port {Port}: {ex.Message}");
                return;
            }
            _logger?.Information($"STUN server running on UDP port {Port}");
            // A local copy because Stop clears _udp; the loop keeps the socket it started with
            // until that socket is disposed.
            var udp = _udp;
            while (true)
            {
                UdpReceiveResult request;
                try
                {
                    // Disposing the client in Stop makes this receive throw, which ends the loop.
                    request = await udp.ReceiveAsync();
                }
                catch (Exception ex) when (ex is ObjectDisposedException || ex is SocketException)
                {
                    break;
                }
                var answer = Answer(request.Buffer, request.RemoteEndPoint);
                if (answer != null)
                {
                    try
                    {
                        await udp.SendAsync(answer, answer.Length, request.RemoteEndPoint);
                    }
                    catch (Exception ex) when (ex is ObjectDisposedException || ex is SocketException)
                    {
                        break;
                    }
                }
            }
            _logger?.Information("STUN server stopped");
        }

        public void Stop()
        {
            var udp = _udp;
            _udp = null;
            udp?.Dispose();
        }

        /// <summary>The Binding Success Response to a Binding Request; null for anything else.</summary>
        public static byte[] Answer(byte[] request, IPEndPoint sender)
        {
            // No answer when the request is under the 20-byte header, is not a Binding Request or
            // lacks the magic cookie. Request attributes are not read.
            if (request.Length < 20 || ReadUInt16(request, 0) != BindingRequest || ReadUInt32(request, 4) != MagicCookie)
                return null;

            // IPv4 senders reported as ::ffff:a.b.c.d are mapped back to 4 bytes and family 0x01.
            var address = sender.Address.IsIPv4MappedToIPv6 ? sender.Address.MapToIPv4() : sender.Address;
            var ip = address.GetAddressBytes();
            // The layout is a 20-byte header, a 4-byte attribute header, then reserved, family,
            // port and address: 32 bytes for IPv4, 44 for IPv6.
            var response = new byte[20 + 4 + 4 + ip.Length];
            WriteUInt16(response, 0, BindingSuccess);
            // The length excludes the header: 12 for IPv4, 24 for IPv6.
            WriteUInt16(response, 2, (ushort)(response.Length - 20));
            Array.Copy(request, 4, response, 4, 16); // magic cookie and transaction id

            WriteUInt16(response, 20, XorMappedAddress);
            WriteUInt16(response, 22, (ushort)(4 + ip.Length));
            // Byte 24 stays zero as the reserved byte.
            response[25] = (byte)(ip.Length == 4 ? 0x01 : 0x02);
            // The port is XORed with the top half of the cookie, 0x2112: port 50000 is sent as
            // 57922.
            WriteUInt16(response, 26, (ushort)(sender.Port ^ (MagicCookie >> 16)));
            // The address is XORed with the response bytes from 4 on, which hold the copied cookie
            // and transaction id.
            for (int i = 0; i < ip.Length; i++)
                response[28 + i] = (byte)(ip[i] ^ response[4 + i]); // cookie, then transaction id
            return response;
        }

        /// <summary>
        /// Big-endian, as STUN headers are in network order.
        /// </summary>
        private static ushort ReadUInt16(byte[] b, int i) => (ushort)(b[i] << 8 | b[i + 1]);

        /// <summary>
        /// b[i] &lt;&lt; 24 is an int; the uint cast keeps the bit pattern of values above
        /// 0x7FFFFFFF.
        /// </summary>
        private static uint ReadUInt32(byte[] b, int i) => (uint)(b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]);

        private static void WriteUInt16(byte[] b, int i, ushort v)
        {
            b[i] = (byte)(v >> 8);
            b[i + 1] = (byte)v;
        }
    }
}
