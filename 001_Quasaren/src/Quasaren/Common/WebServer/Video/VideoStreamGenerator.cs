/*
 * Keeps a concurrent registry of web video sources keyed by Guid and drives their lifecycle.
 * CreateStream authorizes the camera stream through GetLiveStream, has the subclass build a
 * source, and stores it under a new Guid that Play, Stop, Setup and GetStreamConfiguration then
 * use for lookup. A background runner started in the constructor closes and removes sources that
 * report they are no longer alive, as Destroy does on request.
 */
using System.Collections.Concurrent;
using Seldelor.Utilities.Logger;
using Seldelor.Utilities.Threading;
using Quasaren.Common.Interfaces.Devices;
using WebServer.Infrastructure.Abstractions;
using WebServer.Video;
using ILogger = Seldelor.Utilities.Logger.ILogger;
namespace Quasaren.Common.WebServer.Video;

internal abstract class VideoStreamGenerator<T> : IVideoStreamGenerator
    where T : IWebStreamSource
{
    protected ILogger _logger;
    protected ThreadRunner _thCleaner;
    /// <summary>
    /// Holds the sources this generator hands out, keyed by the Guid returned from CreateStream; it
    /// is concurrent because the cleaner thread and request callers use it at the same time.
    /// </summary>
    protected ConcurrentDictionary<Guid, T> _liveWebRtcStreams = new();

    public VideoStreamGenerator(ILogger logger)
    {
        _logger = logger;
        _thCleaner = new("T Cleaner", CleanClosedSources, _logger);
        _thCleaner.Run();
    }

    protected abstract T CreateStream(ILiveStream live, WebVideoType wvt);
    private void CleanClosedSources()
    {
        // The query is lazy and runs over the ConcurrentDictionary while Destroy removes entries,
        // which the dictionary's enumerator tolerates.
        var aIdList = _liveWebRtcStreams.Where(x => !x.Value.IsAlive).Select(y => y.Key);
        foreach (var aId in aIdList)
        {
            Destroy(aId);
        }

        Thread.Sleep(1000);
    }

    protected virtual string DecorateLog(string text) => "[WebLiveVideo] " + text;

    protected void LogDebug(string text)
    {
        _logger?.Debug(DecorateLog(text));
    }

    protected void LogError(string text)
    {
        _logger.Error(DecorateLog(text));
    }

    protected void LogInfo(string text)
    {
        _logger?.Information(DecorateLog(text));
    }

    public ILiveStream GetLiveStream(long channelId, bool usePreviewStream, long operatorId)
    {
        ICamera webCamera = null;
        // Both ids are narrowed to int for lookup; a missing user or camera returns null.
        var user = Root.BaseQuasarenRoot?.UserManager?.GetUser((int)operatorId);
        webCamera = Root.BaseQuasarenRoot?.Devices.GetCameraById((int)channelId);
        if (webCamera == null || user == null)
            return null;
        // Preview requests switch to the division sub-stream when one exists; otherwise the main
        // stream is used, and the authorization below checks the chosen stream.
        if (usePreviewStream && webCamera.StreamDivision != null)
            webCamera = webCamera.StreamDivision as ICamera;
        else
            webCamera = webCamera.StreamMain as ICamera;
    
        if (user.OwnerGroup.IsAuthorizedObject(webCamera))
        {
            // Asks the stream to load a fresh key frame before it is handed to a new viewer.
            if (webCamera is ILiveStream live)
                live?.LoadFreshVideoKeyFrame();
            return webCamera as ILiveStream;;
        }
            
        return null;
    }
    
    public Guid CreateStream(long channelId, bool usePreviewStream, WebVideoType wvt, long operatorId)
    {
        ILiveStream live = GetLiveStream(channelId, usePreviewStream, operatorId);
        if (live != null)
        {
            var wrs = CreateStream(live, wvt);
            var streamId = Guid.NewGuid();

            // A failed add closes the new source and falls through to the error log and
            // Guid.Empty.
            if (wrs != null && !_liveWebRtcStreams.TryAdd(streamId, wrs))
            {
                LogError($"Unable to create a new web video stream source {wvt} for {live}");
                wrs.Close();
            }
            else
            {
                LogDebug($"Create live stream: {streamId}, {live}");
                return streamId;
            }

        }
        LogError($"Unable to create live stream for channel id={channelId}");
        // Guid.Empty signals failure, for example when the operator is not authorized for the
        // camera.
        return Guid.Empty;
    }

    public virtual void Destroy(Guid streamId)
    {
        // TryRemove lets only one caller, either the cleaner or a request, close a given source.
        if (_liveWebRtcStreams.TryRemove(streamId, out var wrs))
        {
            LogDebug($"Destroy WebRtc source: {streamId}, {wrs.Camera}");
            wrs.Close();
        }
    }

    public virtual bool Play(Guid streamId)
    {
        if (_liveWebRtcStreams.TryGetValue(streamId, out var wrs))
        {
            LogDebug($"Play WebRtc source: {streamId}, {wrs.Camera}");
            return wrs.Play();
        }
        return false;
    }
    
    
    public virtual bool Stop(Guid streamId)
    {
        if (_liveWebRtcStreams.TryGetValue(streamId, out var wrs))
        {
            LogDebug($"Stop WebRtc source: {streamId}, {wrs.Camera}");
            return wrs.Stop();
        }
        return false;
    }

    public virtual bool Setup(Guid streamId, string sdpOffer)
    {
        // An empty offer or an unknown id returns false; only RTC live sources receive the offer
        // through SetAnswer, while other source types just return true.
        if (!string.IsNullOrEmpty(sdpOffer) &&
            _liveWebRtcStreams.TryGetValue(streamId, out var wrs))
        {
            if (wrs is RTC_LiveStream rtc)
            {
                LogDebug($"Configure WebRtc source: {streamId}, {wrs.Camera}");
                if (!string.IsNullOrEmpty(sdpOffer))
                    rtc.SetAnswer(sdpOffer);
            }

            return true;
        }
        return false;
    }

    public virtual byte[] GetStreamConfiguration(Guid streamId)
    {
        if (_liveWebRtcStreams.TryGetValue(streamId, out var wrs))
        {
            if (wrs is RTC_LiveStream rtc)
            {
                LogDebug($"Get configuration of WebRtc source: {streamId}, {rtc.Camera}");
            }

            // Returns the configuration bytes for any source type, or null for an unknown id.
            return wrs.GetStreamConfig();
        }

        return null;
    }

    public IWebStreamSource GetStreamSource(Guid streamId)
    {
        // Untyped lookup used by the subclasses' typed getters.
        if (_liveWebRtcStreams.TryGetValue(streamId, out var wrs))
            return wrs;
        return null;
    }
    
}
