/*
 * A time span with an integer States value, which ToString prints as "Start - End, States: n".
 */
using System;

namespace WebServer.Application.DTO;

public class TimelineSegmentDto
{
	public DateTime Start { get; set; }

	public DateTime End { get; set; }

	public int States { get; set; }

	public override string? ToString()
	{
		return $"{Start} - {End}, States: {States}";
	}
}
