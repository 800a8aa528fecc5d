using NvrRsSdk;
using NvrRsSdk.Enums;
using Xunit;

namespace WebServer.Tests.DeviceLibraries;

[Collection("NvrRsSdk")]
public class RecordingsManagerTests
{
    private static readonly DateTime Today = DateTime.Today;
    private static readonly DateTime FirstOfMonth = new DateTime(Today.Year, Today.Month, 1);
    /// <summary>
    /// The 15th of the previous month; FiveMonthsAgo, the 10th five months back, lies outside the
    /// searched months and never appears in the results.
    /// </summary>
    private static readonly DateTime LastMonth = FirstOfMonth.AddMonths(-1).AddDays(14);
    private static readonly DateTime FiveMonthsAgo = FirstOfMonth.AddMonths(-5).AddDays(9);

    /// <summary>
    /// Distinct covers the first day of a month, when Today and FirstOfMonth are the same day.
    /// </summary>
    private static readonly DateTime[] MainDays = new[] { Today, FirstOfMonth, LastMonth }.Distinct().ToArray();

    /// <summary>Starts of the main-stream recordings of the searched months, newest first.</summary>
    private static IEnumerable<DateTime> MainStarts(params DateTime[] days) =>
        new[] { Today.AddHours(12), Today.AddHours(10), FirstOfMonth.AddHours(8), LastMonth }.Where(d => days.Contains(d.Date));

    /// <summary>
    /// Formats one list line as channel;stream;from;to with seconds-precision times.
    /// </summary>
    private static string Line(int channel, string stream, DateTime from, DateTime to) =>
        $"{channel};{stream};{from:yyyy-MM-dd HH:mm:ss};{to:yyyy-MM-dd HH:mm:ss}";

    /// <summary>Channel 1 has main-stream recordings in this and last month (and one out of the
    /// searched months) and one sub-stream recording; channel 0 has none.</summary>
    private static RecordingsManager Manager(bool connected = true)
    {
        NvrRsSdkCollection.UseList("NVRRS_RECORDINGS_LIST",
            Line(1, "main stream", FirstOfMonth.AddHours(8), FirstOfMonth.AddHours(9)),
            Line(1, "main stream", Today.AddHours(12), Today.AddHours(12.5)),
            Line(1, "main stream", Today.AddHours(10), Today.AddHours(11)),
            Line(1, "main stream", LastMonth, LastMonth.AddHours(1)),
            Line(1, "main stream", FiveMonthsAgo, FiveMonthsAgo.AddHours(1)),
            Line(1, "sub stream", FirstOfMonth.AddDays(1), FirstOfMonth.AddDays(1).AddHours(2)));
        // The manager is built with a dummy handle of 1 and a fresh lock object; Initialize(2)
        // then sets it up for two channels.
        var manager = new RecordingsManager(new IntPtr(1), new object(), null, false);
        manager.Initialize(2);
        if (connected)
            manager.UpdateConnectionState(RsConnectionState.connected);
        return manager;
    }

    [Fact]
    public void Update_fills_days_and_details_of_each_stream_and_gives_the_recorded_range()
    {
        var manager = Manager();

        manager.UpdateAllRecordingsInfoManually();

        // Day order is not part of the contract, so the days are sorted newest first before
        // comparing. The day five months back is absent, so only this and last month are searched.
        Assert.Equal(MainDays, manager.Recordings[2].RecordingDays.OrderByDescending(d => d));
        Assert.Equal(new[] { FirstOfMonth.AddDays(1) }, manager.Recordings[3].RecordingDays);
        Assert.Empty(manager.Recordings[0].RecordingDays);
        // Details come for the newest and the oldest day only, newest first.
        Assert.Equal(MainStarts(Today, LastMonth), manager.Recordings[2].Details.Select(d => d.From()));
        var range = manager.RecordingsRange(2);
        // The range runs from the start of the oldest detail, on the last-month day, to the end of
        // the newest one at 12:30 today.
        Assert.Equal((LastMonth, Today.AddHours(12.5)), (range.Start, range.End));
    }

    [Fact]
    public void Searching_a_day_again_replaces_its_recordings()
    {
        var manager = Manager();

        // The same day is searched twice; the second result still holds its two recordings once
        // each, so a repeat search replaces the day rather than appending to it.
        manager.RecordingsDetailForDay(Today, 2);
        var details = manager.RecordingsDetailForDay(Today, 2);

        Assert.Equal(MainStarts(Today), details.Select(d => d.From()));
        // Newest first, so the first detail is the 12:00 recording ending at 12:30.
        Assert.Equal(Today.AddHours(12.5), details[0].To());
    }

    [Fact]
    public void Nothing_is_searched_while_disconnected()
    {
        var manager = Manager(connected: false);

        // Without a connected state every query returns empty, and the range is two default
        // DateTimes, not an exception.
        Assert.Empty(manager.GetRecordingsDays(2));
        Assert.Empty(manager.RecordingsDetailForDay(Today, 2));
        var range = manager.RecordingsRange(2);
        Assert.Equal((default(DateTime), default(DateTime)), (range.Start, range.End));
    }

    [Fact]
    public void Days_for_a_channel_past_the_known_ones_come_back_empty()
    {
        var manager = Manager();

        // Index 4 lies past the known entries and gives an empty result rather than throwing;
        // index 2 matches the channel 1 main-stream days.
        Assert.Empty(manager.GetRecordingsDaysForSpecificChannel(4));
        Assert.Equal(MainDays, manager.GetRecordingsDaysForSpecificChannel(2).OrderByDescending(d => d));
    }
}
