/*
 * Builds the playback timeline for a stream. Handle fetches a RecRange between two dates from the
 * playback service, then collapses its per-second record-state flags into contiguous
 * TimelineSegmentDto spans. The two private converters follow the same approach: walk the hours in
 * time order, open a segment at the first recorded unit, extend it while the state matches and
 * time is adjacent, and close it on a gap, a state change or the end of the data. Handle uses the
 * minute-resolution converter, so each span it returns starts at second 0 and ends at second 59 of
 * a minute.
 */
using MediatR;
using Quasaren.Common.Base.Recorder;
using Quasaren.Common.Base.Time;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;
using WebServer.Application.DTO;

namespace WebServer.Application.Commands.Handlers.Video;

public class PlaybackGetTimelineSegmentsRequestHandler : IRequestHandler<PlaybackGetTimelineSegmentsRequest, List<TimelineSegmentDto>>
{
    private readonly IVideoPlaybackService _videoPlaybackService;

    public PlaybackGetTimelineSegmentsRequestHandler(IVideoPlaybackService videoPlaybackService)
    {
        _videoPlaybackService = videoPlaybackService;
    }

    public async Task<List<TimelineSegmentDto>> Handle(PlaybackGetTimelineSegmentsRequest request, CancellationToken cancellationToken)
    {
        RecRange recRange = await _videoPlaybackService.GetRecRange(request.StreamId, request.StartDate, request.EndDate, request.OperatorId);
        // Minute resolution keeps the list short, and a minute with even one recorded second is
        // reported as fully recorded.
        return GetTimelineSegmentsByMinute(recRange);
    }

    /// <summary>
    /// Oblicza segmenty osi czasu na podstawie danych RecordingRange.
    /// Obsługuje bitowe flagi stanów nagrania: 1 = Nagranie
    /// </summary>
    private List<TimelineSegmentDto> GetTimelineSegments(RecRange recRange)
    {
        // Works at one-second resolution, and a segment's End is the last recorded second itself
        // (inclusive), so a single isolated second gives Start equal to End.
        List<TimelineSegmentDto> segments = new List<TimelineSegmentDto>();
        // Sorting by Time matters because adjacency is judged by comparing timestamps, and
        // unsorted hours would split runs that are really continuous; with no hours the result is
        // an empty list.
        List<RecHour> sortedHours = recRange.Hours.OrderBy(h => h.Time).ToList();

        // Null means no segment is open; it is set at the first recorded second and cleared again
        // at a gap.
        TimelineSegmentDto currentSegment = null;

        foreach (RecHour hour in sortedHours)
        {
            // Expects each hour to hold at least 60 minutes and each minute at least 60 seconds;
            // shorter arrays throw when indexed.
            for (int m = 0; m < 60; m++)
            {
                Min minute = hour.Minute[m];
                // The minute start is rebuilt from only the date and hour of hour.Time, so any
                // minutes or seconds stored there are ignored; hour 10 with m = 5 gives 10:05:00.
                DateTime minuteStart = hour.Time.Date.AddHours(hour.Time.Hour).AddMinutes(m);

                for (int s = 0; s < 60; s++)
                {
                    MinSecDetail.SecDetail second = minute.Seconds[s];
                    DateTime secondStart = minuteStart.AddSeconds(s);
                    // Only bit 0 decides whether the second counts as recorded, but the full flag
                    // value takes part in the equality test, so a change in any other bit starts a
                    // new segment.
                    int stateFlags = (int)second.GetRecordState();

                    // Jeśli sekunda ma jakiekolwiek nagranie (bit 0 ustawiony)
                    if ((stateFlags & 1) == 1)
                    {
                        if (currentSegment == null)
                        {
                            // Rozpocznij nowy segment
                            currentSegment = new TimelineSegmentDto
                            {
                                Start = secondStart,
                                End = secondStart,
                                States = stateFlags
                            };
                        }
                        else
                        {
                            // Kontynuuj obecny segment jeśli stany są identyczne i czas jest kontynuacją
                            if (currentSegment.States == stateFlags &&
                                secondStart == currentSegment.End.AddSeconds(1))
                            {
                                // Same state and adjacent in time: with End at 10:05:07 and
                                // secondStart at 10:05:08, the segment now ends at 10:05:08.
                                currentSegment.End = secondStart;
                            }
                            else
                            {
                                // Zakończ obecny segment i rozpocznij nowy
                                segments.Add(currentSegment);
                                // A state change or a time gap, such as the jump from 10:59:59 to
                                // 12:00:00 when hour 11 is absent, stores the old segment and
                                // starts a fresh one here.
                                currentSegment = new TimelineSegmentDto
                                {
                                    Start = secondStart,
                                    End = secondStart,
                                    States = stateFlags
                                };
                            }
                        }
                    }
                    else
                    {
                        // Brak nagrania w tej sekundzie - zakończ obecny segment
                        if (currentSegment != null)
                        {
                            // A second without bit 0 closes the open segment even if its other
                            // bits are set.
                            segments.Add(currentSegment);
                            currentSegment = null;
                        }
                    }
                }
            }
        }

        // Dodaj ostatni segment jeśli istnieje
        if (currentSegment != null)
        {
            // Stores a segment still open when the last second of the last hour was recorded.
            segments.Add(currentSegment);
        }

        return segments;
    }

