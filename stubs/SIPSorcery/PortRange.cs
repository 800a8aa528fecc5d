// Stand-in for SIPSorcery.Sys.PortRange: the range of UDP ports a peer connection may bind its RTP socket to.
namespace SIPSorcery.Sys
{
    public class PortRange
    {
        private readonly int _start;
        private readonly int _end;
        private int _next;

        /// <summary>
        /// Ports from start to end inclusive; the first one handed out is picked at random.
        /// </summary>
        public PortRange(int start, int end)
        {
            _start = start;
            _end = end;
            _next = Random.Shared.Next(start, end + 1);
        }

        /// <summary>
        /// The next port of the range, wrapping around at its end.
        /// </summary>
        public int GetNextPort()
        {
            lock (this)
            {
                int port = _next;
                _next = _next >= _end ? _start : _next + 1;
                return port;
            }
        }

        internal int Count => _end - _start + 1;
    }
}
