/*
 * Checks that log entries pushed over a WebSocket channel reach each client only as its session
 * and group filter allow. The test builds a WebSocketHandler whose logs channel uses the API's
 * internal converter and filter types, and saves a log filter for the stack's group. It then joins
 * four clients through Join and forwards CurrentLogs events to the handler while three log entries
 * are added. TestSocket keeps every message the handler sends, so the test can read the entries'
 * descriptions and fields afterwards.
 */
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;
using Quasaren.Common;
using Quasaren.Common.Enums.LogSystem;
using Quasaren.Common.Static;
using Quasaren.Common.WebServer;
using Quasaren.Common.WebServer.Abstractions;
using Quasaren.Common.WebServer.Abstractions.Sessions;
using Quasaren.LogSystem.LogSystem_Engine;
using TalraRo.Enums;
using TalraRo.Logs;
using WebServer.API.Controllers;
using WebServer.Application.DTO;
using WebServer.WebSockets.Common;
using WebServer.WebSockets.Handler;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace WebServer.Tests.Web
{
    [Collection("Library data")]
    public class LogChannelTests
    {
        [Fact]
        public async Task LogsChannelSendsEachSessionTheEntriesOfItsGroupsFilter()
        {
            using var stack = new WebStack();
            // The group's current log filter is saved in its configuration folder: only DeviceLog
            // entries, and of those only the ones for Gate on the stack's device.
            new ConfigurationStorage(Path.Combine(Paths.UsersConfigurationDirectory, stack.Group.QuasarenId.ToString()), null, true)
                .Save(GroupConfigurationProvider.CurrentLogFilterName, new GroupCurrentLogFilter
                {
                    Types = { LogType.DeviceLog },
                    Channels = new() { new GroupCurrentLogFilter.Channel { DevId = stack.Device.QuasarenId, ChannelId = stack.Camera.QuasarenId } }
                });
            // The same session manager goes to the filter and to Join, so the sessions Join
            // creates are the ones the filter sees.
            var sessions = stack.Service<IWebAppSessionManager>();
            // The handler gets the application's secret, so the tokens that login returns are
            // accepted.
            var handler = new WebSocketHandler(null, QRoot.ApplicationSettingsManager.Configuration.Secret);
            // The converter and filter types are internal to the API assembly and are built by
            // reflection; the filter gets the session manager and the group configuration
            // provider.
            handler.AddChannel("logs", Internal<IItemToWebSocketPayloadConverter>("WebServer.API.WebSockets.Converters.LogDtoConverter"),
                Internal<IMessageSendFilter>("WebServer.API.WebSockets.Filters.WebSocketLogFilter", sessions, stack.Service<IGroupConfigurationProvider>()));
            var anna = await Join(stack, handler, "anna", WebStack.Password, sessions);
            var root = await Join(stack, handler, "root", "pass", sessions);
            // bob is added to the stack's group with a password, but he joins without a session.
            new Quasaren.Common.Base.Accounts.User(stack.Group, "bob").Password.SetPassword("bob", true);
            var withoutSession = await Join(stack, handler, "bob", "bob", null);
            // carl is put in a new Guests group, which has no log filter saved.
            var guests = new Quasaren.Common.Base.Accounts.Group { Name = "Guests" };
            QRoot.BaseQuasarenRoot.UserManager.AddGroup(guests);
            new Quasaren.Common.Base.Accounts.User(guests, "carl").Password.SetPassword("carl", true);
            var outsider = await Join(stack, handler, "carl", "carl", sessions);
            // Forwarding is hooked only around the three entries and removed in finally, so the
            // static CurrentLogs event keeps no handler from this test.
            EventHandler<CurrentLog> publish = (s, log) => handler.OnItemOccured(log, "logs");
            CurrentLogs.Instance.OnNewLog += publish;
            try
            {
                // One device entry for Gate, one for the hidden camera and one application entry;
                // the channel's filter decides which clients get each.
                QRoot.LogSystemObject.AddLogDevice("gate", Priority.High, LogType.DeviceLog, stack.Device, stack.Camera, null);
                QRoot.LogSystemObject.AddLogDevice("hidden", Priority.High, LogType.DeviceLog, stack.Device, stack.Hidden, null);
                QRoot.LogSystemObject.AddLogApplication("started", Priority.Low, LogType.LogApplication, null, null);
            }
            finally
            {
                CurrentLogs.Instance.OnNewLog -= publish;
            }

            // anna gets only the Gate entry; the hidden camera's entry and the application entry
            // are filtered out for her.
            Assert.Equal(new[] { "gate" }, anna.Descriptions());
            // root gets both device entries but not the application entry.
            Assert.Equal(new[] { "gate", "hidden" }, root.Descriptions());
            // bob's token is valid, but no session was made for it, so he gets nothing.
            Assert.Empty(withoutSession.Descriptions());
            // A session whose group is not allowed the device gets none of its entries.
            Assert.Empty(outsider.Descriptions());
            // Each message is a JSON object in which the type, device, channel and priority are
            // written as strings.
            var entry = JsonSerializer.Deserialize<JsonElement>(anna.Sent[0]);
            Assert.Equal(("DeviceLog", "Files", "Gate", "High"), (entry.GetProperty("Type").GetString(), entry.GetProperty("Device").GetString(),
                entry.GetProperty("ChannelName").GetString(), entry.GetProperty("Priority").GetString()));
            // A token that cannot be read makes HandleClient return false.
            Assert.False(await handler.HandleClient("logs", new TestSocket(), "not a token", "en", CancellationToken.None));
        }

        /// <summary>Logs the user in and joins the channel with the JWT; with sessions, the token's session is opened.</summary>
        private static async Task<TestSocket> Join(WebStack stack, WebSocketHandler handler, string user, string password, IWebAppSessionManager sessions)
        {
            // Login answers with JSON content holding the token as a quoted string, and
            // Deserialize<string> turns it into the bare token.
            var login = (ContentResult)await stack.Controller<AuthController>().Login(new AuthCredentialsDto { UserName = user, Password = password });
            var token = JsonSerializer.Deserialize<string>(login.Content);
            // With a null manager no session is made, which is how bob joins.
            sessions?.CreateSession(token, user, "127.0.0.1", 1, "test");
            var socket = new TestSocket();
            // HandleClient is left running instead of awaited; TestSocket's ReceiveAsync does not
            // complete before Abort, so the client stays joined for the rest of the test.
            _ = handler.HandleClient("logs", socket, token, "en", CancellationToken.None);
            return socket;
        }

        private static T Internal<T>(string type, params object[] args)
        {
            // The type is looked up by its full name in the assembly that holds AuthController,
            // and args go to its constructor; throwOnError makes a wrong name throw.
            return (T)Activator.CreateInstance(typeof(AuthController).Assembly.GetType(type, true), args);
        }

        /// <summary>A client's socket: keeps what is sent to it and stays open.</summary>
        private class TestSocket : WebSocket
        {
            /// <summary>
            /// Completed only by Abort, and then with a Close message, so every ReceiveAsync waits
            /// until then.
            /// </summary>
            private readonly TaskCompletionSource<WebSocketReceiveResult> closed = new();

            public List<string> Sent { get; } = new();

            /// <summary>
            /// Reads the Description property of each message, in the order the messages were sent.
            /// </summary>
            public string[] Descriptions() => Sent.Select(s => JsonSerializer.Deserialize<JsonElement>(s).GetProperty("Description").GetString()).ToArray();

            public override WebSocketCloseStatus? CloseStatus => null;
            public override string CloseStatusDescription => null;
            /// <summary>
            /// Reports Open in every case, including after Abort.
            /// </summary>
            public override WebSocketState State => WebSocketState.Open;
            public override string SubProtocol => null;
            public override void Abort() => closed.TrySetResult(new WebSocketReceiveResult(0, WebSocketMessageType.Close, true));
            public override Task CloseAsync(WebSocketCloseStatus closeStatus, string statusDescription, CancellationToken cancellationToken) => Task.CompletedTask;
            public override Task CloseOutputAsync(WebSocketCloseStatus closeStatus, string statusDescription, CancellationToken cancellationToken) => Task.CompletedTask;
            public override void Dispose() => Abort();
            public override Task<WebSocketReceiveResult> ReceiveAsync(ArraySegment<byte> buffer, CancellationToken cancellationToken) => closed.Task;

            public override Task SendAsync(ArraySegment<byte> buffer, WebSocketMessageType messageType, bool endOfMessage, CancellationToken cancellationToken)
            {
                // The lock guards the list, since sends may come from different tasks at once.
                lock (Sent)
                    Sent.Add(Encoding.UTF8.GetString(buffer));
                return Task.CompletedTask;
            }
        }
    }
}
