/*
 * Covers Welrinix fisheye devices and their CGI PTZ timer requests. The first test checks that a
 * fisheye model creates one fisheye camera per channel, each with PTZ and fisheye flags set.
 * Exchange serves exactly one request on a local HttpListener, answering with a fixed UTF-8 body.
 * It points a device at it with a login holding a space and a password holding an ampersand, and
 * returns the raw request URL together with the device's reply. The request tests assert the
 * URL-escaped credentials, the query layout and that non-ASCII text in the reply comes back
 * intact.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Quasaren.Common.Base;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.PTZ;
using Quasaren.Devices.WELRINIX;
using Xunit;

namespace WebServer.Tests.Welrinix;

public class WelrinixTests
{
    /// <summary>
    /// Minimal concrete model: no first base argument, a chosen channel count and a fixed device
    /// type.
    /// </summary>
    private class FisheyeModel : WelrinixFisheyeDevice
    {
        public FisheyeModel(int channels) : base(null, channels) { }
        public override DeviceType Type => DeviceType.RtspDevice;
    }

    [Fact]
    public void Fisheye_device_creates_fisheye_cameras_with_ptz_enabled()
    {
        var device = new FisheyeModel(2);

        Assert.Equal(2, device.Cameras.Count);
        for (int i = 0; i < 2; i++)
        {
            var camera = Assert.IsType<WelrinixFisheyeCamera>(device.Cameras[i]);
            // Channel numbers are zero-based, matching the camera's index.
            Assert.Equal(i, camera.ChannelNumber);
            Assert.Same(device, camera.Device);
            Assert.True(((ICameraPTZ)camera).EnabledPtz);
            Assert.True(((ICameraPTZ)camera).IsFisheye);
        }
    }

    private static async Task<(string query, string reply)> Exchange(Func<WelrinixDevice, string> send)
    {
        // A probe listener finds a free port, which is released before HttpListener takes it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        // The server task handles one request and returns its raw URL.
        var served = Task.Run(async () =>
        {
            var ctx = await listener.GetContextAsync();
            string query = ctx.Request.RawUrl;
            byte[] body = Encoding.UTF8.GetBytes("ptzTimer=ok ñ");
            ctx.Response.OutputStream.Write(body);
            ctx.Response.Close();
            return query;
        });
        var device = new FisheyeModel(1) { Address = new AddressIP("127.0.0.1"), WWWPort = port, Login = "ad min", Password = "p&ss" };
        // The send call is synchronous, so it runs on the thread pool while the listener task
        // answers.
        string reply = await Task.Run(() => send(device));
        return (await served, reply);
    }

    [Fact]
    public async Task PTZ_timer_get_request_reaches_the_device_web_port_and_returns_its_reply()
    {
        var (query, reply) = await Exchange(d => WelrinixHttpCgi.Send_GetPTZTimer_Request(d, "type=PTZTimer&cameraID=1"));

        // The get request puts the escaped credentials and action=get first, followed by the
        // caller's query as given.
        Assert.Equal("/cgi-bin/param.cgi?userName=ad%20min&password=p%26ss&action=get&type=PTZTimer&cameraID=1", query);
        Assert.Equal("ptzTimer=ok ñ", reply);
    }

    [Fact]
    public async Task PTZ_timer_set_request_appends_its_parameters_after_the_camera()
    {
        var (query, reply) = await Exchange(d => WelrinixHttpCgi.Send_SetPTZTimer_Request(d, "&enable=1&time=30"));

        // The set request adds the type and camera ID itself, then appends the caller's
        // parameters, which carry their own leading ampersand.
        Assert.Equal("/cgi-bin/param.cgi?userName=ad%20min&password=p%26ss&action=set&type=PTZTimer&cameraID=1&enable=1&time=30", query);
        Assert.Equal("ptzTimer=ok ñ", reply);
    }
}
