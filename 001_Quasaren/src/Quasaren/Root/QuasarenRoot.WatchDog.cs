using Quasaren.Common.Interfaces.WatchDog;

namespace Quasaren.Root
{
    public partial class QuasarenRoot
    {
        /// <summary>The watchdog watching this root's devices (set by the server console's launcher).</summary>
        public IWatchDog WatchDog { get; set; }
    }
}
