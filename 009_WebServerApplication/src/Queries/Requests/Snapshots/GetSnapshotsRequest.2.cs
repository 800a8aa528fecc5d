/*
 * Snapshot query carrying a stream id, an operator id and an optional image size.
 */
using MediatR;
using WebServer.Application.DTO;

namespace WebServer.Application.Queries.Requests.Snapshots;

public record GetSnapshotsRequest (int streamId,long OperatorId, int? imageSize) : IRequest<SnapshotDto>;
