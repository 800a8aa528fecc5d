/*
 * Checks the licence setting's visibility and runs the real web server. The first test uses
 * TypeDescriptor to show that LicenseAccepted is hidden from the settings grid while ApiPort is
 * shown. The second starts the server on a free loopback port with a licence stub allowing one web
 * client. It logs in over HTTP and calls Users/Me with the bearer token, then opens the
 * notifications WebSocket with the token in the query. It then logs out, expecting an Update
 * notification carrying that token and a "Session expired" answer for the old token. The server is
 * stopped in a finally block so a failing assertion still shuts it down.
 */
using System.ComponentModel;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using MediatR;
using Quasaren.Common.Interfaces.Licenses;
using Quasaren.Common.WebServer.Abstractions;
using Quasaren.Common.WebServer.Abstractions.Sessions;
using Quasaren.Net.ApplicationServers.Common;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace WebServer.Tests.Web
{
    [Collection("Library data")]
    public class WebServerTests
    {
        [Fact]
        public void LicenseAcceptedIsNoRowOfTheServersSettingsGrid()
        {
            // Filtering on BrowsableAttribute.Yes also keeps properties without the attribute,
            // since browsable is the default; only properties marked non-browsable drop out.
            var rows = TypeDescriptor.GetProperties(typeof(ApplicationConfiguration), new Attribute[] { BrowsableAttribute.Yes }).Cast<PropertyDescriptor>().Select(p => p.Name);
            Assert.Contains("ApiPort", rows);
            Assert.DoesNotContain("LicenseAccepted", rows);
        }

        [Fact]
        public async Task LicensedWebServerLogsInServesTheApiAndNotifiesTheEndOfASession()
        {
            using var stack = new WebStack();
            var settings = QRoot.ApplicationSettingsManager.Configuration;
            settings.LicenseAccepted = true;
            settings.ApiPort = FreePort();
            // The same settings object fills two constructor parameters.
            var server = new WebServer.API.WebServer(stack.Service<Seldelor.Utilities.Logger.ILogger>(), stack.Service<ICertificateProvider>(),
                stack.Service<ICertificateServerSettings>(), settings, stack.Mediator, new OneClient(), stack.Service<IWebAppSessionManager>(),
                settings, stack.Service<IGroupConfigurationProvider>());
            using var http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{settings.ApiPort}/") };
            await server.Run();
            try
            {
                // Until retries while the connection fails, covering the time before the server
                // starts listening.
                var login = await Until(() => http.PostAsync("api/Auth/Login", Json(new { userName = "anna", password = WebStack.Password })));
                var token = JsonSerializer.Deserialize<string>(await login.Content.ReadAsStringAsync());
                http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                // The response uses camelCase property names, hence "login".
                var me = JsonSerializer.Deserialize<JsonElement>(await http.GetStringAsync("api/Users/Me"));
                Assert.Equal("anna", me.GetProperty("login").GetString());
                Assert.True(server.AppIsRunning);

                using var socket = new ClientWebSocket();
                await socket.ConnectAsync(new Uri($"ws://127.0.0.1:{settings.ApiPort}/ws/notifications?access_token={token}"), CancellationToken.None);
                // A short pause before logging out, so the socket is in place when the session
                // ends.
                await Task.Delay(200);
                Assert.Equal(HttpStatusCode.OK, (await http.PostAsync("api/Auth/Logout", null)).StatusCode);
                var buffer = new byte[1024];
                // The receive gives up after five seconds, and the whole message must fit the
                // 1024-byte buffer.
                var received = await socket.ReceiveAsync(buffer, new CancellationTokenSource(5000).Token);
                var notification = JsonSerializer.Deserialize<JsonElement>(Encoding.UTF8.GetString(buffer, 0, received.Count));
                Assert.Equal(("Update", token), (notification.GetProperty("Type").GetString(), notification.GetProperty("Message").GetString()));

                // The token of a session that has ended gets a 400 with the message "Session
                // expired".
                var expired = await http.GetAsync("api/Users/Me");
                Assert.Equal((HttpStatusCode.BadRequest, "Session expired"), (expired.StatusCode,
                    JsonSerializer.Deserialize<JsonElement>(await expired.Content.ReadAsStringAsync()).GetProperty("message").GetString()));
            }
            finally
            {
                await server.Stop();
            }
            Assert.False(server.AppIsRunning);
        }

        /// <summary>
        /// Licensing stub reporting a single allowed web client.
        /// </summary>
        private class OneClient : ILicensingManager
        {
            public int GetWebAppClients() => 1;
            public string GetDescriptionStatus() => "one web client";
        }

        /// <summary>
        /// Retries on HttpRequestException 100 ms apart; the filter stops catching once i reaches
        /// 100, so the 101st failure propagates (about ten seconds in all).
        /// </summary>
        private static async Task<HttpResponseMessage> Until(Func<Task<HttpResponseMessage>> request)
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    return await request();
                }
                catch (HttpRequestException) when (i < 100)
                {
                    await Task.Delay(100);
                }
            }
        }

        private static StringContent Json(object value) => new StringContent(JsonSerializer.Serialize(value), Encoding.UTF8, "application/json");

        private static int FreePort()
        {
            // Port 0 lets the OS pick a free port, which is read and then released so the server
            // can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
