// Stand-in for SIPSorcery's RTCPeerConnection (SIPSorcery.Net): a WebRTC peer connection reduced to what
// runs here. It gathers host candidates on its own UDP port, offers its tracks in SDP, accepts the answer
// and raises the connection states; media is sent as plain RTP (RFC 3550, H.264 RFC 6184 / H.265 RFC 7798
// packetization) to the peer's address. It does no ICE checks, DTLS or SRTP and asks no STUN server.
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.Extensions.Logging;
using SIPSorcery.Sys;

namespace SIPSorcery.Net
{
    /// <summary>
    /// The connection's state and media path follow only from the exchanged descriptions: once the
    /// offer and the answer are both set, it counts as connected, and SendVideo and SendAudio put
    /// RTP on the wire as soon as the remote end point is known. The packet and octet counters rise
    /// even before that point, and those counts feed the sender reports.
    /// </summary>
    public class RTCPeerConnection
    {
        private const int RTP_MAX_PAYLOAD = 1200;
        private static readonly Lazy<string> CertificateFingerprint = new Lazy<string>(CreateCertificateFingerprint);

        private readonly ILogger _logger = LogFactory.CreateLogger<RTCPeerConnection>();
        private readonly RTCConfiguration _config;
        private readonly RTPChannel _rtpChannel;
        private readonly List<MediaStreamTrack> _tracks = new List<MediaStreamTrack>();
        private readonly List<RTCIceCandidate> _candidates = new List<RTCIceCandidate>();
        private readonly string _iceUfrag = RandomString(4);
        private readonly string _icePwd = RandomString(24);
        private readonly ulong _sessionId = (ulong)Random.Shared.NextInt64();
        private readonly object _sync = new object();
        private int _sdpVersion;
        private IPEndPoint _remoteEndPoint;
        private Action<RTCIceGatheringState> _onicegatheringstatechange;

        public RTCPeerConnectionState connectionState { get; private set; } = RTCPeerConnectionState.@new;
        public RTCIceConnectionState iceConnectionState { get; private set; } = RTCIceConnectionState.@new;
        public RTCIceGatheringState iceGatheringState { get; private set; } = RTCIceGatheringState.@new;
        public RTCSignalingState signalingState { get; private set; } = RTCSignalingState.stable;
        public RTCSessionDescriptionInit localDescription { get; private set; }
        public SDP RemoteDescription { get; private set; }
        public bool IsClosed { get; private set; }
        public MediaStreamTrack VideoLocalTrack => _tracks.FirstOrDefault(x => x.Kind == SDPMediaTypesEnum.video);
        public MediaStreamTrack AudioLocalTrack => _tracks.FirstOrDefault(x => x.Kind == SDPMediaTypesEnum.audio);

        public event Action<RTCPeerConnectionState> onconnectionstatechange;
        public event Action<RTCIceConnectionState> oniceconnectionstatechange;
        public event Action<RTCIceCandidate> onicecandidate;
        public event Action<IPEndPoint, SDPMediaTypesEnum, RTCPCompoundPacket> OnReceiveReport;
        public event Action<SDPMediaTypesEnum, RTCPCompoundPacket> OnSendReport;

        /// <summary>
        /// Gathering runs in the background from construction on; a handler added after it completed is
        /// called at once with the complete state.
        /// </summary>
        public event Action<RTCIceGatheringState> onicegatheringstatechange
        {
            // SIPSorcery declares this as a plain event, so a handler added there after gathering
            // has finished is never called; here the complete state is replayed to such a handler.
            add
            {
                bool complete;
                lock (_sync)
                {
                    _onicegatheringstatechange += value;
                    complete = iceGatheringState == RTCIceGatheringState.complete;
                }
                if (complete) value?.Invoke(RTCIceGatheringState.complete);
            }
            remove
            {
                lock (_sync) _onicegatheringstatechange -= value;
            }
        }

