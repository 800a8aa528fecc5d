using Seldelor.Utilities.Logger;

namespace Seldelor.Utilities.Threading
{
    /// <summary>
    /// Runs an action over and over on a background thread of its own until Stop; an exception
    /// of one pass is logged and the next pass follows (the action paces itself).
    /// </summary>
    public class ThreadRunner
    {
        private readonly string name;
        private readonly Action action;
        private readonly ILogger logger;
        private volatile bool running;
        private Thread thread;

        public ThreadRunner(string name, Action action, ILogger logger)
        {
            this.name = name;
            this.action = action;
            this.logger = logger;
        }

        public bool IsRunning => running;

        public void Run()
        {
            if (running)
                return;
            running = true;
            thread = new Thread(Loop) { Name = name, IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            running = false;
        }

        private void Loop()
        {
            while (running)
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    logger?.Error(name + ": " + ex.Message);
                    Thread.Sleep(100);
                }
            }
        }
    }
}
