namespace WebServer.Video
{
    /// <summary>
    /// How a web video stream is delivered to the browser.
    /// </summary>
    public enum WebVideoType
    {
        RTC,
        MSE
    }
}
