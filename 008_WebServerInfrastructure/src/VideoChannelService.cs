/*
 * Lists the video channels an operator may see, each with capability flags. GetVideoChannels wraps
 * the synchronous VideoChannels in a completed task. That method resolves the operator's owner
 * group and keeps only cameras that the group is authorized for and that are enabled RTP media
 * sources. Each kept camera becomes a DTO whose PTZ, recording and playback flags come from the
 * helper checks, and the PTZ and playback checks use the same group.
 */
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.PTZ;
using Quasaren.Common.Interfaces.Users;
using Quasaren.Devices;
using Quasaren.Net.NvRTP.Rtp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;

namespace WebServer.Infrastructure
{
    public class VideoChannelService : IVideoChannelService
    {

        public VideoChannelService()
        {

        }

        public async Task<List<VideoChannelDto>> GetVideoChannels(long operatorId)
        {
            return await Task.FromResult(VideoChannels(operatorId));
        }

        private List<VideoChannelDto> VideoChannels(long operatorId)
        {
            var userManager = Quasaren.Common.Root.BaseQuasarenRoot?.UserManager;
            var user = userManager?.GetUser((int)operatorId);

            // A camera is kept only if the group authorizes the device object looked up again by
            // its QuasarenId, and only if it is an IRtpMediaSource with Enable set; an authorized
            // but disabled camera is dropped.
            var videos = Quasaren.Common.Root.BaseQuasarenRoot?.Devices?.GetCameraList()?
                                                              .Where(c => user.OwnerGroup.IsAuthorizedObject(Quasaren.Common.Root.BaseQuasarenRoot?.Devices.GetById(((Quasaren.Common.Interfaces.IQuasarenObject)c).QuasarenId)))
                                                              .Where(c => c is IRtpMediaSource && (c as IRtpMediaSource).Enable)?
                                                              .ToList();

            return videos.Select(c => new VideoChannelDto
            {
                Id = ((Quasaren.Common.Interfaces.IQuasarenObject)c).QuasarenId,
                Name = c.Name,
                PtzAvailable = HasPtz(((Quasaren.Common.Interfaces.IQuasarenObject)c).QuasarenId, user.OwnerGroup),
                HasRecordings = HasRecordings(c),
                PlaybackAvailable = HasPlayback(c, user.OwnerGroup)
            }).ToList();
        }

        /// <summary>
        /// Reports PTZ only when the device's StreamMain is itself an ICameraPTZ with EnabledPtz,
        /// the group has PtzActive, and the group's PTZ access admits that stream's own QuasarenId;
        /// for example, an enabled PTZ stream with PtzActive false gives false.
        /// </summary>
        private bool HasPtz(int id, Group ownerGroup)
        {
            var p = (Quasaren.Common.Root.BaseQuasarenRoot?.Devices.GetById(id) as ICamera)?.StreamMain;
            if (p is ICamera)
            {
                var c = p as ICamera;
                if (c == null)
                {
                    return false;
                }
                else
                {
                    var ptzCamera = c as ICameraPTZ;
                    if (ptzCamera != null)
                    {
                        return ptzCamera.EnabledPtz && ownerGroup.PtzActive && ownerGroup.PTZ.Access(((Quasaren.Common.Interfaces.IQuasarenObject)c).QuasarenId);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Playback here and recordings below apply only to CameraChannel instances; any other
        /// ICamera reports false. Playback access is checked against the channel's QuasarenId.
        /// </summary>
        private bool HasPlayback(ICamera c, Group ownerGroup)
        {
            if (c == null)
            {
                return false;
            }

            var cameraChannel = c as CameraChannel;
            if (cameraChannel != null)
            {
                return ownerGroup.Playback.Access(cameraChannel.QuasarenId);
            }

            return false;
        }

        private bool HasRecordings(ICamera c)
        {
            if (c == null)
            {
                return false;
            }

            var cameraChannel = c as CameraChannel;
            if (cameraChannel != null)
            {
                return cameraChannel.HasRecords;
            }

            return false;
        }

    }
}
