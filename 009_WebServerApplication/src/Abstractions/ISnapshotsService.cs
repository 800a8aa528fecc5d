/*
 * Fetches a snapshot for a stream and operator at a chosen image size.
 */
using Quasaren.VssCommon.Enums;
using WebServer.Application.DTO;

namespace WebServer.Application.Abstractions;

public interface ISnapshotsService
{
    Task<SnapshotDto> GetSnapshots(long operatorId, long streamId, ImageSizeQuasarenAC imageSize);
}
