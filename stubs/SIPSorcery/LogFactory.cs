// Stand-in for SIPSorcery's LogFactory: the logger factory the library writes its log through.
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace SIPSorcery
{
    public static class LogFactory
    {
        private static ILoggerFactory _factory = NullLoggerFactory.Instance;

        /// <summary>
        /// Routes the library's log messages to the given factory's loggers.
        /// </summary>
        public static void Set(ILoggerFactory factory)
        {
            _factory = factory ?? NullLoggerFactory.Instance;
        }

        internal static ILogger CreateLogger<T>() => _factory.CreateLogger<T>();
    }
}
