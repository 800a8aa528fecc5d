/*
 * Tests LogsController.Get over the WebStack fixture's device and cameras. It covers paging with
 * Index and Limit, and the category, priority and device-id filters. It checks that logs of the
 * Hidden camera never show up, and that a bad limit or a reversed time range raise the API's
 * parameter exceptions.
 */
using Quasaren.Common.Enums.LogSystem;
using TalraRo.Enums;
using WebServer.API.Controllers;
using WebServer.Application.DTO;
using WebServer.Application.Exceptions;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace WebServer.Tests.Web
{
    [Collection("Library data")]
    public class LogsTests
    {
        [Fact]
        public async Task LogsQueryFiltersByTheUsersDevicesPriorityAndPages()
        {
            using var stack = new WebStack();
            var logs = QRoot.LogSystemObject;
            for (int i = 0; i < 5; i++)
                logs.AddLogDevice("gate " + i, Priority.Low, LogType.DeviceLog, stack.Device, stack.Camera, null);
            logs.AddLogDevice("gate alarm", Priority.High, LogType.DeviceLog, stack.Device, stack.Camera, null);
            logs.AddLogDevice("hidden alarm", Priority.High, LogType.DeviceLog, stack.Device, stack.Hidden, null);
            logs.AddLogApplication("started", Priority.Medium, LogType.LogApplication, null, null);
            var controller = stack.Controller<LogsController>();
            var request = new LogsRequestDto { Category = LogCategory.Device, From = DateTime.Now.AddHours(-1), To = DateTime.Now.AddHours(1), Limit = 4 };

            var page = await controller.Get(request);
            // Five low logs plus the gate alarm make 6. The hidden-camera alarm and the
            // application log are not counted, and Limit 4 caps the page.
            Assert.Equal((6, 4), (page.TotalLogs, page.Logs.Count));
            Assert.All(page.Logs, l => Assert.Equal(("Files", "Gate"), (l.Device, l.ChannelName)));
            // Index 4 skips the first four of the six rows, leaving 2.
            request.Index = 4;
            Assert.Equal(2, (await controller.Get(request)).Logs.Count);

            request.Index = 0;
            // Priorities is passed as a string naming the priority.
            request.Priorities = "High";
            Assert.Equal(new[] { "gate alarm" }, (await controller.Get(request)).Logs.Select(l => l.Description));
            // Asking for the hidden camera's id outright still returns nothing.
            request.DeviceIds = stack.Hidden.QuasarenId.ToString();
            Assert.Empty((await controller.Get(request)).Logs);

            var application = await controller.Get(new LogsRequestDto { Category = LogCategory.Application, From = request.From, To = request.To, Limit = 10 });
            Assert.Equal(new[] { "started" }, application.Logs.Select(l => l.Description));

            // A limit of 0 raises IncorrectParameterException; From later than To raises
            // IncorrectTimeRangeException.
            await Assert.ThrowsAsync<IncorrectParameterException>(() => controller.Get(new LogsRequestDto { From = request.From, To = request.To, Limit = 0 }));
            await Assert.ThrowsAsync<IncorrectTimeRangeException>(() => controller.Get(new LogsRequestDto { From = request.To, To = request.From, Limit = 1 }));
        }
    }
}
