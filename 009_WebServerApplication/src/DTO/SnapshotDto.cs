/*
 * An image snapshot with its id, optional name and raw image bytes.
 */
namespace WebServer.Application.DTO;

public class SnapshotDto
{
    public long Id { get; set; }

    public string? Name { get; set; }
    
    public byte[] Data { get; set; }
}
