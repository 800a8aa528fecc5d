namespace WebServer.Video
{
    /// <summary>
    /// The HTTP response body as the stream the MP4 writer writes to: each write goes out at once
    /// (written and flushed asynchronously, as ASP.NET Core requires), and the position counts the
    /// bytes sent, since the body cannot seek.
    /// </summary>
    public class MseResponseStreamWrapper : Stream
    {
        private readonly Stream _body;
        private long _position;

        public MseResponseStreamWrapper(Stream body)
        {
            _body = body;
        }

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => _position;

        public override long Position
        {
            get => _position;
            set => throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            WriteAsync(buffer, offset, count, CancellationToken.None).GetAwaiter().GetResult();
        }

        public override async Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            await _body.WriteAsync(buffer.AsMemory(offset, count), cancellationToken);
            await _body.FlushAsync(cancellationToken);
            _position += count;
        }

        public override async ValueTask WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default)
        {
            await _body.WriteAsync(buffer, cancellationToken);
            await _body.FlushAsync(cancellationToken);
            _position += buffer.Length;
        }

        public override void Flush()
        {
            _body.FlushAsync().GetAwaiter().GetResult();
        }

        public override Task FlushAsync(CancellationToken cancellationToken) => _body.FlushAsync(cancellationToken);

        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }
}
