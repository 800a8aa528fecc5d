/*
 * Shared stream lifecycle for the live and playback services, delegating every call to one
 * injected stream generator. A client first calls OpenStream, which creates a stream and returns
 * its GUID with the generator's SDP configuration; PlayStream then starts that GUID, and
 * CloseStream destroys it. GetStreamParameters stands apart from that lifecycle and describes a
 * channel's live stream codecs, and HasAvailableAudio can clear its audio flag.
 */
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.WebServer.Abstractions.Sessions;
using Quasaren.Net.NvRTP.Rtp;
using System;
using System.Threading.Tasks;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using WebServer.Application.Exceptions;
using WebServer.Common;
using WebServer.Infrastructure.Abstractions;
using WebServer.Video;

namespace WebServer.Infrastructure
{
    public abstract class VideoService : IVideoService
    {
        /// <summary>
        /// Set once in the constructor; derived classes read it through StreamGenerator.
        /// </summary>
        private IVideoStreamGenerator _videoStreamer;

        public VideoService(IVideoStreamGenerator videoStreamer) 
        {
            this._videoStreamer = videoStreamer;
        }

        /// <summary>
        /// Streaming thread generator - protected so child classes can read/write
        /// </summary>
        protected IVideoStreamGenerator StreamGenerator
        {
            get
            {
                return _videoStreamer;
            }
        }


        /// <summary>
        /// Opens video stream, reads session socket
        /// </summary>
        public Task<VideoLiveDescDto> OpenStream(VideoStreamDto streamDto, WebVideoType streamType, long operatorId, object param)
        {
            //STEP TWO - get Live stream and create all session
            var videoStreamId = this._videoStreamer.CreateStream(streamDto.ChannelId, streamDto.IsPreview, streamType, operatorId);

            var videoStreamSource = _videoStreamer.GetStreamSource(videoStreamId);

            // The new source is initialized with the caller's param before SDP setup, and
            // PlayStream passes its own param to Initialize again before playing.
            videoStreamSource.Initialize(param);

            // The client's offer arrives Base64-encoded; a malformed value decodes to null through
            // Base64ToString, so Setup receives a null offer instead of the call failing here.
            _videoStreamer.Setup(videoStreamId, sdpOffer: Base64Converter.Base64ToString(streamDto.SdpBase64));

            byte[] sdpbuffer = _videoStreamer.GetStreamConfiguration(videoStreamId);
            // The generator's SDP bytes go back Base64-encoded, or as an empty string when it
            // returns none.
            string base64SdpStr = sdpbuffer != null ? Convert.ToBase64String(sdpbuffer) : "";

            return Task.FromResult(new VideoLiveDescDto
            {
                ChannelId = streamDto.ChannelId,
                IsPreview = streamDto.IsPreview,
                VideoId = videoStreamId,
                SdpBase64 = base64SdpStr
            });
        }


        /// <summary>
        /// Starts  requested live stream -> base class
        /// </summary>
        public Task<bool> PlayStream(Guid videoId,  object param)
        {
            // An unknown video ID returns false at once, without using the thread pool; a known ID
            // has Play run on a worker thread.
            var stream = _videoStreamer.GetStreamSource(videoId);
            if(stream != null)
            {
                //initialize node if not initialized
                stream.Initialize(param);
            }
            else
            {
                return Task.FromResult(false);
            }
            
            return Task.Run(() =>
            {
                return _videoStreamer.Play(videoId);               
            });
        }
        /// <summary>
        /// Reports true once Destroy finishes; an exception from Destroy comes out through the
        /// await instead.
        /// </summary>
        public async Task<bool> CloseStream(Guid videoId)
        {
            await Task.Run(() =>
            {
                _videoStreamer.Destroy(videoId);
            });
            return true;
        }

        /// <summary>
        /// Returns stream parameters
        /// </summary>
        public Task<StreamParametersDto> GetStreamParameters(long channelId, bool isPreview, long operatorId)
        {
            return Task.Run(() =>
            {
                // A null live stream gives null parameters; a non-null stream that is not an
                // ICameraStream makes the explicit cast throw.
                StreamDescribe? streamDescribe = ((ICameraStream)_videoStreamer.GetLiveStream(channelId, isPreview, operatorId))?.StreamInfo;

                if (streamDescribe != null)
                {
                    // Each flag compares its codec with None; the resolution joins width and
                    // height with x, so 1920 and 1080 give 1920x1080.
                    var result = new StreamParametersDto
                    {
                        IsAudio = streamDescribe.AudioCodec != MediaCodecCapabilties.None,
                        IsVideo = streamDescribe.VideoCodec != MediaCodecCapabilties.None,
                        VideoCodec = streamDescribe.VideoCodec.ToString(),
                        AudioCodec = streamDescribe.AudioCodec.ToString(),
                        VideoResolution = $"{streamDescribe.VideoWidth}x{streamDescribe.VideoHeight}"
                    };

                    // Audio that the stream description reports is still turned off when the
                    // device's RTP source has RTSP audio disabled; AudioParams are filled only if
                    // audio survives this check.
                    if (!HasAvailableAudio(channelId, isPreview))
                    {
                        result.IsAudio = false;
                    }

                    if (result.IsAudio == true)
                    {
                        result.AudioParams = new AudioParamsDto
                        {
                            SampleRate = streamDescribe.AudioSampling,
                            Channels = 1, // this value is always present
                            Bits = streamDescribe.AudioBits
                        };
                    }
                    return result;
                }
                return null;
            });
        }

        /// <summary>
        /// Returns false only when the device is an ICamera whose chosen stream (StreamDivision for
        /// preview, StreamMain otherwise) is an IRtpMediaSource with RTSPAudioStreamEnable off. A
        /// missing device, a non-camera device, a null stream or a non-RTP stream all count as
        /// audio available.
        /// </summary>
        private bool HasAvailableAudio(long channelId, bool isPreview)
        {

            var cameraObject = Quasaren.Common.Root.BaseQuasarenRoot?.Devices.GetById((int)channelId);

            if (cameraObject != null)
            {
                if (cameraObject is ICamera)
                {
                    var streamDivisionCamera = isPreview ?
                        (cameraObject as ICamera).StreamDivision :
                        (cameraObject as ICamera).StreamMain;

                    if (streamDivisionCamera != null)
                    {
                        if (streamDivisionCamera is IRtpMediaSource)
                        {
                            if (!(streamDivisionCamera as IRtpMediaSource).RTSPAudioStreamEnable)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

    }
}