    /// <summary>
    /// Same segmentation as the per-second method, but per minute: each minute's 60 flags are ORed
    /// together, and the minute counts as recorded when any of its seconds has bit 0 set.
    /// </summary>
    private List<TimelineSegmentDto> GetTimelineSegmentsByMinute(RecRange recRange)
    {
        List<TimelineSegmentDto> segments = new List<TimelineSegmentDto>();
        List<RecHour> sortedHours = recRange.Hours.OrderBy(h => h.Time).ToList();

        TimelineSegmentDto currentSegment = null;

        foreach (RecHour hour in sortedHours)
        {
            for (int m = 0; m < 60; m++)
            {
                Min minute = hour.Minute[m];

                // Agreguj stany z całej minuty
                int minuteStates = 0;
                // After the loop this matches bit 0 of minuteStates, so a minute with other bits
                // but no bit 0 is treated as unrecorded.
                bool hasAnyRecording = false;

                // Sprawdź wszystkie 60 sekund w minucie
                for (int s = 0; s < 60; s++)
                {
                    MinSecDetail.SecDetail second = minute.Seconds[s];
                    int stateFlags = (int)second.GetRecordState();

                    // The minute's state is the union of its seconds, so seconds with flags 1 and
                    // 3 give state 3, and such a mixed minute no longer equals a plain state-1
                    // minute.
                    minuteStates |= stateFlags; // Agreguj wszystkie stany

                    if ((stateFlags & 1) == 1) // Jeśli ma nagranie
                    {
                        hasAnyRecording = true;
                    }
                }

                // Jeśli minuta ma choć jedną sekundę z nagraniem - traktuj CAŁĄ minutę jako nagranie
                if (hasAnyRecording)
                {
                    // As in the per-second method, only the date and hour of hour.Time feed the
                    // timestamp.
                    DateTime minuteStart = hour.Time.Date.AddHours(hour.Time.Hour).AddMinutes(m);
                    // End is inclusive at second 59, so the next minute starts exactly one second
                    // after End, which is what the continuity check relies on.
                    DateTime minuteEnd = minuteStart.AddSeconds(59); // Cała minuta

                    if (currentSegment == null)
                    {
                        currentSegment = new TimelineSegmentDto
                        {
                            Start = minuteStart,
                            End = minuteEnd,
                            States = minuteStates
                        };
                    }
                    else
                    {
                        // Sprawdź czy to kontynuacja poprzedniej minuty
                        if (currentSegment.States == minuteStates &&
                            currentSegment.End.AddSeconds(1) == minuteStart)
                        {
                            // Example: a state-1 segment from 10:00:00 to 10:01:59, followed by a
                            // state-1 minute at 10:02, grows to end at 10:02:59.
                            currentSegment.End = minuteEnd; // Przedłuż segment
                        }
                        else
                        {
                            // A different ORed state or a skipped minute stores the current run
                            // first; for example, 10:02 with state 3 after a state-1 run opens a
                            // new segment at 10:02:00.
                            segments.Add(currentSegment);
                            currentSegment = new TimelineSegmentDto
                            {
                                Start = minuteStart,
                                End = minuteEnd,
                                States = minuteStates
                            };
                        }
                    }
                }
                else
                {
                    // Minuta bez nagrania - przerwij segment
                    if (currentSegment != null)
                    {
                        // One unrecorded minute is enough to end a run, even when the minutes
                        // around it share the same state.
                        segments.Add(currentSegment);
                        currentSegment = null;
                    }
                }
            }
        }

        // Stores the run still open after the final minute of the last hour.
        if (currentSegment != null)
        {
            segments.Add(currentSegment);
        }

        return segments;
    }
}