        /// <summary>
        /// Binds the RTP socket (bindPort, or 0 for a free port of portRange) and starts gathering candidates.
        /// </summary>
        public RTCPeerConnection(RTCConfiguration configuration, int bindPort, PortRange portRange)
        {
            _config = configuration ?? new RTCConfiguration();
            _rtpChannel = new RTPChannel(bindPort, portRange);
            _rtpChannel.OnRtcpReceived += (ep, packet) =>
            {
                var ssrcs = packet.Packets.Select(x => x.Ssrc).ToList();
                var kind = _tracks.Any(t => t.Kind == SDPMediaTypesEnum.audio && ssrcs.Contains(t.Ssrc)) ? SDPMediaTypesEnum.audio : SDPMediaTypesEnum.video;
                OnReceiveReport?.Invoke(ep, kind, packet);
            };
            _ = Task.Run(GatherCandidates);
        }

        public RTPChannel GetRtpChannel() => _rtpChannel;

        public void addTrack(MediaStreamTrack track)
        {
            _tracks.Add(track);
        }

        private void GatherCandidates()
        {
            SetIceGatheringState(RTCIceGatheringState.gathering);
            var addresses = NetworkInterface.GetAllNetworkInterfaces()
                .Where(ni => ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(ni => ni.GetIPProperties().UnicastAddresses)
                .Select(x => x.Address)
                .Where(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))
                .ToList();
            // Of the configuration only X_ICEIncludeAllInterfaceAddresses is read, so any ICE
            // servers it holds are never asked; without the flag only the first IPv4 address of an
            // interface that is up and not loopback is offered, and loopback is offered when none
            // exists.
            if (!_config.X_ICEIncludeAllInterfaceAddresses) addresses = addresses.Take(1).ToList();
            if (addresses.Count == 0) addresses.Add(IPAddress.Loopback);
            for (int i = 0; i < addresses.Count; i++)
            {
                // host type preference 126, local preference by order, component 1 (RFC 8445 5.1.2.1)
                uint priority = (126u << 24) | ((uint)(65535 - i) << 8) | 255;
                var candidate = new RTCIceCandidate
                {
                    candidate = $"candidate:{i + 1} 1 udp {priority} {addresses[i]} {_rtpChannel.Port} typ host generation 0",
                    sdpMid = "0",
                    sdpMLineIndex = 0,
                    address = addresses[i].ToString(),
                    port = _rtpChannel.Port,
                };
                lock (_sync) _candidates.Add(candidate);
                onicecandidate?.Invoke(candidate);
            }
            SetIceGatheringState(RTCIceGatheringState.complete);
        }

        private void SetIceGatheringState(RTCIceGatheringState state)
        {
            Action<RTCIceGatheringState> handlers;
            lock (_sync)
            {
                iceGatheringState = state;
                handlers = _onicegatheringstatechange;
            }
            handlers?.Invoke(state);
        }

