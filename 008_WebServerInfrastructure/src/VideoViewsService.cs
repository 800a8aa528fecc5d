/*
 * Builds the list of video views an operator may open. It starts with an optional "AllCameras"
 * view of every permitted camera, then adds views read from per-group XML layout files for each
 * screen the operator's group is allowed. Each camera becomes a channel entry whose PTZ, recording
 * and playback flags come from the device registry and the group's access rights. Cameras are kept
 * only when they are enabled RTP sources the group is authorized for. Views get sequential ids
 * once all are collected, so each id reflects list position rather than any stored value.
 */
using Quasaren.Common;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.PTZ;
using Quasaren.Common.Static;
using Quasaren.Devices;
using Quasaren.Net.NvRTP.Rtp;
using Quasaren.Video;
using System.Xml.Serialization;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;

namespace WebServer.Infrastructure
{
    public class VideoViewsService : IVideoViewsService
    {
        #region Constructors
        public VideoViewsService() { }
        #endregion

        #region Public Methods
        /// <summary>
        /// Runs the synchronous builder and returns its result as a completed task; an unknown
        /// operator yields a null list, not an empty one.
        /// </summary>
        public async Task<List<VideoViewDto>> GetVideoViews(long operatorId, bool includeDefaultView)
        {
            // отдаём список видеовидов, по которым пользователь может авторизоваться
            return await Task.FromResult(videoViews(operatorId, includeDefaultView));
        }
        #endregion

        #region Private Methods
        private List<VideoViewDto> videoViews(long operatorId, bool includeDefaultView)
        {
            var user = Root.BaseQuasarenRoot?.UserManager?.GetUser((int)operatorId);
            // An unknown operator id, or no root or user manager loaded, ends here with null.
            if (user == null)
            {
                return null;
            }

            var windowsList = new List<VideoViewDto>();

            if (includeDefaultView)
            {
                // A camera qualifies when it is an enabled RTP media source, passes the group's
                // authorization check and is not a division stream.
                var availableCameras = Root.BaseQuasarenRoot?.Devices?.GetCameraList()?.Where(c => c is IRtpMediaSource && (c as IRtpMediaSource).Enable)
                                       .Where(c => user.OwnerGroup.IsAuthorizedObject(Root.BaseQuasarenRoot?.Devices?.GetById(c.QuasarenId))).Where(c => !c.IsDivisionStream);
                var allCactifors = new VideoViewDto
                    {
                        Name = "AllCameras",
                        Channels = availableCameras.Select(c => new VideoChannelDto
                        {
                            Id = c.QuasarenId,
                            Name = Root.BaseQuasarenRoot?.Devices?.GetById(c.QuasarenId).Name,
                            PtzAvailable = HasPtz(c.QuasarenId, user.OwnerGroup),
                            HasRecordings = HasRecordings(c.QuasarenId),
                            PlaybackAvailable = HasPlayback(c.QuasarenId, user.OwnerGroup)
                        }).ToList()
                    };

                windowsList.Add(allCactifors);
            }

            // Screens 1 and 2 are considered in every application mode, each gated by the group's
            // matching Video flag.
            if (user.OwnerGroup.Video1)
                windowsList.AddRange(GetVideoViews(1, (int)operatorId));

            if (user.OwnerGroup.Video2)
                windowsList.AddRange(GetVideoViews(2, (int)operatorId));

            // Screens 3 to 6 are added only when the application runs in a mode other than
            // Standart.
            if (Root.ModeRun != Quasaren.Common.Enums.ApplicationMode.Standart)
            {
                if (user.OwnerGroup.Video3)
                    windowsList.AddRange(GetVideoViews(3, (int)operatorId));

                if (user.OwnerGroup.Video4)
                    windowsList.AddRange(GetVideoViews(4, (int)operatorId));

                if (user.OwnerGroup.Video5)
                    windowsList.AddRange(GetVideoViews(5, (int)operatorId));

                if (user.OwnerGroup.Video6)
                    windowsList.AddRange(GetVideoViews(6, (int)operatorId));
            }

            // Ids are assigned by position after all views are gathered: with the default view and
            // two views from screen 1, the ids are 0, 1 and 2, and the default view is always 0
            // when included.
            for (int i = 0; i < windowsList.Count; i++)
                windowsList[i].Id = i;

            return windowsList;
        }

