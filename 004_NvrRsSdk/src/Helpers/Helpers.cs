using System;
using System.Diagnostics;
using System.Threading;
using NvrRsSdk.Enums;
using NvrRsSdk.Logger;

namespace NvrRsSdk.Helpers
{
    public static class Helpers
    {
        /// <summary>
        /// Checks done every sleepMs until it is true or timeoutMs have passed; on timeout runs
        /// onTimeout (its exception is logged) and returns false.
        /// </summary>
        public static bool TimeOut(ILoggerRs logger, Func<bool> done, int timeoutMs, Action onTimeout, int sleepMs)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds >= timeoutMs)
                {
                    try
                    {
                        onTimeout?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        logger?.Log("TimeOut action", ex, RsLogCategory.Exceptions);
                    }
                    return false;
                }
                Thread.Sleep(sleepMs);
            }
            return true;
        }
    }
}
