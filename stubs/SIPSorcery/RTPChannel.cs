// Stand-in for SIPSorcery's RTP channel, STUN message and RTCP compound packet (SIPSorcery.Net): the UDP
// socket a peer connection sends RTP on and receives STUN and RTCP on (RTP and RTCP multiplexed, RFC 5761).
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Extensions.Logging;
using SIPSorcery.Sys;

namespace SIPSorcery.Net
{
    public enum STUNMessageTypesEnum : ushort
    {
        BindingRequest = 0x0001,
        BindingIndication = 0x0011,
        BindingSuccessResponse = 0x0101,
        BindingErrorResponse = 0x0111,
    }

    public class STUNHeader
    {
        public STUNMessageTypesEnum MessageType { get; set; }
        public byte[] TransactionId { get; set; }
    }

    /// <summary>
    /// A STUN message (RFC 5389); only its header is read.
    /// </summary>
    public class STUNMessage
    {
        public STUNHeader Header { get; } = new STUNHeader();

        internal static bool IsStun(byte[] data) =>
            data.Length >= 20 && (data[0] & 0xC0) == 0 && BinaryPrimitives.ReadUInt32BigEndian(data.AsSpan(4)) == 0x2112A442;

        internal static STUNMessage Parse(byte[] data)
        {
            var msg = new STUNMessage();
            msg.Header.MessageType = (STUNMessageTypesEnum)BinaryPrimitives.ReadUInt16BigEndian(data);
            msg.Header.TransactionId = data[8..20];
            return msg;
        }
    }

    /// <summary>
    /// The RTCP packets of one datagram: sender and receiver reports, SDES, BYE, feedback.
    /// </summary>
    public class RTCPCompoundPacket
    {
        /// <summary>
        /// Each RTCP packet is kept only as its type, SSRC and byte length in this stub, whereas
        /// SIPSorcery's RTCPCompoundPacket parses the packets into sender report, receiver report,
        /// SDES, BYE and feedback objects.
        /// </summary>
        public List<(byte PacketType, uint Ssrc, int Length)> Packets { get; } = new List<(byte, uint, int)>();

        internal static bool IsRtcp(byte[] data) => data.Length >= 8 && (data[0] & 0xC0) == 0x80 && data[1] >= 192 && data[1] <= 223;

        internal static RTCPCompoundPacket Parse(byte[] data)
        {
            var packet = new RTCPCompoundPacket();
            int offset = 0;
            while (offset + 8 <= data.Length)
            {
                int length = (BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(offset + 2)) + 1) * 4;
                packet.Packets.Add((data[offset + 1], BinaryPrimitives.ReadUInt32BigEndian(data.AsSpan(offset + 4)), length));
                offset += length;
            }
            return packet;
        }

        /// <summary>
        /// A sender report (RFC 3550 6.4.1) of the track, without report blocks.
        /// </summary>
        internal static byte[] BuildSenderReport(MediaStreamTrack track, DateTime now)
        {
            var sr = new byte[28];
            sr[0] = 0x80;
            sr[1] = 200;
            BinaryPrimitives.WriteUInt16BigEndian(sr.AsSpan(2), 6);
            BinaryPrimitives.WriteUInt32BigEndian(sr.AsSpan(4), track.Ssrc);
            var sinceNtpEpoch = now.ToUniversalTime() - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            BinaryPrimitives.WriteUInt32BigEndian(sr.AsSpan(8), (uint)sinceNtpEpoch.TotalSeconds);
            BinaryPrimitives.WriteUInt32BigEndian(sr.AsSpan(12), (uint)((sinceNtpEpoch.TotalSeconds % 1) * uint.MaxValue));
            BinaryPrimitives.WriteUInt32BigEndian(sr.AsSpan(16), track.Timestamp);
            BinaryPrimitives.WriteUInt32BigEndian(sr.AsSpan(20), track.PacketsSent);
            BinaryPrimitives.WriteUInt32BigEndian(sr.AsSpan(24), track.OctetsSent);
            return sr;
        }

        public string GetDebugSummary()
        {
            var sb = new StringBuilder();
            foreach (var (type, ssrc, length) in Packets)
            {
                string name = type switch { 200 => "SR", 201 => "RR", 202 => "SDES", 203 => "BYE", 205 => "RTPFB", 206 => "PSFB", _ => type.ToString() };
                sb.AppendLine($"{name} ssrc={ssrc} length={length}");
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// A UDP socket bound to a free port of the range, with a receive loop that raises STUN and RTCP events.
    /// </summary>
    public class RTPChannel : IDisposable
    {
        private readonly ILogger _logger = LogFactory.CreateLogger<RTPChannel>();
        private readonly UdpClient _udp;
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        public event Action<STUNMessage, IPEndPoint, bool> OnStunMessageReceived;
        internal event Action<IPEndPoint, RTCPCompoundPacket> OnRtcpReceived;
        public int Port { get; }

        /// <summary>
        /// Binds to bindPort, or, when it is 0, to the first free port of the range (any port if no range).
        /// </summary>
        internal RTPChannel(int bindPort, PortRange portRange)
        {
            int attempts = bindPort == 0 && portRange != null ? portRange.Count : 1;
            for (int i = 0; _udp == null; i++)
            {
                int port = bindPort != 0 || portRange == null ? bindPort : portRange.GetNextPort();
                try
                {
                    _udp = new UdpClient(new IPEndPoint(IPAddress.Any, port));
                }
                catch (SocketException) when (i + 1 < attempts)
                {
                }
            }
            Port = ((IPEndPoint)_udp.Client.LocalEndPoint).Port;
            _ = Task.Run(ReceiveLoop);
        }

        private async Task ReceiveLoop()
        {
            while (!_cts.IsCancellationRequested)
            {
                UdpReceiveResult received;
                try
                {
                    received = await _udp.ReceiveAsync(_cts.Token);
                }
                catch (Exception) when (_cts.IsCancellationRequested)
                {
                    return;
                }
                catch (SocketException ex)
                {
                    _logger.LogDebug($"RTP channel receive error {ex.SocketErrorCode}.");
                    continue;
                }
                // Datagrams that are neither STUN nor RTCP, RTP and DTLS among them, are dropped
                // in this stub, whereas SIPSorcery's RTPChannel passes them on through its RTP
                // data event. The last event argument is fixed at false here, while SIPSorcery
                // uses it to flag a message that came through a TURN relay.
                if (STUNMessage.IsStun(received.Buffer))
                    OnStunMessageReceived?.Invoke(STUNMessage.Parse(received.Buffer), received.RemoteEndPoint, false);
                else if (RTCPCompoundPacket.IsRtcp(received.Buffer))
                    OnRtcpReceived?.Invoke(received.RemoteEndPoint, RTCPCompoundPacket.Parse(received.Buffer));
            }
        }

        internal void Send(IPEndPoint destination, byte[] data)
        {
            _udp.Send(data, data.Length, destination);
        }

        public void Dispose()
        {
            _cts.Cancel();
            _udp.Dispose();
        }
    }
}
