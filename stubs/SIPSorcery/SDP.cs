// Stand-in for SIPSorcery's SDP classes (SIPSorcery.Net): a session description (RFC 8866) parsed into its
// media announcements, their payload formats, ICE credentials and candidates.
namespace SIPSorcery.Net
{
    public enum SDPMediaTypesEnum
    {
        audio,
        video,
        application,
    }

    /// <summary>
    /// One payload format of a media announcement: its payload type, rtpmap ("H264/90000") and fmtp.
    /// </summary>
    public struct SDPAudioVideoMediaFormat
    {
        public int ID { get; }
        public string Rtpmap { get; internal set; }
        public string Fmtp { get; internal set; }
        /// <summary>
        /// Codec name from the rtpmap, e.g. "H264".
        /// </summary>
        public string Name => Rtpmap?.Split('/')[0];

        public SDPAudioVideoMediaFormat(int id, string rtpmap)
        {
            ID = id;
            Rtpmap = rtpmap;
            Fmtp = null;
        }

        /// <summary>
        /// The static payload types (RFC 3551) need no rtpmap line.
        /// </summary>
        internal static string StaticRtpmap(int id) => id switch
        {
            0 => "PCMU/8000",
            8 => "PCMA/8000",
            9 => "G722/8000",
            _ => "",
        };
    }

    /// <summary>
    /// An m= section.
    /// </summary>
    public class SDPMediaAnnouncement
    {
        public SDPMediaTypesEnum Media { get; set; }
        public int Port { get; set; }
        public string Transport { get; set; }
        public string MediaID { get; set; }
        public string ConnectionAddress { get; set; }
        public string Direction { get; set; }
        public string IceUfrag { get; set; }
        public string IcePwd { get; set; }
        public Dictionary<int, SDPAudioVideoMediaFormat> MediaFormats { get; } = new Dictionary<int, SDPAudioVideoMediaFormat>();
        /// <summary>
        /// The a=candidate values, without the "candidate:" prefix.
        /// </summary>
        public List<string> IceCandidates { get; } = new List<string>();
    }

    public class SDP
    {
        public string ConnectionAddress { get; set; }
        public string IceUfrag { get; set; }
        public string IcePwd { get; set; }
        public string DtlsFingerprint { get; set; }
        public List<SDPMediaAnnouncement> Media { get; } = new List<SDPMediaAnnouncement>();

        /// <summary>
        /// Parses a session description; lines it cannot read are skipped, so the result may hold no media.
        /// </summary>
        public static SDP ParseSDPDescription(string sdpDescription)
        {
            var sdp = new SDP();
            SDPMediaAnnouncement media = null;
            foreach (var raw in (sdpDescription ?? "").Split('\n'))
            {
                var line = raw.Trim();
                if (line.Length < 2 || line[1] != '=') continue;
                string value = line[2..];
                switch (line[0])
                {
                    case 'm':
                        var m = value.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        if (m.Length < 3 || !Enum.TryParse(m[0], out SDPMediaTypesEnum kind) || !int.TryParse(m[1].Split('/')[0], out int port))
                        {
                            media = null;
                            continue;
                        }
                        media = new SDPMediaAnnouncement { Media = kind, Port = port, Transport = m[2], ConnectionAddress = sdp.ConnectionAddress };
                        // Only payload types 0, 8 and 9 get a codec name from the m= line in this
                        // stub, and any other id has none until an a=rtpmap line supplies it,
                        // whereas SIPSorcery also knows the other static payload types of RFC
                        // 3551.
                        foreach (var fmt in m.Skip(3))
                            if (int.TryParse(fmt, out int id))
                                media.MediaFormats[id] = new SDPAudioVideoMediaFormat(id, SDPAudioVideoMediaFormat.StaticRtpmap(id));
                        sdp.Media.Add(media);
                        break;
                    case 'c': // c=IN IP4 <address>
                        var c = value.Split(' ');
                        if (c.Length < 3) continue;
                        if (media != null) media.ConnectionAddress = c[2];
                        else sdp.ConnectionAddress = c[2];
                        break;
                    case 'a':
                        ParseAttribute(sdp, media, value);
                        break;
                }
            }
            return sdp;
        }

        private static void ParseAttribute(SDP sdp, SDPMediaAnnouncement media, string attribute)
        {
            int colon = attribute.IndexOf(':');
            string name = colon < 0 ? attribute : attribute[..colon];
            string value = colon < 0 ? null : attribute[(colon + 1)..];
            // Attributes not matched below are dropped in this stub, whereas SIPSorcery's parser
            // keeps unrecognised attributes in extra attribute lists on the session and on each
            // media announcement.
            switch (name)
            {
                case "ice-ufrag":
                    if (media != null) media.IceUfrag = value; else sdp.IceUfrag = value;
                    break;
                case "ice-pwd":
                    if (media != null) media.IcePwd = value; else sdp.IcePwd = value;
                    break;
                case "fingerprint":
                    sdp.DtlsFingerprint = value;
                    break;
                case "mid" when media != null:
                    media.MediaID = value;
                    break;
                case "sendrecv" or "sendonly" or "recvonly" or "inactive" when media != null:
                    media.Direction = name;
                    break;
                case "candidate" when media != null:
                    media.IceCandidates.Add(value);
                    break;
                case "rtpmap" or "fmtp" when media != null && value != null:
                    int space = value.IndexOf(' ');
                    if (space < 0 || !int.TryParse(value[..space], out int id)) return;
                    var format = media.MediaFormats.TryGetValue(id, out var f) ? f : new SDPAudioVideoMediaFormat(id, "");
                    if (name == "rtpmap") format.Rtpmap = value[(space + 1)..];
                    else format.Fmtp = value[(space + 1)..];
                    media.MediaFormats[id] = format;
                    break;
            }
        }
    }
}
