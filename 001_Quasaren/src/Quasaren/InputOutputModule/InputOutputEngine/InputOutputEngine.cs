using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.InputOutput.IO;

namespace Quasaren.InputOutputModule.InputOutputEngine
{
    /// <summary>
    /// The engine of the digital inputs and outputs: a module of the start; the program starts it
    /// (its inputs, then its thread) once the splash has closed, and CloseInit stops it.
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
