/*
 * Drives live streaming end to end through LiveStreamController. One test writes an MSE stream as
 * fragmented MP4 into the response body. Another answers an RTC stream's SDP offer from a local
 * UDP socket, which then receives RTP. A third checks that a camera outside the user's group gets
 * no stream. Streams are created with CreateLiveStream, found again by VideoId from another
 * controller instance, and released with CloseStream, while Mp4Boxes walks the written bytes to
 * list their top-level box types.
 */
using System.Text;
using Microsoft.AspNetCore.Mvc;
using WebServer.API.Controllers;
using WebServer.Application.DTO;
using WebServer.Infrastructure.Abstractions;
using WebServer.Video;
using Xunit;

namespace WebServer.Tests.Web
{
    [Collection("Library data")]
    public class LiveStreamTests
    {
        [Fact]
        public async Task MseLiveStreamWritesAFragmentedMp4OfTheCamera()
        {
            using var stack = new WebStack();
            stack.Device.RunAllCameras();
            var open = stack.Controller<LiveStreamController>();

            var desc = await open.CreateLiveStream(WebVideoType.MSE, new VideoStreamDto { ChannelId = stack.Camera.QuasarenId });
            // For MSE the SdpBase64 field carries a MIME type with its codecs instead of an SDP.
            Assert.StartsWith("video/mp4; codecs=\"avc1.", Encoding.UTF8.GetString(Convert.FromBase64String(desc.SdpBase64)));
            var info = (StreamParametersDto)((OkObjectResult)await open.GetStreamParameters(stack.Camera.QuasarenId, false)).Value;
            Assert.Equal((true, "H264", false), (info.IsVideo, info.VideoCodec, info.IsAudio));

            // A second controller plays the stream opened by the first, so the stream is held by
            // the shared services under its VideoId, not by a controller.
            var play = stack.Controller<LiveStreamController>();
            using var aborted = new CancellationTokenSource();
            // The test ends playback by cancelling this token.
            play.HttpContext.RequestAborted = aborted.Token;
            // The cast relies on the stack giving each controller a MemoryStream as its response
            // body.
            var body = (MemoryStream)play.Response.Body;
            // Not awaited yet: playback runs while the loop below polls the body.
            var playing = play.PlayLiveStreamMSE(desc.VideoId);
            // Waits at most 100 × 50 ms, about 5 s, for two moof boxes. Mp4Boxes lists only
            // complete boxes, so a second moof means the first moof and its mdat are fully
            // written.
            for (int i = 0; i < 100 && Mp4Boxes(body).Count(b => b == "moof") < 2; i++)
                await Task.Delay(50);
            aborted.Cancel();

            // After cancellation the action still ends with a plain OkResult.
            Assert.IsType<OkResult>(await playing);
            Assert.Equal("video/mp4", play.Response.ContentType);
            var boxes = Mp4Boxes(body);
            // The stream opens with ftyp and moov before the first fragment's moof and mdat.
            Assert.Equal(new[] { "ftyp", "moov", "moof", "mdat" }, boxes.Take(4));

            Assert.IsType<OkObjectResult>(await open.CloseStream(desc.VideoId));
            // Once the stream is closed, the generator has no source for that VideoId.
            Assert.Null(stack.Service<IVideoLiveStreamGenerator>().GetStreamSource(desc.VideoId));
        }

        [Fact]
        public async Task RtcLiveStreamOffersTheCameraAndSendsRtpToTheAnsweringPeer()
        {
            using var stack = new WebStack();
            // A camera that has sent no H264 or H265 yet gets no peer connection and an empty offer.
            var idle = await stack.Controller<LiveStreamController>().CreateLiveStream(WebVideoType.RTC, new VideoStreamDto { ChannelId = stack.Camera.QuasarenId });
            Assert.Equal("", idle.SdpBase64);
            stack.Device.RunAllCameras();
            // Port 0 lets the operating system pick a free loopback port, and that port is written
            // into the answer.
            using var peer = new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
            var controller = stack.Controller<LiveStreamController>();

            var desc = await controller.CreateLiveStream(WebVideoType.RTC, new VideoStreamDto { ChannelId = stack.Camera.QuasarenId });
            var offer = Encoding.UTF8.GetString(Convert.FromBase64String(desc.SdpBase64));
            // The payload type comes from the offer's H264 rtpmap line and is echoed in the
            // answer; for example, a=rtpmap:96 H264/90000 gives 96.
            var payload = System.Text.RegularExpressions.Regex.Match(offer, @"a=rtpmap:(\d+) H264/90000").Groups[1].Value;
            Assert.Contains("m=video", offer);
            Assert.NotEmpty(payload);
            // A minimal SDP answer: the media line points at the peer's port with the offered
            // payload type, and recvonly marks the peer as receive-only.
            var answer = $"v=0\r\no=- 1 1 IN IP4 127.0.0.1\r\ns=-\r\nt=0 0\r\nm=video {((System.Net.IPEndPoint)peer.Client.LocalEndPoint).Port} RTP/AVP {payload}\r\n"
                + $"c=IN IP4 127.0.0.1\r\na=rtpmap:{payload} H264/90000\r\na=recvonly\r\n";

            desc.SdpBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(answer));
            Assert.IsType<OkResult>(await controller.PlayLiveStream(desc.VideoId, desc));
            // Waits up to five seconds for the first RTP packet.
            var packet = (await peer.ReceiveAsync().WaitAsync(TimeSpan.FromSeconds(5))).Buffer;
            // In an RTP header the top two bits of the first byte hold the version, 2, and the low
            // seven bits of the second byte hold the payload type, which must match the negotiated
            // one.
            Assert.Equal((2, int.Parse(payload)), (packet[0] >> 6, packet[1] & 0x7f));

            Assert.IsType<OkObjectResult>(await controller.CloseStream(desc.VideoId));
        }

        [Fact]
        public async Task StreamOfACameraOutsideTheUsersGroupIsNotOpened()
        {
            using var stack = new WebStack();
            var open = stack.Controller<LiveStreamController>();

            // The generator gives no stream for the camera, and OpenStream then initializes a source that is not there.
            await Assert.ThrowsAsync<NullReferenceException>(() => open.CreateLiveStream(WebVideoType.MSE, new VideoStreamDto { ChannelId = stack.Hidden.QuasarenId }));
            // For the same camera, the stream parameters come back as a bad request.
            Assert.IsType<BadRequestResult>(await open.GetStreamParameters(stack.Hidden.QuasarenId, false));
        }

        /// <summary>Types of the top-level MP4 boxes written so far.</summary>
        internal static List<string> Mp4Boxes(MemoryStream body)
        {
            var data = body.ToArray();
            var types = new List<string>();
            // A box header needs at least 8 bytes: a 4-byte size followed by a 4-byte type.
            for (long at = 0; at + 8 <= data.Length;)
            {
                // The size is read as big-endian and unsigned; bytes 00 00 00 18 give 24, so the
                // next box starts 24 bytes further on.
                long size = (uint)(data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]);
                // The walk stops at sizes under 8, which includes the special sizes 0 and 1, and
                // at boxes not yet fully written, so only complete boxes are listed.
                if (size < 8 || at + size > data.Length)
                    break;
                types.Add(Encoding.ASCII.GetString(data, (int)at + 4, 4));
                at += size;
            }
            return types;
        }
    }
}
