/*
 * Checks, through the web API controllers of a WebStack, what the stack's user sees of the video
 * setup. It covers the video channels and views, a camera preview snapshot, the device list with
 * PTZ commands, group rights and the server information. Each test builds its own stack and calls
 * controller methods directly. It then flips a right or setting on stack.Group or stack.Camera and
 * checks that the controller's answer changes.
 */
using System.Text.Json;
using Quasaren.Common.Static;
using Quasaren.Video;
using WebServer.API.Controllers;
using WebServer.Application.DTO;
using WebServer.Application.Exceptions;
using Xunit;

namespace WebServer.Tests.Web
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which these need since they share the
    /// static user manager and configuration paths.
    /// </summary>
    [Collection("Library data")]
    public class ChannelsAndDevicesTests
    {
        [Fact]
        public async Task VideoChannelsAndTheAllCamerasViewListTheUsersCameraOnly()
        {
            using var stack = new WebStack();

            var channel = Assert.Single(await stack.Controller<VideoChannelsController>().Get());
            // Only the camera Gate comes back, and PTZ is reported off until the camera enables
            // it.
            Assert.Equal((stack.Camera.QuasarenId, "Gate", false), (channel.Id, channel.Name, channel.PtzAvailable));

            var views = await stack.Controller<VideoViewsController>().Get(includeDefaultView: true);
            var all = Assert.Single(views);
            // With includeDefaultView the list holds only the built-in view with Id 0, because no
            // view file has been saved for the group yet.
            Assert.Equal((0, "AllCameras"), (all.Id, all.Name));
            Assert.Equal(new[] { "Gate" }, all.Channels.Select(c => c.Name));
        }

        [Fact]
        public async Task VideoViewSavedInTheGroupsFolderIsListed()
        {
            using var stack = new WebStack();
            // The view's camera goes into the first slot of its first window.
            var view = new SettingsVideo { ButtonName = "Screen1" };
            view.WindowSet.WindowParamsList.Add(new WindowParams(2) { Name = "2x2" });
            view.WindowSet.WindowParamsList[0].Cameras[0].CameraId = stack.Camera.QuasarenId;
            // The view is written as XML into the folder named after the group's id, and the views
            // controller lists it from there.
            view.Save(Path.Combine(Paths.UsersConfigurationDirectory, stack.Group.QuasarenId.ToString(), "Video1_2x2.xml"));

            var saved = Assert.Single(await stack.Controller<VideoViewsController>().Get());
            // The listed name joins the ButtonName and the window name with a dash: Screen1 and
            // 2x2 give Screen1-2x2.
            Assert.Equal("Screen1-2x2", saved.Name);
            Assert.Equal(new[] { "Gate" }, saved.Channels.Select(c => c.Name));
        }

        [Fact]
        public async Task SnapshotOfTheCamerasPreviewForAGroupWithTheScreenshotRight()
        {
            using var stack = new WebStack();
            // The cameras are started before the request so the preview has frames to snapshot.
            stack.Device.RunAllCameras();
            var snapshots = stack.Controller<SnapshotsController>();

            // Without the group's Screenshot right the request is refused.
            await Assert.ThrowsAsync<NoAuthorizationException>(() => snapshots.Get(stack.Camera.QuasarenId));
            stack.Group.Screenshot = true;
            var snapshot = await snapshots.Get(stack.Camera.QuasarenId);

            Assert.Equal((stack.Camera.QuasarenId, "Gate"), (snapshot.Id, snapshot.Name));
            // Only the first five bytes of the image data are compared.
            Assert.Equal(new byte[] { 0, 0, 0, 1, 0x67 }, snapshot.Data.Take(5));
        }

        [Fact]
        public async Task DevicesListTheUsersChannelsAndPtzCommandsReachTheCamera()
        {
            using var stack = new WebStack();
            var devices = stack.Controller<DevicesController>();

            var device = Assert.Single(await devices.Get());
            // The stack has a single device, named Files, and its channel list again leaves out
            // the hidden camera.
            Assert.Equal("Files", device.Name);
            Assert.Equal(new[] { "Gate" }, device.Channels.Select(c => c.Name));

            // PTZ has to be enabled on the camera and the device connected before a command
            // reaches it.
            stack.Camera.EnabledPtz = true;
            stack.Device.Connect();
            // Deserializing into object gives JsonElement values, the same shape a JSON request
            // body would bind to.
            var move = JsonSerializer.Deserialize<Dictionary<string, object>>("{\"X\":1,\"Y\":-1,\"Z\":0}");
            Assert.True(await devices.ExecuteCommand(stack.Camera.QuasarenId, "ptzmove", move));
            // The camera records move, then X, Y and Z, then the user: 1, -1 and 0 from the body,
            // and anna.
            Assert.Equal("move 1 -1 0 anna", stack.Camera.LastPtzCommand);
            // An unknown channel id makes the command return false instead of throwing.
            Assert.False(await devices.ExecuteCommand(999999, "ptzstop", new()));

            // Turning off DevicesActive removes the right to list devices at all.
            stack.Group.DevicesActive = false;
            await Assert.ThrowsAsync<NoAuthorizationException>(() => devices.Get());
        }

        [Fact]
        public async Task GroupRightsOfTheOwnGroupOnlyAndServerInformations()
        {
            using var stack = new WebStack();
            var groups = stack.Controller<GroupsController>();

            stack.Group.VideoViewsDontSave = true;
            var rights = await groups.Get(stack.Group.QuasarenId);
            // VideoViewsDontSave on the group shows up as GeneralSaveViews false.
            Assert.Equal(("Operators", true, true, false, false), (rights.Name, rights.GeneralLogs, rights.GeneralPlayback, rights.GeneralScreenshot, rights.GeneralSaveViews));
            // A user the server does not know has no group, and so no right to read one.
            await Assert.ThrowsAsync<NoAuthorizationException>(() => stack.Controller<GroupsController>(new Quasaren.Common.Base.Accounts.User(null, "eve")).Get(stack.Group.QuasarenId));

            // The logs right opens no other group; the group configuration right does.
            var admins = Quasaren.Common.Root.BaseQuasarenRoot.UserManager.GetUserByName("root").OwnerGroup;
            await Assert.ThrowsAsync<NoAuthorizationException>(() => groups.Get(admins.QuasarenId));
            stack.Group.StreamGroupConfiguration = true;
            Assert.Equal(admins.Name, (await groups.Get(admins.QuasarenId)).Name);
            // With the configuration right granted, a group id that does not exist fails with a
            // lookup error rather than an authorization one.
            await Assert.ThrowsAsync<ElementDoesntExistException>(() => groups.Get(999999));

            var info = await stack.Controller<ServerInformationsController>().Get();
            // The reported version is the one the common library's Version class gives.
            Assert.Equal(Quasaren.Common.Static.Version.GetVersion(), info.Version);
        }
    }
}
