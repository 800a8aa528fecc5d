/*
 * Wraps a frame source as a send-only WebRTC peer that streams its video, and audio when the
 * format is supported. GetStreamConfig/GetOffer build the peer connection and return a local SDP
 * offer, and SetAnswer/Initialize then apply the remote answer. SetOffer instead parses a remote
 * offer, builds the connection and applies the offer as the remote description, while SetICE adds
 * remote candidates. Once the connection reports connected, a long-running loop pulls frames while
 * Play has set the playing flag and records the last frame time that IsAlive reads. A failed
 * connection is closed, and a closed one runs Close.
 */
using Seldelor.Utilities.Date;
using Common.Extension;
using Microsoft.Extensions.Logging;
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices.Camera;
using TalraRo;
using TalraRo.Server;
using Serilog;
using Serilog.Extensions.Logging;
using SIPSorcery;
using SIPSorcery.Net;
using SIPSorcery.Sys;
using SIPSorceryMedia.Abstractions;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using NetworkInterface = System.Net.NetworkInformation.NetworkInterface;

namespace WebServer.Video;

public abstract class RTC_Stream : IWebStreamSource
{
    /// <summary>
    /// Builds the shared logger once per type and also passes the Serilog factory to SIPSorcery's
    /// LogFactory, so the library's own logging goes through the same factory.
    /// </summary>
    static RTC_Stream()
    {
        logger = AddConsoleLogger();
    }

    public bool IsClosed
    {
        get
        {
            // True while no peer connection exists yet, so a fresh stream reads as closed until an
            // offer or answer creates one.
            return _pc?.IsClosed ?? true;
        }
    }
    public bool IsAlive
    {
        get
        {
            // False after Close, or once _timeLastFrame has timed out against 10000 ms. Because
            // _timeLastFrame starts at construction, a stream that never sends a frame reads as
            // dead about 10 s after it is created.
            if (_isClosed || _timeLastFrame.IsTimeout(10000))
                return false;
            else
                return true;
        }
    }
    public ICameraStream Camera
    {
        get
        {
            return _ls?.Stream;
        }
    }
    /// <summary>
    /// Read on every access; the default applies when the settings manager or its configured value
    /// is null.
    /// </summary>
    static string STUN_URL => Quasaren.Common.Root.ApplicationSettingsManager?.Configuration.StunServerUrl ?? Quasaren.Net.ApplicationServers.Common.ApplicationConfiguration.DefaultStunServerUrl;
    static string PING_ADDRESS => Quasaren.Common.Root.ApplicationSettingsManager?.Configuration.PingAddress ?? Quasaren.Net.ApplicationServers.Common.ApplicationConfiguration.DefaultPingAddress;
    readonly DateTime _createTime = DateTime.Now;
    /// <summary>
    /// Refreshed by the send loop on each frame and by KeepAlive; IsAlive reads it.
    /// </summary>
    DateTime _timeLastFrame = DateTime.Now;
    /// <summary>
    /// When true, the send loop refreshes _timeLastFrame itself once it is 1 s stale, so a playing
    /// stream stays alive even when the source yields no frames.
    /// </summary>
    bool _keepAlive = false;
    public RTC_Stream(IStreamSource ss, bool keepAlive = false)
    {
        _ls = ss;
        _keepAlive = keepAlive;
    }

    public void KeepAlive()
    {
        _timeLastFrame = DateTime.Now;
    }

    /// <summary>
    /// fps * 100 &lt; 1 means below 0.01 fps, which includes 0 before any statistics exist, and
    /// gives the 3000 fallback. Otherwise the 90 kHz step is truncated: 30 fps gives 3000 and 29.97
    /// fps gives 3003.
    /// </summary>
    uint CalculateDuration(double fps)
    {
        double raw = fps * 100.0d;

        if (raw < 1)
        {
            return 3000;
        }

        uint duration = (uint)(90000.0d / fps);

        return duration;
    }