        /// <summary>
        /// An offer with one m= section per added track (bundled, rtcp-mux) and the gathered candidates.
        /// </summary>
        public RTCSessionDescriptionInit createOffer(RTCOfferOptions options)
        {
            // options is not read here, while SIPSorcery's createOffer uses its settings.
            List<RTCIceCandidate> candidates;
            lock (_sync) candidates = _candidates.ToList();
            string address = candidates.FirstOrDefault()?.address ?? IPAddress.Any.ToString();
            var sb = new StringBuilder();
            sb.Append("v=0\r\n");
            sb.Append($"o=- {_sessionId} {++_sdpVersion} IN IP4 127.0.0.1\r\n");
            sb.Append("s=-\r\n");
            sb.Append("t=0 0\r\n");
            sb.Append($"a=group:BUNDLE {string.Join(" ", Enumerable.Range(0, _tracks.Count))}\r\n");
            sb.Append("a=msid-semantic: WMS\r\n");
            for (int i = 0; i < _tracks.Count; i++)
            {
                var track = _tracks[i];
                sb.Append($"m={track.Kind} {_rtpChannel.Port} UDP/TLS/RTP/SAVPF {track.PayloadType}\r\n");
                sb.Append($"c=IN IP4 {address}\r\n");
                sb.Append($"a=ice-ufrag:{_iceUfrag}\r\n");
                sb.Append($"a=ice-pwd:{_icePwd}\r\n");
                // The certificate is made only for this fingerprint line and no DTLS handshake
                // uses it, while SIPSorcery announces the certificate it then handshakes with.
                sb.Append($"a=fingerprint:sha-256 {CertificateFingerprint.Value}\r\n");
                sb.Append("a=setup:actpass\r\n");
                sb.Append($"a=mid:{i}\r\n");
                sb.Append($"a={track.StreamStatus.ToString().ToLowerInvariant()}\r\n");
                sb.Append("a=rtcp-mux\r\n");
                string channels = track.Kind == SDPMediaTypesEnum.audio && track.AudioFormat.ChannelCount > 1 ? $"/{track.AudioFormat.ChannelCount}" : "";
                sb.Append($"a=rtpmap:{track.PayloadType} {track.FormatName}/{track.ClockRate}{channels}\r\n");
                if (track.Kind == SDPMediaTypesEnum.video && !string.IsNullOrEmpty(track.VideoFormat.Parameters))
                    sb.Append($"a=fmtp:{track.PayloadType} {track.VideoFormat.Parameters}\r\n");
                sb.Append($"a=ssrc:{track.Ssrc} cname:{_iceUfrag}\r\n");
                foreach (var candidate in candidates) sb.Append($"a={candidate.candidate}\r\n");
                if (iceGatheringState == RTCIceGatheringState.complete) sb.Append("a=end-of-candidates\r\n");
            }
            return new RTCSessionDescriptionInit { type = RTCSdpType.offer, sdp = sb.ToString() };
        }