        /// <summary>
        /// Получить видовые окна отображения для указанного экрана
        /// </summary>
        /// <param name="windowId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        private List<VideoViewDto> GetVideoViews(int windowId, int userId)
        {
            // Reads the layout files saved for one screen under the operator group's folder and
            // turns each layout with at least one visible camera into a view.
            var windowsList = new List<VideoViewDto>();

            var user = Root.BaseQuasarenRoot?.UserManager?.GetUser(userId);

            // Ten fixed candidates per screen, six grid sizes and four user layouts; screen 2, for
            // example, gives Video2_1x1.xml through Video2_user4.xml, and files that do not exist
            // are skipped.
            var settingsFiles = new List<string>
            {
                $"Video{windowId}_1x1.xml",
                $"Video{windowId}_2x2.xml",
                $"Video{windowId}_3x3.xml",
                $"Video{windowId}_4x4.xml",
                $"Video{windowId}_5x5.xml",
                $"Video{windowId}_6x6.xml",
                $"Video{windowId}_user1.xml",
                $"Video{windowId}_user2.xml",
                $"Video{windowId}_user3.xml",
                $"Video{windowId}_user4.xml",
            };

            // Folder name is the owner group's id, e.g. group 7 gives Users/7 (Users\7 on Windows)
            // under the configuration directory.
            var userConfPath = Path.Combine("Users", user?.OwnerGroup.QuasarenId.ToString());

            var configDirectory = Path.Combine(Paths.ConfigurationDirectory, userConfPath);

            foreach (var file in settingsFiles)
            {
                string fullPath = Path.Combine(configDirectory, file);

                if (File.Exists(Path.Combine(configDirectory, fullPath)))
                {
                    SettingsVideo settingVideo;

                    // FileShare.ReadWrite lets the file be read while another process still has it
                    // open for writing.
                    using (FileStream fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        settingVideo = (SettingsVideo)new XmlSerializer(typeof(SettingsVideo)).Deserialize(fs);

                    if (settingVideo != null)
                    {
                        // Each WindowParams entry is one layout within the file and becomes at
                        // most one view.
                        foreach (var parameter in settingVideo.WindowSet.WindowParamsList)
                        {
                            // A CameraId of -1 marks an empty cell, so a layout whose cells are
                            // all empty is skipped.
                            if (parameter.Cameras.Any(c => c.CameraId != -1))
                            {
                                // The authorization and enabled-RTP filters of the default view
                                // apply to each cell here; the division-stream filter does not.
                                var channels = parameter?.Cameras?.Where(c => c.CameraId != -1 && user.OwnerGroup.IsAuthorizedObject(Root.BaseQuasarenRoot?.Devices.GetById(c.CameraId)))
                                                            .Where(c => Root.BaseQuasarenRoot?.Devices.GetById(c.CameraId) is IRtpMediaSource && (Root.BaseQuasarenRoot?.Devices.GetById(c.CameraId) as IRtpMediaSource).Enable)
                                                            .Select(c => new VideoChannelDto
                                                            {
                                                                Id = c.CameraId,
                                                                Name = Root.BaseQuasarenRoot?.Devices.GetById(c.CameraId).Name,
                                                                PtzAvailable = HasPtz(c.CameraId, user.OwnerGroup),
                                                                HasRecordings = HasRecordings(c.CameraId),
                                                                PlaybackAvailable = HasPlayback(c.CameraId, user.OwnerGroup)
                                                            })?.ToList();

                                // A layout whose cameras are all filtered out produces no view.
                                if (channels.Count > 0)
                                {
                                    // The view name joins the file's button name and the layout
                                    // name with a hyphen; button A with layout B gives A-B.
                                    windowsList.Add(new VideoViewDto
                                    {
                                        Name = settingVideo.ButtonName + "-" + parameter?.Name,
                                        Channels = channels
                                    });
                                }
                            }
                        }
                    }
                }
            }

            return windowsList;
        }

        /// <summary>
        /// проверка на наличие ptz
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ownerGroup"></param>
        /// <returns></returns>
        private bool HasPtz(int id, Group ownerGroup)
        {
            // PTZ is judged on the device's main stream: it must be a PTZ-capable camera with PTZ
            // enabled, the group must have PTZ active, and the group's PTZ access is checked
            // against the main stream's id, not the id passed in.
            var camera = Root.BaseQuasarenRoot?.Devices.GetById(id) as ICamera;

            if (camera?.StreamMain is ICamera cameraMain)
            {
                var mainCam = cameraMain as ICamera;
                if (mainCam is ICameraPTZ ptzController)
                {
                    if (ptzController.EnabledPtz && ownerGroup.PtzActive)
                        return ownerGroup.PTZ.Access(mainCam.QuasarenId);
                }
            }

            return false;
        }

        private bool HasPlayback(int id, Group ownerGroup)
        {
            // Unlike PTZ, playback is checked on the device itself: only CameraChannel devices
            // qualify, and access is tested against that channel's own id.
            var camera = Root.BaseQuasarenRoot?.Devices.GetById(id) as ICamera;
            if (camera == null) return false;

            if (camera is CameraChannel cameraChannel)
            {
                return ownerGroup.PlaybackActive && ownerGroup.Playback.Access(cameraChannel.QuasarenId);
            }

            return false;
        }

        /// <summary>
        /// проверка на наличие записей
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool HasRecordings(int id)
        {
            // Recording presence is read from the main stream when it is a CameraChannel; any
            // other device, or a missing main stream, reports false.
            var camera = Root.BaseQuasarenRoot?.Devices.GetById(id) as ICamera;

            if (camera?.StreamMain is ICamera cameraMain)
            {
                var mainCam = cameraMain as ICamera;
                if (mainCam is CameraChannel cameraChannel)
                {
                    return cameraChannel.HasRecords;
                }
            }

            return false;
        }
        #endregion
    }
}