    /// <summary>
    /// Scales the time elapsed since DateTime.MinValue to clock units, so each millisecond adds 90
    /// units at 90000 Hz.
    /// </summary>
    uint CalculateRtpTimestamp(DateTime time, int frequency = 90000)
    {
        TimeSpan span = time - DateTime.MinValue;
        uint ts = (uint)(span.TotalMilliseconds * frequency / 1000.0);
        return ts;
    }

    static Microsoft.Extensions.Logging.ILogger logger;
    private static Microsoft.Extensions.Logging.ILogger AddConsoleLogger()
    {
        var serilogLogger = new LoggerConfiguration()
            .Enrich.FromLogContext()
            .MinimumLevel.Debug()
            .CreateLogger();

        var factory = new SerilogLoggerFactory(serilogLogger);

        LogFactory.Set(factory);
        return factory.CreateLogger($"QuasarenService");
    }

    RTCPeerConnection _pc;

    private IStreamSource _ls;
    private SDP _remoteOffer;
    /// <summary>
    /// Returns the first format, across every media section of the parsed remote offer, whose
    /// rtpmap contains the codec name. With no offer or no match, the result is the default value
    /// with ID 0.
    /// </summary>
    SDPAudioVideoMediaFormat FindCodecFormat(string codec)
    {
        SDPAudioVideoMediaFormat format = _remoteOffer?.Media
            .SelectMany(x => x.MediaFormats.Values)
            .Where(f => f.Rtpmap.Contains(codec))
            .FirstOrDefault() ?? default;

        return format;
    }

    /// <summary>
    /// The codec name comes from the enum's ToString. A found ID of 0 falls back to the fixed
    /// payload IDs. Any codec other than H264 or H265 leaves VideoFormat.Empty, which stops peer
    /// connection setup.
    /// </summary>
    VideoFormat GetVideoForamt(StreamDescribe streamInfo)
    {
        VideoFormat vf = VideoFormat.Empty;
        SDPAudioVideoMediaFormat codec = FindCodecFormat(streamInfo.VideoCodec.ToString());
        switch (streamInfo.VideoCodec)
        {
            case Quasaren.Common.Enums.VideoCodecType.H264:
                vf = new VideoFormat(VideoCodecsEnum.H264, codec.ID != 0 ? codec.ID : 104);
                vf.Parameters = "packetization-mode=1";
                break;
            case Quasaren.Common.Enums.VideoCodecType.H265:
                vf = new VideoFormat(VideoCodecsEnum.H265, codec.ID != 0 ? codec.ID : 118);
                break;
        }
        return vf;
    }

    AudioFormat GetAudioFormat(StreamDescribe streamInfo)
    {
        // G.711 A-law and µ-law map to static payload types 8 and 0, at 8000 Hz mono. Any other
        // codec returns Empty, and the connection then carries video only.
        switch (streamInfo.AudioCodec)
        {
            case Quasaren.Common.Enums.AudioCodecType.G711a:
                return new AudioFormat(AudioCodecsEnum.PCMA, 8, 8000, 1);
            case Quasaren.Common.Enums.AudioCodecType.G711u:
                return new AudioFormat(AudioCodecsEnum.PCMU, 0, 8000, 1);
        }
        return AudioFormat.Empty;
    }