        /// <summary>
        /// A local offer waits for the remote answer; a local description given after a remote offer answers it.
        /// </summary>
        public Task setLocalDescription(RTCSessionDescriptionInit init)
        {
            localDescription = init;
            if (signalingState == RTCSignalingState.have_remote_offer)
            {
                signalingState = RTCSignalingState.stable;
                Connect();
            }
            else
                signalingState = RTCSignalingState.have_local_offer;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Accepts the peer's description when each local track finds media of its kind with its codec; an
        /// answer to the local offer makes the connection.
        /// </summary>
        public SetDescriptionResultEnum setRemoteDescription(RTCSessionDescriptionInit init)
        {
            var sdp = SDP.ParseSDPDescription(init?.sdp);
            if (IsClosed || sdp.Media.Count == 0)
                return SetDescriptionResultEnum.Error;
            bool isAnswer = init.type == RTCSdpType.answer || init.type == RTCSdpType.pranswer;
            if (isAnswer != (signalingState == RTCSignalingState.have_local_offer))
                return SetDescriptionResultEnum.WrongSdpTypeForSignalingState;
            foreach (var track in _tracks)
            {
                if (!sdp.Media.Any(m => m.Media == track.Kind && m.MediaFormats.Values.Any(f => string.Equals(f.Name, track.FormatName, StringComparison.OrdinalIgnoreCase))))
                    return SetDescriptionResultEnum.NoMatchingMediaType;
            }
            RemoteDescription = sdp;
            foreach (var media in sdp.Media)
            {
                foreach (var candidate in media.IceCandidates) SetRemoteEndPoint(candidate);
                if (_remoteEndPoint == null && IPAddress.TryParse(media.ConnectionAddress, out var ip) && !ip.Equals(IPAddress.Any) && media.Port != 9 && media.Port != 0)
                    _remoteEndPoint = new IPEndPoint(ip, media.Port);
            }
            if (isAnswer)
            {
                signalingState = RTCSignalingState.stable;
                Connect();
            }
            else
                signalingState = RTCSignalingState.have_remote_offer;
            return SetDescriptionResultEnum.OK;
        }

        /// <summary>
        /// A trickled candidate of the peer; the first UDP one with an IP address becomes the media destination.
        /// </summary>
        public void addIceCandidate(RTCIceCandidateInit candidateInit)
        {
            SetRemoteEndPoint(candidateInit?.candidate);
        }

        private void SetRemoteEndPoint(string candidate)
        {
            // foundation component transport priority address port typ type ...
            var fields = (candidate ?? "").Replace("candidate:", "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Only component-1 UDP candidates count, and once a destination is set, later
            // candidates are ignored; SIPSorcery instead keeps every remote candidate and picks a
            // pair by connectivity checks.
            if (_remoteEndPoint != null || fields.Length < 6 || fields[1] != "1" || !fields[2].Equals("udp", StringComparison.OrdinalIgnoreCase))
                return;
            if (IPAddress.TryParse(fields[4], out var ip) && int.TryParse(fields[5], out int port))
            {
                _remoteEndPoint = new IPEndPoint(ip, port);
                _logger.LogDebug($"Remote media end point {_remoteEndPoint}.");
            }
        }

        private void Connect()
        {
            // The four states are raised back to back on the caller's thread, inside
            // setLocalDescription or setRemoteDescription, whereas SIPSorcery raises connected
            // later, after the ICE checks and the DTLS handshake succeed.
            SetIceConnectionState(RTCIceConnectionState.checking);
            SetIceConnectionState(RTCIceConnectionState.connected);
            SetConnectionState(RTCPeerConnectionState.connecting);
            SetConnectionState(RTCPeerConnectionState.connected);
        }

        private void SetIceConnectionState(RTCIceConnectionState state)
        {
            iceConnectionState = state;
            oniceconnectionstatechange?.Invoke(state);
        }

        private void SetConnectionState(RTCPeerConnectionState state)
        {
            connectionState = state;
            _logger.LogDebug($"Peer connection state {state}.");
            onconnectionstatechange?.Invoke(state);
        }

        /// <summary>
        /// Sends one video frame (Annex-B NAL units) stamped with the video track's timestamp, then advances
        /// the timestamp by durationRtpUnits.
        /// </summary>
        public void SendVideo(uint durationRtpUnits, byte[] sample)
        {
            var track = VideoLocalTrack;
            if (track == null || IsClosed) return;
            var nals = SplitAnnexB(sample);
            for (int i = 0; i < nals.Count; i++)
            {
                bool last = i == nals.Count - 1;
                foreach (var (payload, endOfNal) in Packetize(track.VideoFormat.Codec, nals[i]))
                    SendRtp(track, payload, last && endOfNal);
            }
            track.Timestamp += durationRtpUnits;
        }

        /// <summary>
        /// Sends one audio frame in one packet stamped with the audio track's timestamp, then advances it.
        /// </summary>
        public void SendAudio(uint durationRtpUnits, byte[] sample)
        {
            var track = AudioLocalTrack;
            if (track == null || IsClosed) return;
            SendRtp(track, sample, false);
            track.Timestamp += durationRtpUnits;
        }

        private void SendRtp(MediaStreamTrack track, byte[] payload, bool marker)
        {
            var packet = new byte[12 + payload.Length];
            packet[0] = 0x80; // version 2
            packet[1] = (byte)((marker ? 0x80 : 0) | (track.PayloadType & 0x7F));
            System.Buffers.Binary.BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), track.SeqNum++);
            System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(packet.AsSpan(4), track.Timestamp);
            System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(packet.AsSpan(8), track.Ssrc);
            payload.CopyTo(packet, 12);
            track.PacketsSent++;
            track.OctetsSent += (uint)payload.Length;
            if (connectionState != RTCPeerConnectionState.connected || _remoteEndPoint == null) return;
            _rtpChannel.Send(_remoteEndPoint, packet);
            var now = DateTime.Now;
            // A sender report goes out only right after an RTP packet, at most once every five
            // seconds per track, whereas SIPSorcery's RTCP session sends its reports on a timer.
            if ((now - track.LastSenderReport).TotalSeconds >= 5)
            {
                track.LastSenderReport = now;
                var sr = RTCPCompoundPacket.BuildSenderReport(track, now);
                _rtpChannel.Send(_remoteEndPoint, sr);
                OnSendReport?.Invoke(track.Kind, RTCPCompoundPacket.Parse(sr));
            }
        }

