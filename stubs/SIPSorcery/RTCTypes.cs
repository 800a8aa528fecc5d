// Stand-in for SIPSorcery's WebRTC API types (SIPSorcery.Net): configuration, states, session descriptions,
// ICE candidates and the media track, named as the W3C WebRTC API names them.
using System.Text.Json;
using SIPSorceryMedia.Abstractions;

namespace SIPSorcery.Net
{
    public enum RTCPeerConnectionState { @new, connecting, connected, disconnected, failed, closed }
    public enum RTCIceConnectionState { @new, checking, connected, completed, disconnected, failed, closed }
    public enum RTCIceGatheringState { @new, gathering, complete }
    public enum RTCSignalingState { stable, have_local_offer, have_remote_offer, have_local_pranswer, have_remote_pranswer, closed }
    public enum RTCSdpType { offer, pranswer, answer, rollback }
    public enum MediaStreamStatusEnum { SendRecv, SendOnly, RecvOnly, Inactive }

    public enum SetDescriptionResultEnum
    {
        OK,
        /// <summary>The description could not be parsed or holds no media.</summary>
        Error,
        /// <summary>A local track has no media of its kind with its codec in the remote description.</summary>
        NoMatchingMediaType,
        /// <summary>An answer without a local offer, or an offer while a local offer waits for its answer.</summary>
        WrongSdpTypeForSignalingState,
    }

    public class RTCIceServer
    {
        /// <summary>
        /// "stun:host:port" (or just "host:port").
        /// </summary>
        public string urls;
    }

    public class RTCConfiguration
    {
        public List<RTCIceServer> iceServers;
        /// <summary>
        /// Offer a host candidate for every IPv4 interface address, not just the first.
        /// </summary>
        public bool X_ICEIncludeAllInterfaceAddresses;
    }

    public class RTCOfferOptions
    {
    }

    public class RTCSessionDescriptionInit
    {
        public RTCSdpType type;
        public string sdp;
    }

    public class RTCIceCandidate
    {
        public string candidate;
        public string sdpMid;
        public ushort sdpMLineIndex;
        public string address;
        public int port;
    }

    /// <summary>
    /// A candidate as the browser sends it: {"candidate":"candidate:...","sdpMid":"0","sdpMLineIndex":0}.
    /// </summary>
    public class RTCIceCandidateInit
    {
        public string candidate { get; set; }
        public string sdpMid { get; set; }
        public ushort? sdpMLineIndex { get; set; }
        public string usernameFragment { get; set; }

        public static bool TryParse(string json, out RTCIceCandidateInit init)
        {
            init = null;
            try
            {
                init = JsonSerializer.Deserialize<RTCIceCandidateInit>(json);
            }
            catch (JsonException)
            {
            }
            return !string.IsNullOrEmpty(init?.candidate);
        }
    }

    /// <summary>
    /// A local media track: its format, direction and the RTP state (SSRC, sequence number, timestamp).
    /// </summary>
    public class MediaStreamTrack
    {
        public SDPMediaTypesEnum Kind { get; }
        public MediaStreamStatusEnum StreamStatus { get; }
        public VideoFormat VideoFormat { get; }
        public AudioFormat AudioFormat { get; }
        public uint Ssrc { get; } = (uint)Random.Shared.NextInt64(1, uint.MaxValue);
        public ushort SeqNum { get; internal set; } = (ushort)Random.Shared.Next(ushort.MaxValue);
        /// <summary>
        /// RTP timestamp of the next sample sent; each send advances it by the sample's duration.
        /// </summary>
        public uint Timestamp { get; set; }
        internal uint PacketsSent;
        internal uint OctetsSent;
        internal DateTime LastSenderReport = DateTime.MinValue;

        public MediaStreamTrack(VideoFormat format, MediaStreamStatusEnum status)
        {
            Kind = SDPMediaTypesEnum.video;
            VideoFormat = format;
            StreamStatus = status;
        }

        public MediaStreamTrack(AudioFormat format, MediaStreamStatusEnum status)
        {
            Kind = SDPMediaTypesEnum.audio;
            AudioFormat = format;
            StreamStatus = status;
        }

        internal int PayloadType => Kind == SDPMediaTypesEnum.video ? VideoFormat.FormatID : AudioFormat.FormatID;
        internal int ClockRate => Kind == SDPMediaTypesEnum.video ? VideoFormat.ClockRate : AudioFormat.ClockRate;
        internal string FormatName => Kind == SDPMediaTypesEnum.video ? VideoFormat.FormatName : AudioFormat.FormatName;
    }
}