    /// <summary>
    /// Collects the IPv4 addresses of interfaces that are up and not loopback; the list is empty
    /// when none qualify.
    /// </summary>
    List<string> GetLocalIPAddress()
    {
        List<string> result = new List<string>();
        var interfaces = NetworkInterface.GetAllNetworkInterfaces();

        foreach (var ni in interfaces)
        {
            if (ni.OperationalStatus != OperationalStatus.Up ||
            ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                continue;

            var ipProps = ni.GetIPProperties();
            foreach (var addr in ipProps.UnicastAddresses)
            {
                if (addr.Address.AddressFamily == AddressFamily.InterNetwork &&
                    !IPAddress.IsLoopback(addr.Address))
                {
                    result.Add(addr.Address.ToString());
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Sends one ICMP echo with a 500 ms timeout, blocking the caller for up to that long. Any
    /// exception counts as offline.
    /// </summary>
    bool IsConnectedToInternet()
    {
        try
        {
            using (var ping = new Ping())
            {
                var reply = ping.Send(PING_ADDRESS, 500);
                return reply.Status == IPStatus.Success;
            }
        }
        catch
        {
            return false;
        }
    }

    public List<RTCIceServer> GetIceServers()
    {
        List<RTCIceServer> list = new List<RTCIceServer>();
        // The configured STUN server (the StunServerUrl setting) is always listed first.
        list.Add(new RTCIceServer() { urls = STUN_URL });

        // Offline, each local IPv4 address is added as its own STUN entry on port 21250.
        if (!IsConnectedToInternet())
        {
            foreach (string ip in GetLocalIPAddress())
                list.Add(new RTCIceServer() { urls = $"stun:{ip}:21250" });
        }
        return list;
    }

    protected abstract DataFrame GetInitDataFrame();

    static object syncPeer = new object();
    /// <summary>
    /// Returns false when a connection already exists or the video format is empty, and _pc then
    /// stays null. Throws TimeoutException when ICE gathering does not complete within the delay
    /// below.
    /// </summary>
    async Task<bool> InitializePeerConnection(IStreamSource src)
    {
        if (_pc != null)
            return false;

        DataFrame first = GetInitDataFrame();
        VideoFormat vf = GetVideoForamt(src.StreamInfo);
        AudioFormat af = GetAudioFormat(src.StreamInfo);
        if (!vf.IsEmpty())
        {
            var iev = GetIceServers();
            RTCConfiguration config = new RTCConfiguration()
            {
                iceServers = GetIceServers(),
                X_ICEIncludeAllInterfaceAddresses=true
            };

            // syncPeer is static, so peer connection construction is serialised across all
            // instances. RTP sockets are taken from ports 20000–21000.
            lock (syncPeer)
            {
                _pc = new RTCPeerConnection(config, 0, new PortRange(20000, 21000));
            }

            MediaStreamTrack videoTrack = new MediaStreamTrack(vf, MediaStreamStatusEnum.SendOnly);
            _pc.addTrack(videoTrack);
            if (!af.IsEmpty())
            {
                MediaStreamTrack audioTrack = new MediaStreamTrack(af, MediaStreamStatusEnum.SendOnly);
                _pc.addTrack(audioTrack);
            }
        }
        else
        {
            return false;
        }
        _pc.onconnectionstatechange += async (state) =>
        {
            if (state == RTCPeerConnectionState.connected)
            {
                // LongRunning gives the loop its own thread. The loop ends only when the
                // connection closes, and the handler stays awaiting it until then.
                await Task.Factory.StartNew(() =>
                {
                    uint ts = 0;
                    uint tsa = 0;
                    CameraStats stats = new CameraStats();
                    // A paused stream sleeps 10 ms per pass and an empty read sleeps 5 ms. An
                    // exception is written to debug output and followed by a 100 ms sleep before
                    // the next pass.
                    while (!_pc.IsClosed)
                    {
                        if (_isPlaying)
                        {
                            DataFrame df = _ls.NextFrame();
                            try
                            {
                                if (df != null)
                                {
                                    stats.UpdateStreamStatistics(df);
                                    _timeLastFrame = DateTime.Now;
                                    if (df.IsVideoFrame)
                                    {
                                        // Per-frame video timestamp step is 90000 / fps, so 25 fps
                                        // gives 3600.
                                        ts = CalculateDuration(stats.VideoFPSAverage);
                                        _pc.SendVideo(ts, df.data);
                                    }
                                    else if (df.IsAudioFrame && _pc.AudioLocalTrack != null)
                                    {
                                        // Both local track clocks are converted to milliseconds so
                                        // that audio drift against video can be measured.
                                        int cts = (int)_pc.AudioLocalTrack.Timestamp.ToDurationMillisecondsInt((int)df.AudioHeader.SamplingFrequency);
                                        int cvtc = (int)_pc.VideoLocalTrack.Timestamp.ToDurationMillisecondsInt(90000);
                                        int diff = cts - cvtc;
                                        double fpsAvg = stats.AudioFPSAverage;
                                        double dur = fpsAvg > 0 ? (1000.0d / fpsAvg) : 10.0d;

                                        // The drift adjusts the audio frame duration. At 50 fps
                                        // the base is 20 ms. Audio more than 50 ms ahead gives 10
                                        // ms, 60 ms behind gives 40 ms, and 250 ms behind uses 250
                                        // ms. The duration is then converted at the frame's
                                        // sampling rate.
                                        if (diff > 50) dur /= 2.0;
                                        else if (diff < -200) dur = Math.Abs(diff);
                                        else if (diff < -50) dur *= 2.0;
                                        tsa = dur.ToRtpUnits((int)df.AudioHeader.SamplingFrequency);
                                        _pc.SendAudio(tsa, df.data);
                                    }
                                }
                                else
                                    Thread.Sleep(5);

                                if (_keepAlive)
                                {
                                    if (_timeLastFrame.IsTimeout(1000))
                                        KeepAlive();
                                }
                            }
                            catch (Exception ex)
                            {
                                Debug.WriteLine(ex);
                                Thread.Sleep(100);
                            }
                        }
                        else
                            Thread.Sleep(10);
                    }
                }, TaskCreationOptions.LongRunning);
            }
            else if (state == RTCPeerConnectionState.failed)
            {
                // Closing here raises the closed state, and that state runs Close.
                _pc.Close("ice disconnection");
            }
            else if (state == RTCPeerConnectionState.closed)
            {
                Close();
            }
        };

        _pc.OnReceiveReport += (re, media, rr) => logger.LogDebug($"RTCP Receive for {media} from {re}\n{rr.GetDebugSummary()}");
        _pc.OnSendReport += (media, sr) => logger.LogDebug($"RTCP Send for {media}\n{sr.GetDebugSummary()}");
        _pc.GetRtpChannel().OnStunMessageReceived += (msg, ep, isrelay) => logger.LogDebug($"STUN {msg.Header.MessageType} received from {ep}.");
        _pc.oniceconnectionstatechange += (state) => logger.LogDebug($"ICE connection state change to {state}.");

        // The completion source is set only when gathering reports complete and is raced against a
        // 5-second delay. The handler is removed in finally, so a later state change no longer
        // reaches this attempt.
        var tcs = new TaskCompletionSource();
        Action<RTCIceGatheringState> del = state =>
        {
            if (state == RTCIceGatheringState.complete)
            {
                tcs.TrySetResult();
            }
        };

        _pc.onicegatheringstatechange += del;

        try
        {
            var timeoutTask = Task.Delay(TimeSpan.FromSeconds(5));
            var completedTask = await Task.WhenAny(tcs.Task, timeoutTask);

            if (completedTask == timeoutTask)
            {
                throw new TimeoutException("ICE gathering did not complete within 10 seconds.");
            }
        }
        finally
        {
            _pc.onicegatheringstatechange -= del;
        }
        return true;
    }

    /// <summary>
    /// Blocks on GetOffer. Returns UTF-8 SDP bytes, or null when no connection could be built.
    /// Failures surface wrapped in an AggregateException.
    /// </summary>
    public byte[] GetStreamConfig() => GetOffer().Result;

    public async void SetOffer(string offer)
    {
        RTCSessionDescriptionInit desc = new RTCSessionDescriptionInit();
        desc.type = RTCSdpType.offer;
        desc.sdp = offer;
        // Parsed before InitializePeerConnection so that FindCodecFormat can take payload IDs from
        // this offer.
        _remoteOffer = SDP.ParseSDPDescription(offer);

        bool inited;
        try
        {
            inited = await InitializePeerConnection(_ls);
        }
        catch (TimeoutException ex)
        {
            // A gathering timeout closes the partly built connection and leaves the offer
            // unapplied.
            logger.LogWarning($"Peer connection setup failed, {ex.Message}");
            _pc?.Close("ice gathering timeout");
            return;
        }
        if (_pc == null)
            return;

        _pc.onicecandidate += iceCandidate =>
        {
            if (_pc.signalingState == RTCSignalingState.have_remote_offer || _pc.signalingState == RTCSignalingState.stable)
            {
            }
        };

        // Also runs when a connection already existed, because only _pc being null stops this
        // method.
        SetDescriptionResultEnum result = _pc.setRemoteDescription(desc);
        if (result != SetDescriptionResultEnum.OK)
        {
            logger.LogWarning($"Failed to set remote description, {result}.");
            // The close raises the closed state, so the stream's Close runs too.
            _pc.Close("failed to set remote description");
        }
    }

    /// <summary>
    /// Polls every 100 ms until ICE gathering completes or the connection closes. It then creates
    /// an offer, sets it as the local description and returns its SDP as UTF-8.
    /// </summary>
    async Task<byte[]> GetAnswer()
    {
        await Task.Run(async () =>
        {
            while (_pc.iceGatheringState != RTCIceGatheringState.complete)
            {
                await Task.Delay(100);
                if (_pc.IsClosed)
                    break;
            }
        });
        RTCSessionDescriptionInit offerSdp = _pc.createOffer(null);
        await _pc.setLocalDescription(offerSdp).ConfigureAwait(false);

        return Encoding.UTF8.GetBytes(offerSdp.sdp);
    }

    async Task<byte[]> GetOffer()
    {
        // The peer connection is created on the first call only; a stream that gets none (video
        // neither H264 nor H265) has no offer.
        bool inited = _pc == null ? await InitializePeerConnection(_ls) : false;
        if (_pc == null)
            return null;

        // Created with no options and set locally before being returned as UTF-8 bytes.
        RTCSessionDescriptionInit offerSdp = _pc.createOffer(null);
        await _pc.setLocalDescription(offerSdp).ConfigureAwait(false);

        return Encoding.UTF8.GetBytes(offerSdp.sdp);
    }

    /// <summary>
    /// Applies the text as the remote answer and ignores the result. _pc must already exist, so
    /// GetOffer or GetStreamConfig has to run first.
    /// </summary>
    public async void SetAnswer(string offer)
    {
        RTCSessionDescriptionInit sdp = new RTCSessionDescriptionInit() { type = RTCSdpType.answer, sdp = offer };
        _pc.setRemoteDescription(sdp);
    }

    /// <summary>
    /// Candidate text that fails to parse is ignored. _pc must already exist.
    /// </summary>
    public async void SetICE(string ice)
    {
        if (RTCIceCandidateInit.TryParse(ice, out var iceCandidateInit))
        {
            _pc.addIceCandidate(iceCandidateInit);
        }
    }

    bool _isPlaying = false;
    /// <summary>
    /// Sets the flag the send loop polls and returns true on both paths. _pc must exist.
    /// </summary>
    public virtual bool Play()
    {
        _isPlaying = true;
        if (_pc.connectionState == RTCPeerConnectionState.connected)
        {
            return true;
        }
        return _isPlaying;
    }

    /// <summary>
    /// The send loop keeps running but pulls no frames. Its keep-alive refresh runs only while
    /// playing, so IsAlive drops 10 s later unless KeepAlive is called.
    /// </summary>
    public virtual bool Stop()
    {
        _isPlaying = false;
        return true;
    }

    bool _isClosed = false;
    /// <summary>
    /// Setting _isClosed makes IsAlive false at once.
    /// </summary>
    public virtual void Close()
    {
        _pc?.Close("server request");
        _isClosed = true;
    }

    /// <summary>
    /// A string parameter is taken as the remote answer SDP, and anything else is ignored. The
    /// method returns true in every case.
    /// </summary>
    public bool Initialize(object param)
    {
        if (param is string offer)
        {
            SetAnswer(offer);
        }
        return true;
    }
}
