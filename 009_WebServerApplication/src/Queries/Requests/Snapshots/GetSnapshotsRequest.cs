using MediatR;
using Quasaren.VssCommon.Enums;
using WebServer.Application.DTO;

namespace WebServer.Application.Queries.Requests.Snapshots;

/// <summary>
/// Snapshot query for one stream at the chosen ImageSizeQuasarenAC size, on the operator's behalf.
/// </summary>
public record GetSnapshotsRequest(long OperatorId, long streamId, ImageSizeQuasarenAC imageSize) : IRequest<SnapshotDto>;
