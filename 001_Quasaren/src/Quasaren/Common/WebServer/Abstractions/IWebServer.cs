/*
 * Controls a web server's lifecycle and reports running-state changes through an event.
 */
namespace Quasaren.Common.WebServer.Abstractions;

public interface IWebServer
{
    Task Run();
    Task Stop();
    Task Restart();

    bool AppIsRunning { get; }
    event EventHandler<bool> ServerStateChanged;
    
}
