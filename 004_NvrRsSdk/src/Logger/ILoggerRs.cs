using System;
using NvrRsSdk.Enums;

namespace NvrRsSdk.Logger
{
    /// <summary>
    /// Log sink supplied by the host application; ex is null for plain messages.
    /// </summary>
    public interface ILoggerRs
    {
        void Log(string message, Exception ex, RsLogCategory category);
    }
}
