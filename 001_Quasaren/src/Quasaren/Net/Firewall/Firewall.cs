using Quasaren.Common.Interfaces;

namespace Quasaren.Net.Firewall
{
    /// <summary>The firewall module, one per program: opened and closed with the program; nothing else of it is called.</summary>
    public class Firewall : IInit
    {
        public static Firewall Instance { get; } = new Firewall();

        /// <summary>True between OpenInit and CloseInit.</summary>
        public bool IsRunning { get; private set; }

        public void OpenInit(ICmd cmd)
        {
            IsRunning = true;
        }

        public void CloseInit(ICmd cmd)
        {
            IsRunning = false;
        }
    }
}
