/*
 * Builds the web server's composed services for tests, over a fresh data folder. The constructor
 * follows a fixed order: logger, host composition, log system and user manager, then the group and
 * user, then a file-reader device with two channels, of which only one is authorized. Controller
 * builds any controller around the shared mediator with a fake HTTP context signed in as a user.
 * Dispose disconnects the device, closes the server, disposes the service provider and clears the
 * locator, so the next stack composes afresh.
 */
using System.Security.Claims;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Quasaren.Common.Base.Accounts;
using Quasaren.Devices.DevFilePlayer;
using Quasaren.Tests;
using WebServer.Host;
using WebServer.Tests.Library;
using QRoot = Quasaren.Common.Root;

namespace WebServer.Tests.Web
{
    /// <summary>
    /// The web server's services as WebServer.Host composes them, over a fresh data folder with an
    /// operator "anna" (password "secret") of the group "Operators", allowed one file-reader camera
    /// "Gate" out of two.
    /// </summary>
    public sealed class WebStack : IDisposable
    {
        public const string Password = "secret";

        /// <summary>
        /// Owns the temporary folder and is disposed last, after everything using it is closed.
        /// </summary>
        private readonly LibraryData data = new LibraryData();

        public WebStack()
        {
            // The logger must exist first, because composition takes its System log.
            Quasaren.Common.QuasarenLogger.QuasarenLogger.Initialize(Path.Combine(Folder, "web.txt"));
            WebServerHost.Compose(Quasaren.Common.QuasarenLogger.QuasarenLogger.Instance.System, null);
            QRoot.LogSystemObject.OpenInit(null);
            // Users are loaded before the test group is added, so the load does not replace it.
            QRoot.BaseQuasarenRoot.UserManager.Load();
            Group = new Group { Name = "Operators", LogsActive = true, DevicesActive = true, PtzActive = true, PlaybackActive = true, Video1 = true };
            QRoot.BaseQuasarenRoot.UserManager.AddGroup(Group);
            User = new User(Group, "anna");
            User.Password.SetPassword(Password, true);

            string file = Path.Combine(Folder, "gate.h264");
            Directory.CreateDirectory(Folder);
            // Both channels read this sample of 50 frames with a key frame every 5.
            File.WriteAllBytes(file, H264Sample.Frames(50, 5));
            Device = new SFilePlayerDevice { Name = "Files" };
            Camera = (FilePlayerChannel)Device.CreateFileChannel(file);
            Camera.Name = "Gate";
            Camera.FrameRate = 50;
            Device.AddFileChannel(Camera);
            Hidden = (FilePlayerChannel)Device.CreateFileChannel(file);
            Hidden.Name = "Hidden";
            Device.AddFileChannel(Hidden);
            QRoot.RootObj.Devices.Add(Device);
            // Hidden is never authorized, so the group can see only Camera and its device.
            Group.AuthorizedObjects.Add(Camera.QuasarenId);
            Group.AuthorizedObjects.Add(Device.QuasarenId);
        }

        public string Folder => data.Folder;
        public Group Group { get; }
        public User User { get; }
        public SFilePlayerDevice Device { get; }
        public FilePlayerChannel Camera { get; }
        public FilePlayerChannel Hidden { get; }

        public IMediator Mediator => QRoot.ServiceLocator.GetService<IMediator>();

        public T Service<T>() => QRoot.ServiceLocator.GetService<T>();

        /// <summary>A controller of 002 as a request signed in as the user (the JWT's claims) reaches it.</summary>
        public T Controller<T>(User user = null) where T : ControllerBase
        {
            // Controllers are created by reflection with the mediator as their one constructor
            // argument.
            var controller = (T)Activator.CreateInstance(typeof(T), Mediator);
            var context = new DefaultHttpContext();
            // A MemoryStream body lets tests cast it back and read what the controller wrote.
            context.Response.Body = new MemoryStream();
            user ??= User;
            // The "Bearer" authentication type makes the identity authenticated; the claims supply
            // the name and user ID.
            context.User = new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, user.Name),
                new Claim(ClaimTypes.NameIdentifier, user.ID.ToString())
            }, "Bearer"));
            controller.ControllerContext = new ControllerContext { HttpContext = context };
            return controller;
        }

        public void Dispose()
        {
            Device.Disconnect();
            QRoot.QuasarenServer.CloseInit(null);
            (((Quasaren.Common.ServiceLocator.QuasarenServiceLocator)QRoot.ServiceLocator).Provider as IDisposable)?.Dispose();
            // Clearing the locator lets the next WebStack compose a new one.
            QRoot.ServiceLocator = null;
            data.Dispose();
        }
    }
}
