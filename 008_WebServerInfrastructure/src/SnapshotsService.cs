/*
 * Produces a still image of a camera's StreamDivision stream for an operator. GetSnapshots wraps
 * the synchronous GetCameraSnapshots in a completed task, so all the work, including the key-frame
 * load, runs on the caller's thread. The operator's owner group must allow screenshots; otherwise
 * NoAuthorizationException reaches the caller, since the catch block rethrows it unchanged.
 */
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Crypt;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using System;
using System.Linq;
using System.Threading.Tasks;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using WebServer.Application.Exceptions;
using WebServer.Infrastructure.Users;

namespace WebServer.Infrastructure
{
    public class SnapshotsService: ISnapshotsService
    {
        public SnapshotsService() { }

        public async Task<SnapshotDto> GetSnapshots(long operatorId,long streamId, Quasaren.VssCommon.Enums.ImageSizeQuasarenAC imageSize)
        {
            return await Task.FromResult(GetCameraSnapshots(operatorId, streamId, imageSize));
        }

        private SnapshotDto GetCameraSnapshots(long operatorId, long streamId, Quasaren.VssCommon.Enums.ImageSizeQuasarenAC imageSize)
        {
            try
            {
                var user = Quasaren.Common.Root.BaseQuasarenRoot?.UserManager?.GetUser((int)operatorId);
                if (!user.OwnerGroup.Screenshot)
                {
                    throw new NoAuthorizationException();
                }

                // Stream ID 0 short-circuits to a placeholder DTO named "unknown name", with no
                // image data and no device lookup.
                if (streamId == 0)
                {
                    return new SnapshotDto
                    {
                        Id = streamId,
                        Name = "unknown name",
                    };
                }

                // Picks the first camera whose QuasarenId matches and takes its StreamDivision
                // stream; the image is read from that stream, not from StreamMain.
                var streamDetails = Quasaren.Common.Root.BaseQuasarenRoot?.Devices?.GetCameraList()?.Where(d => d.QuasarenId == streamId).FirstOrDefault().StreamDivision;

                if (streamDetails == null)
                {
                    return new SnapshotDto
                    {
                        Id = streamId,
                        Name = streamDetails?.Name,
                    };
                }

                (streamDetails as ILiveStream).LoadFreshVideoKeyFrame(5000);

                var pictureData = streamDetails.GetImageBytes(Quasaren.Common.Enums.ImageSize.FullScale);

                // Null or empty image bytes still yield a DTO with ID and name but no Data, so a
                // missing picture shows up as absent Data, not as an exception.
                if (pictureData != null && pictureData.Length > 0)
                {
                    return new SnapshotDto
                    {
                        Data = pictureData,
                        Id = streamId,
                        Name = streamDetails.Name,
                    };
                }
                else
                {
                    return new SnapshotDto
                    {
                        Id = streamId,
                        Name = streamDetails.Name,
                    };
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
