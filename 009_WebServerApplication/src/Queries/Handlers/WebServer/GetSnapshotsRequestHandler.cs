/*
 * MediatR handler for GetSnapshotsRequest that delegates to ISnapshotsService.GetSnapshots and
 * returns its task as is.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using WebServer.Application.Queries.Requests.Snapshots;

namespace WebServer.Application.Queries.Handlers.WebServer;

public class GetSnapshotsRequestHandler : IRequestHandler<GetSnapshotsRequest, SnapshotDto>
{
    private readonly ISnapshotsService _snapshotsService;

    public GetSnapshotsRequestHandler(ISnapshotsService snapshotsService)
    {
        _snapshotsService = snapshotsService;
    }

    public Task<SnapshotDto> Handle(GetSnapshotsRequest request, CancellationToken cancellationToken)
    {
        // The request lists streamId before OperatorId, while the service takes the operator id
        // first, and imageSize is passed on even when it is null.
        return _snapshotsService.GetSnapshots(request.OperatorId, request.streamId, request.imageSize);
    }
}
