using System.Security.Claims;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Quasaren.Common.Base.Accounts;
using Quasaren.Devices.DevFilePlayer;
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

        private readonly LibraryData data = new LibraryData();

        public WebStack()
        {
            Quasaren.Common.QuasarenLogger.QuasarenLogger.Initialize(Path.Combine(Folder, "web.txt"));
            WebServerHost.Compose(Quasaren.Common.QuasarenLogger.QuasarenLogger.Instance.System, null);
            QRoot.LogSystemObject.OpenInit(null);
            QRoot.BaseQuasarenRoot.UserManager.Load();
            Group = new Group { Name = "Operators", LogsActive = true, DevicesActive = true, PtzActive = true, PlaybackActive = true, Video1 = true };
            QRoot.BaseQuasarenRoot.UserManager.AddGroup(Group);
            User = new User(Group, "anna");
            User.Password.SetPassword(Password, true);

            string file = Path.Combine(Folder, "gate.h264");
            Directory.CreateDirectory(Folder);
            File.WriteAllBytes(file, H264(50, 5));
            Device = new SFilePlayerDevice { Name = "Files" };
            Camera = (FilePlayerChannel)Device.CreateFileChannel(file);
            Camera.Name = "Gate";
            Camera.FrameRate = 50;
            Device.AddFileChannel(Camera);
            Hidden = (FilePlayerChannel)Device.CreateFileChannel(file);
            Hidden.Name = "Hidden";
            Device.AddFileChannel(Hidden);
            QRoot.RootObj.Devices.Add(Device);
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
            var controller = (T)Activator.CreateInstance(typeof(T), Mediator);
            var context = new DefaultHttpContext();
            context.Response.Body = new MemoryStream();
            user ??= User;
            context.User = new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, user.Name),
                new Claim(ClaimTypes.NameIdentifier, user.ID.ToString())
            }, "Bearer"));
            controller.ControllerContext = new ControllerContext { HttpContext = context };
            return controller;
        }

        /// <summary>
        /// A raw H.264 stream, a key frame (SPS, PPS, IDR) every gop frames; the SPS is a whole one
        /// (Baseline, level 3.0, 64x64) as an MP4 writer reads it.
        /// </summary>
        public static byte[] H264(int frames, int gop)
        {
            var ms = new MemoryStream();
            byte[] start = { 0, 0, 0, 1 };
            for (int i = 0; i < frames; i++)
            {
                if (i % gop == 0)
                {
                    ms.Write(start); ms.Write(new byte[] { 0x67, 0x42, 0xc0, 0x1e, 0xda, 0x10, 0x99 });
                    ms.Write(start); ms.Write(new byte[] { 0x68, 0xce, 0x3c, 0x80 });
                    ms.Write(start); ms.Write(new byte[] { 0x65, 0x88, 0x84, (byte)i, 0x21 });
                }
                else
                {
                    ms.Write(start); ms.Write(new byte[] { 0x41, 0x9a, 0x02, (byte)i, 0x11 });
                }
            }
            return ms.ToArray();
        }

        public void Dispose()
        {
            Device.Disconnect();
            QRoot.QuasarenServer.CloseInit(null);
            (((Quasaren.Common.ServiceLocator.QuasarenServiceLocator)QRoot.ServiceLocator).Provider as IDisposable)?.Dispose();
            QRoot.ServiceLocator = null;
            data.Dispose();
        }
    }
}
