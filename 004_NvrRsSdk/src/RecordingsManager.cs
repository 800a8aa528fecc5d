/*
 * Keeps a per-channel cache of recording days and recording segments from a recorder reached
 * through native search calls, and refreshes it on a background thread or on demand. Each refresh
 * first queries, month by month, which days have recordings, then asks for segment details of the
 * newest and oldest known day of each channel. Native searches report results through callbacks
 * that append to shared temporary lists, which are moved into Recordings under recordingsSync once
 * the search ends. Only one native search runs at a time, guarded by searchingSession being zero,
 * and Initialize must run before any refresh so that Recordings exists.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NvrRsSdk.Enums;
using NvrRsSdk.Helpers;
using NvrRsSdk.JsonModels;
using static NvrRsSdk.JsonModels.JsonModels;
using NvrRsSdk.PInvoke;
using NvrRsSdk.Logger;

namespace NvrRsSdk
{
    public class RecordingsManager
    {
        /// <summary>
        /// Native device handle passed to every search call; owned by the caller.
        /// </summary>
        private IntPtr deviceHandler;

        /// <summary>
        /// Delegates are held in fields so they stay referenced while native code may still call
        /// them.
        /// </summary>
        private RsPInvoke.search_record_month_callback month_Callback_;
        private RsPInvoke.search_record_day_callback day_Callback_;

        /// <summary>
        /// One entry per channel and stream: index i is channel i / 2, main stream when even, sub
        /// stream when odd, so index 5 is channel 2, sub stream.
        /// </summary>
        public ChannelRecordingsInfo[] Recordings { get; private set; }
        private RsConnectionState connectionState;

        public Action AllRecodingsRangeUpdated { get; set; }

        /// <summary>
        /// Number of months searched, counting back from the current one: with 4, offsets 0 to 3
        /// are queried.
        /// </summary>
        public int MaxMonthRange = 4;//today for example  - present of month; today for example - 4 months

        private int channelsCount;

        /// <summary>
        /// Handle of the running native search, or zero when none runs; a new search starts only
        /// when it is zero.
        /// </summary>
        private IntPtr searchingSession = IntPtr.Zero;

        /// <summary>
        /// Lock supplied by the caller, held around every read and write of Recordings and around
        /// each native search.
        /// </summary>
        private object recordingsSync;
        private Thread workerThread;

        /// <summary>
        /// Set by start and stop requests; the worker keeps looping while it is true.
        /// </summary>
        private bool threadIsRunning = false;
        /// <summary>
        /// True from thread creation until the worker confirms under updaterSync that it is
        /// exiting, so a start request never creates a second worker.
        /// </summary>
        private bool updaterThreadIsWorking = false;
        private readonly object updaterSync = new object();
        private int autoUpdateIntervalInSec = 180;
        private DateTime updateRecordingsTimeStamp;

        /// <summary>
        /// Month the day callback combines with the reported day number to build a date.
        /// </summary>
        private DateTime currentSearchingMonth;

        public Action<int> RecordingsChanged;

        public Func<bool> CanUpdateRecordings;

        private bool searchingProcessFinished = false;

        public int RecordingDetailsTimeout = 1000;
        public int RecordingDaysTimeout = 1000;

        /// <summary>
        /// Filled by the native callbacks during one search, then moved into Recordings and cleared
        /// in the finally block.
        /// </summary>
        private List<DateTime> temporaryRecordingsDays = new List<DateTime>();
        private List<details_status_json> temporaryDetails = new List<details_status_json>();

        private ILoggerRs logger;
        private readonly bool _startAutoUpdateRecordings;

        public RecordingsManager(IntPtr deviceHandler, object _recordingsSync, ILoggerRs _logger, bool startAutoUpdateRecordings = true)
        {
            this.logger = _logger;
            this._startAutoUpdateRecordings = startAutoUpdateRecordings;

            this.recordingsSync = _recordingsSync;
            this.deviceHandler = deviceHandler;
            month_Callback_ = new RsPInvoke.search_record_month_callback(recordingsDaysCallback);
            day_Callback_ = new RsPInvoke.search_record_day_callback(recordingsDetailsCallback);

            searchingSession = IntPtr.Zero;

            threadIsRunning = false;
            updaterThreadIsWorking = false;
        }

        public void Initialize(int _channelsCount)
        {
            // Two entries per channel, main and sub stream: 4 channels give 8 entries.
            this.channelsCount = _channelsCount * 2;

            // Recordings is rebuilt only when its size differs, so calling Initialize again with
            // the same count keeps cached data.
            if (Recordings == null || Recordings.Length == 0 || Recordings.Length != channelsCount)
            {
                lock (recordingsSync)
                {
                    Recordings = new ChannelRecordingsInfo[channelsCount];
                    for (int i = 0; i < channelsCount; i++)
                    {
                        Recordings[i] = new ChannelRecordingsInfo();
                        Recordings[i].RecordingDays = new List<DateTime>();
                        Recordings[i].Details = new List<details_status_json>();
                    }
                }
            }

            if(_startAutoUpdateRecordings) 
                StartAutoUpdater();

            logger?.Log("Recordings manager initialized", null, RsLogCategory.Records);
        }

        public void UpdateConnectionState(RsConnectionState connectionState)
        {
            this.connectionState = connectionState;
        }

        private bool ReadyToUpdate
        {
            // updateRecordingsTimeStamp starts at DateTime.MinValue, so the first check passes as
            // soon as the state is connected; later ones pass once the interval has elapsed since
            // the last full refresh.
            get => updateRecordingsTimeStamp.AddSeconds(autoUpdateIntervalInSec) < DateTime.Now && connectionState == RsConnectionState.connected;
        }

        public void StartAutoUpdater()
        {
            // Checked under updaterSync together with tryFinishUpdater: if the worker is still
            // alive it is told to keep running, so it either continues or has already cleared the
            // flag and a new thread is made.
            lock (updaterSync)
            {
                if (!updaterThreadIsWorking)
                {
                    workerThread = new Thread(autoUpdater);
                    workerThread.IsBackground = true;
                    threadIsRunning = true;
                    updaterThreadIsWorking = true;
                    workerThread.Name = "autoUpdateRecordings";
                    workerThread.Start();
                    logger?.Log("New auto update tread created....", null, RsLogCategory.Records);
                }
                else
                {
                    threadIsRunning = true;
                    logger?.Log("AutoUpdate thread is still working....", null, RsLogCategory.Records);
                }
            }
        }

        public void StopAutoUpdater()
        {
            // Only lowers the flag; the worker exits after its current pass.
            threadIsRunning = false;
        }

        /// <summary>
        /// Lets the worker exit only if no start request set threadIsRunning again; the check and
        /// the flag reset happen under one lock to avoid losing a start request.
        /// </summary>
        private bool tryFinishUpdater()
        {
            lock (updaterSync)
            {
                if (threadIsRunning)
                    return false;
                updaterThreadIsWorking = false;
                return true;
            }
        }

        private void autoUpdater()
        {
            // The second test runs only when threadIsRunning is false, so the exit is confirmed
            // under updaterSync before leaving.
            while (threadIsRunning || !tryFinishUpdater())
            {
                try
                {
                    if (ReadyToUpdate)
                    {
                        // With no predicate set, updates run whenever ReadyToUpdate holds; a
                        // predicate returning false delays the next check by 200 ms.
                        if (CanUpdateRecordings == null)
                        {
                            updateRecordings();
                        }
                        else if (CanUpdateRecordings())
                        {
                            updateRecordings();
                        }
                        else
                            Thread.Sleep(200);//CanUpdateRecordings 
                    }
                }
                catch(Exception ex)
                {
                    logger?.Log($"autoUpdater ", ex, RsLogCategory.Exceptions);
                }

                Thread.Sleep(10);//ReadyToUpdate
            }

            logger?.Log("Auto updater stopped manually ", null, RsLogCategory.Records);
        }

        private void updateRecordings()
        {
            // Days come first because the details step reads the newest and oldest day found.
            updateRecordingsDays();

            for (int i = 0; i < channelsCount; i++)
            {
                if (connectionState != RsConnectionState.connected)
                    return;

                DateTime max, min;

                lock (recordingsSync)
                {
                    // Sorted descending, the first item is the newest day and the last the oldest;
                    // with no days both are default(DateTime).
                    max = Recordings[i].RecordingDays.OrderByDescending(x => x).FirstOrDefault();
                    min = Recordings[i].RecordingDays.OrderByDescending(x => x).LastOrDefault();
                }

                updateRecordingsDetails(max, i);
                updateRecordingsDetails(min, i);

                // Raised per index after its two detail searches, even if one was skipped.
                RecordingsChanged?.Invoke(i);
            }
            // Stamped only when all channels ran; an early return on disconnection leaves the
            // stamp, so ReadyToUpdate still holds and the update is retried.
            updateRecordingsTimeStamp = DateTime.Now;
            try
            {
                AllRecodingsRangeUpdated?.Invoke();
            }
            catch (Exception ex)
            {
                logger?.Log($"Recordings info update Trigger action error", ex, RsLogCategory.Exceptions);
            }

            logger?.Log("Recordings info update finished", null, RsLogCategory.Records);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        private bool updateRecordingsDaysForSpecificChannel(int channelNumber, int timeout = 1000)
        {
            bool res = true;

            int i = channelNumber;
            for (int j = 0; j < MaxMonthRange; j++)
            {
                if (connectionState != RsConnectionState.connected)
                    return false;

                lock (recordingsSync)
                {
                    try
                    {
                        if (connectionState == RsConnectionState.connected && searchingSession == IntPtr.Zero)
                        {
                            logger?.Log($"Update day for ch:{i}", null, RsLogCategory.Records);

                            var param = new search_by_month_json();
                            param.channel = (i / 2).ToString();
                            param.stream_type = i % 2 == 0 ? "main stream" : "sub stream";
                            param.record_type = uint.MaxValue;
                            // Year and zero-padded month of the month j back, so month 3 becomes
                            // 03.
                            param.time = DateTime.Now.AddMonths(-j).Year + "-" + DateTime.Now.AddMonths(-j).Month.ToString("00");

                            string s = JsonConvert.SerializeObject(param);

                            searchingProcessFinished = false;

                            currentSearchingMonth = DateTime.Now.AddMonths(-j);


                            // The index is passed as user data; results arrive through
                            // recordingsDaysCallback into temporaryRecordingsDays.
                            searchingSession = RsPInvoke.rs_search_record_by_month(deviceHandler, s, month_Callback_, new IntPtr(i));

                            // TimeOut gets a completion test (callback finished or connection
                            // lost), the timeout and an action that stops the search and marks the
                            // result false when time runs out.
                            bool success = Helpers.Helpers.TimeOut(logger, () => { return searchingProcessFinished || connectionState != RsConnectionState.connected; }, timeout, () =>
                            {
                                string stop_search_res = Enum.GetName(typeof(RsPInvoke.rs_error_code), RsPInvoke.rs_stop_search_record(searchingSession));
                                logger?.Log($"TIMEOUT REC DAYS: {stop_search_res}", null, RsLogCategory.Records);
                                res = false;
                            }, 5);


                            // Stops the search and clears searchingSession only if the stop
                            // succeeds; while it stays non-zero, later searches are skipped.
                            CloseCurrentSearchingSession();

                        }
                    }
                    catch (Exception ex)
                    {
                        logger?.Log($"EXCEPTION REC DAYS", ex, RsLogCategory.Exceptions);
                        CloseCurrentSearchingSession();
                        res = false;

                    }
                    finally
                    {
                        // Runs whether or not a search ran: the month's stored days are replaced
                        // by what the callback collected, so if no search ran the month ends up
                        // with no days.
                        var date = DateTime.Now.AddMonths(-j);
                        Recordings[i].RecordingDays.RemoveAll(x => x.Year == date.Year && x.Month == date.Month);
                        Recordings[i].RecordingDays.AddRange(temporaryRecordingsDays.OrderByDescending(x => x).ToList());
                        temporaryRecordingsDays.Clear();
                    }
                }
            }

            return res;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        private void updateRecordingsDays()
        {
            // Walks every index and every month offset; a disconnection returns at once and leaves
            // the remaining entries as they were.
            for (int i = 0; i < channelsCount; i++)
            {
                for (int j = 0; j < MaxMonthRange; j++)
                {
                    if (connectionState != RsConnectionState.connected)
                        return;

                    lock (recordingsSync)
                    {
                        try
                        {
                            if (connectionState == RsConnectionState.connected && searchingSession == IntPtr.Zero)
                            {
                                logger?.Log($"Update day for ch:{i}", null, RsLogCategory.Records);

                                var param = new search_by_month_json();
                                param.channel = (i / 2).ToString();
                                param.stream_type = i % 2 == 0 ? "main stream" : "sub stream";
                                param.record_type = uint.MaxValue;
                                param.time = DateTime.Now.AddMonths(-j).Year + "-" + DateTime.Now.AddMonths(-j).Month.ToString("00");

                                string s = JsonConvert.SerializeObject(param);

                                searchingProcessFinished = false;

                                currentSearchingMonth = DateTime.Now.AddMonths(-j);


                                searchingSession = RsPInvoke.rs_search_record_by_month(deviceHandler, s, month_Callback_, new IntPtr(i));

                                // Same wait as in the single-channel version, using
                                // RecordingDaysTimeout; a timeout only logs and keeps whatever
                                // days arrived.
                                bool success = Helpers.Helpers.TimeOut(logger, () => { return searchingProcessFinished || connectionState != RsConnectionState.connected; }, RecordingDaysTimeout, () =>
                                {
                                    string stop_search_res = Enum.GetName(typeof(RsPInvoke.rs_error_code), RsPInvoke.rs_stop_search_record(searchingSession));
                                    logger?.Log($"TIMEOUT REC DAYS: {stop_search_res}", null, RsLogCategory.Records);
                                }, 5);


                                CloseCurrentSearchingSession();
                            }
                        }
                        catch (Exception ex)
                        {
                            logger?.Log($"EXCEPTION REC DAYS", ex, RsLogCategory.Exceptions);
                            CloseCurrentSearchingSession();
                        }
                        finally
                        {
                            var date = DateTime.Now.AddMonths(-j);
                            Recordings[i].RecordingDays.RemoveAll(x => x.Year == date.Year && x.Month == date.Month);
                            Recordings[i].RecordingDays.AddRange(temporaryRecordingsDays.OrderByDescending(x => x).ToList());
                            temporaryRecordingsDays.Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null payload marks the end of the search; any other payload carries one day number of
        /// currentSearchingMonth.
        /// </summary>
        private void recordingsDaysCallback(string param, IntPtr user_param)
        {
            try
            {
                if (param == null)
                {
                    searchingProcessFinished = true;
                    return;
                }

                day_status_json json = JsonConvert.DeserializeObject<day_status_json>(param);

                // A day number outside the month makes the DateTime constructor throw, which the
                // catch below logs.
                temporaryRecordingsDays.Add(new DateTime(currentSearchingMonth.Year, currentSearchingMonth.Month, json.day));
            }
            catch (Exception ex)
            {
                logger?.Log("Exception thrown in month callback ", ex, RsLogCategory.Exceptions);
                Console.WriteLine("Exception thrown in month callback " + ex.ToString());
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        private void updateRecordingsDetails(DateTime date, int channelIndex)
        {
            if (connectionState != RsConnectionState.connected)
                return;

            lock (recordingsSync)
            {
                try
                {
                    if (connectionState == RsConnectionState.connected && searchingSession == IntPtr.Zero)
                    {
                        logger?.Log($"Update details for ch:{channelIndex}", null, RsLogCategory.Records);

                        var param = new search_by_day_json();
                        // Channel and stream come from the index as in the day search; the range
                        // covers the whole calendar day from 00:00:00 to 23:59:59.
                        param.channel = (uint)channelIndex / 2;
                        param.stream_type = channelIndex % 2 == 0 ? "main stream" : "sub stream";
                        param.record_type = uint.MaxValue;
                        param.begin_time = date.Year + "-" + date.Month.ToString("00") + "-" + date.Day.ToString("00") + " 00:00:00";
                        param.end_time = date.Year + "-" + date.Month.ToString("00") + "-" + date.Day.ToString("00") + " 23:59:59";
                        param.detail_info = false;
                        param.count = 0;

                        string searchParam = JsonConvert.SerializeObject(param);

                        searchingProcessFinished = false;

                        // Segments arrive through recordingsDetailsCallback into temporaryDetails.
                        searchingSession = RsPInvoke.rs_search_record_by_day(deviceHandler, searchParam, day_Callback_, new IntPtr(channelIndex));

                        bool success = Helpers.Helpers.TimeOut(logger, () => { return searchingProcessFinished || connectionState != RsConnectionState.connected; }, RecordingDetailsTimeout, () =>
                        {
                            string stop_search_res = Enum.GetName(typeof(RsPInvoke.rs_error_code), RsPInvoke.rs_stop_search_record(searchingSession));
                            logger?.Log($"TIMEOUT REC DETAILS: {channelIndex}", null, RsLogCategory.Records);
                        }, 5);

                        if(success)
                            logger?.Log($"Update rec details success: {channelIndex}", null, RsLogCategory.Records);

                        CloseCurrentSearchingSession();
                    }
                }
                catch (Exception ex)
                {
                    logger?.Log($"EXCEPTION REC DETAILS{channelIndex}", ex, RsLogCategory.Exceptions);
                    CloseCurrentSearchingSession();
                }
                finally
                {
                    // Segments starting on this day are replaced by the ones collected, then the
                    // list is re-sorted newest first by start time; this also runs when no search
                    // ran.
                    Recordings[channelIndex].Details.RemoveAll(x => x.From().Year == date.Year && x.From().Month == date.Month && x.From().Day == date.Day);
                    Recordings[channelIndex].Details.AddRange(temporaryDetails.ToList());
                    Recordings[channelIndex].Details = Recordings[channelIndex].Details.OrderByDescending(x => x.From()).ToList();
                    temporaryDetails.Clear();
                }
            }
        }

        private void recordingsDetailsCallback(string param, IntPtr user_param)
        {
            // A null payload, or one containing "authority", ends the search; nothing from that
            // payload is stored.
            if (param == null || param.Contains("authority"))
                searchingProcessFinished = true;
            else
            {
                try
                {
                    details_status_json reply = JsonConvert.DeserializeObject<details_status_json>(param); //Converting details from json

                    // The time field must read start, " - ", end in yyyy-MM-dd HH:mm:ss; if it
                    // does not, parsing throws and the segment is not added.
                    string[] dates = reply.time.Split(new string[] { " - " }, StringSplitOptions.None);

                    var start = DateTime.ParseExact(dates[0], "yyyy-MM-dd HH:mm:ss", null);
                    var end = DateTime.ParseExact(dates[1], "yyyy-MM-dd HH:mm:ss", null);

                    temporaryDetails.Add(reply);
                }
                catch (Exception ex)
                {
                    logger?.Log("Error in detailsCallback", ex, RsLogCategory.Exceptions);
                }
            }
        }

        public List<DateTime> GetRecordingsDays(int channelIndex)
        {
            try
            {
                // Refreshes every index and month before reading one, so the call blocks for all
                // searches.
                updateRecordingsDays();

                lock (recordingsSync)
                {
                    // Returns the cached list object itself, not a copy.
                    return Recordings[channelIndex].RecordingDays;
                }
            }
            catch (Exception ex)
            {
                logger?.Log($"Exception in update recording info method in Recording Manager ", ex, RsLogCategory.Exceptions);
                return new List<DateTime>();
            }
        }

        public List<DateTime> GetRecordingsDaysForSpecificChannel(int channelIndex, int timeout = 1000)
        {
            // An index beyond the array yields an empty list; this also throws if Initialize has
            // not run, since Recordings is then null.
            if (channelIndex >= Recordings.Count())
                return new List<DateTime>();

            try
            {
                // The boolean result is discarded; the returned list holds whatever is cached
                // after the attempt.
                updateRecordingsDaysForSpecificChannel(channelIndex, timeout);

                lock (recordingsSync)
                {
                    return Recordings[channelIndex].RecordingDays;
                }
            }
            catch (Exception ex)
            {
                logger?.Log($"Exception in update recording info method in Recording Manager ", ex, RsLogCategory.Exceptions);
                return new List<DateTime>();
            }
        }

        public void UpdateAllRecordingsInfoManually()
        {
            try
            {
                // Runs the same full refresh as the worker, on the calling thread, without
                // checking ReadyToUpdate.
                updateRecordings();
            }
            catch (Exception ex)
            {
                logger?.Log($"Exception in update recording info method in Recording Manager ", ex, RsLogCategory.Exceptions);
            }

        }

        public void SetAutoUpdateIntervalInSec(int interval = 180) { autoUpdateIntervalInSec = interval; } //default 3 min.

        public List<details_status_json> RecordingsDetailForDay(DateTime date, int channelIndex)
        {
            // Refreshes the given day, then returns the whole cached segment list for the index,
            // covering every day fetched so far.
            updateRecordingsDetails(date, channelIndex);

            lock (recordingsSync)
            {
                return Recordings[channelIndex].Details;
            }
        }

        public Range RecordingsRange(int channelIndex)
        {
            Range range = new Range();
            lock (recordingsSync)
            {
                try
                {
                    // Start is the earliest segment's start and End is the To of the segment with
                    // the latest start; with no segments an empty Range is returned.
                    details_status_json max = Recordings[channelIndex].Details.OrderByDescending(x => x.From()).FirstOrDefault();
                    details_status_json min = Recordings[channelIndex].Details.OrderByDescending(x => x.From()).LastOrDefault();

                    if (max == null || min == null)
                        return range;

                    range.End = max.To();

                    range.Start = min.From();
                }
                catch (Exception ex)
                {
                    logger?.Log($"Exception in recording range method in Recording Manager ", ex, RsLogCategory.Exceptions);
                }
                return range;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        private void CloseCurrentSearchingSession()
        {
            try
            {
                // A failed stop keeps the handle so the stop can be tried again on the next call.
                if (searchingSession != IntPtr.Zero)
                {
                    RsPInvoke.rs_error_code res = RsPInvoke.rs_stop_search_record(searchingSession);

                    if (res == RsPInvoke.rs_error_code.rs_success)
                        searchingSession = IntPtr.Zero;
                }
            }
            catch (Exception ex)
            {
                logger?.Log($"CloseCurrentSearchingSession", ex, RsLogCategory.Exceptions);
            }
        }
    }
}
