using Seldelor.Utilities.Logger;

namespace Seldelor.Utilities.Threading
{
    /// <summary>
    /// Runs an action again and again on a background thread until Stop; an exception of the
    /// action is logged and the loop goes on.
    /// </summary>
    public class ThreadRunner
    {
        private readonly string name;
        private readonly Action body;
        private readonly ILogger logger;
        private Thread thread;
        private volatile bool running;

        public ThreadRunner(string name, Action body, ILogger logger)
        {
            this.name = name;
            this.body = body;
            this.logger = logger;
        }

        public bool IsRunning => running;

        public void Run()
        {
            if (running)
                return;
            running = true;
            thread = new Thread(Loop) { IsBackground = true, Name = name };
            thread.Start();
        }

        public void Stop()
        {
            running = false;
            if (thread != null && thread != Thread.CurrentThread)
                thread.Join(2000);
            thread = null;
        }

        private void Loop()
        {
            while (running)
            {
                try
                {
                    body();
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