        private static List<byte[]> SplitAnnexB(byte[] data)
        {
            var nals = new List<byte[]>();
            int start = -1;
            for (int i = 0; i + 2 < data.Length; i++)
            {
                if (data[i] != 0 || data[i + 1] != 0 || data[i + 2] != 1) continue;
                if (start >= 0) nals.Add(data[start..(i > start && data[i - 1] == 0 ? i - 1 : i)]);
                start = i + 3;
                i += 2;
            }
            if (start < 0) nals.Add(data); // no start code: one NAL unit
            else if (start < data.Length) nals.Add(data[start..]);
            return nals.Where(x => x.Length > 0).ToList();
        }

        /// <summary>
        /// A NAL unit in one packet, or split into fragmentation units (H.264 FU-A type 28, H.265 FU type 49).
        /// </summary>
        private static IEnumerable<(byte[] Payload, bool EndOfNal)> Packetize(SIPSorceryMedia.Abstractions.VideoCodecsEnum codec, byte[] nal)
        {
            if (nal.Length <= RTP_MAX_PAYLOAD)
            {
                yield return (nal, true);
                yield break;
            }
            bool h265 = codec == SIPSorceryMedia.Abstractions.VideoCodecsEnum.H265;
            byte[] header = h265
                ? new byte[] { (byte)((nal[0] & 0x81) | (49 << 1)), nal[1], (byte)((nal[0] >> 1) & 0x3F) }
                : new byte[] { (byte)((nal[0] & 0xE0) | 28), (byte)(nal[0] & 0x1F) };
            int offset = h265 ? 2 : 1;
            int chunk = RTP_MAX_PAYLOAD - header.Length;
            while (offset < nal.Length)
            {
                int length = Math.Min(chunk, nal.Length - offset);
                var payload = new byte[header.Length + length];
                header.CopyTo(payload, 0);
                bool start = offset == (h265 ? 2 : 1), end = offset + length == nal.Length;
                payload[header.Length - 1] |= (byte)((start ? 0x80 : 0) | (end ? 0x40 : 0));
                Array.Copy(nal, offset, payload, header.Length, length);
                offset += length;
                yield return (payload, end);
            }
        }

        /// <summary>
        /// Closes once: the socket is released and the closed states are raised.
        /// </summary>
        public void Close(string reason)
        {
            lock (_sync)
            {
                if (IsClosed) return;
                IsClosed = true;
            }
            _logger.LogDebug($"Peer connection closed, reason {reason}.");
            signalingState = RTCSignalingState.closed;
            _rtpChannel.Dispose();
            SetIceConnectionState(RTCIceConnectionState.closed);
            SetConnectionState(RTCPeerConnectionState.closed);
        }

        private static string RandomString(int length)
        {
            const string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            return new string(Enumerable.Range(0, length).Select(_ => chars[RandomNumberGenerator.GetInt32(chars.Length)]).ToArray());
        }

        /// <summary>
        /// SHA-256 fingerprint of a self-signed certificate made for this process, as the offer announces it.
        /// </summary>
        private static string CreateCertificateFingerprint()
        {
            using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            var request = new CertificateRequest("CN=WebRTC", key, HashAlgorithmName.SHA256);
            using var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(30));
            return string.Join(":", SHA256.HashData(certificate.RawData).Select(b => b.ToString("X2")));
        }
    }
}
