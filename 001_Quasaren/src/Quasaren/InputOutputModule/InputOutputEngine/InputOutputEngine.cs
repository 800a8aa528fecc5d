using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.InputOutput.IO;

namespace Quasaren.InputOutputModule.InputOutputEngine
{
    /// <summary>
    /// The engine of the digital inputs and outputs: opened and closed with the program; once the
    /// splash has closed the program calls Init of its inputs and StartThread, which only mark it
    /// started. Nothing else of it is called.
    /// </summary>
    public class InputOutputEngine : IInputOutputEngine
    {
        public IoRoot Ior { get; } = new IoRoot();

        public bool IsStarted { get; private set; }

        public void OpenInit(ICmd cmd)
        {
        }

        public void CloseInit(ICmd cmd)
        {
            IsStarted = false;
        }

        public void StartThread()
        {
            IsStarted = Ior.InputEngine.Initialized;
        }

        public class IoRoot
        {
            public InputEngine InputEngine { get; } = new InputEngine();
        }

        public class InputEngine
        {
            public bool Initialized { get; private set; }

            public void Init()
            {
                Initialized = true;
            }
        }
    }
}
