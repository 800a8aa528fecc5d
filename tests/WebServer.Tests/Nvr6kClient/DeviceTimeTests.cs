/*
 * Tests the XML models for the device time: reading currentTime according to formatInfo's date
 * order and 12 or 24 hour clock, and writing a TimeRequest built from a response. Parse wraps the
 * three values into a full response document and deserializes it.
 */
using System.Xml.Serialization;
using TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;
using Xunit;

namespace WebServer.Tests.Nvr6kClient;

public class DeviceTimeTests
{
    private static TimeResponse Parse(string date, string time, string current)
    {
        string xml = $"<response><status>success</status><content><synchronizeInfo><type>manually</type>" +
                     $"<currentTime><![CDATA[{current}]]></currentTime></synchronizeInfo>" +
                     $"<formatInfo><date type=\"dateFormat\">{date}</date><time type=\"timeFormat\">{time}</time></formatInfo></content></response>";
        return (TimeResponse)new XmlSerializer(typeof(TimeResponse)).Deserialize(new StringReader(xml));
    }

    [Theory]
    [InlineData("year-month-day", "24", "2024/01/31 13:05:00")]
    [InlineData("month-day-year", "24", "01/31/2024 13:05:00")]
    [InlineData("day-month-year", "24", "31/01/2024 13:05:00")]
    [InlineData("unknown-order", "24", "31/01/2024 13:05:00")]
    [InlineData("year-month-day", "12", "2024/01/31 01:05:00 PM")]
    public void Device_time_is_read_in_the_device_format(string date, string time, string current)
    {
        var response = Parse(date, time, current);

        var read = response.Content.SynchronizeInfo.GetCurrentTime(response.Content.FormatInfo);

        Assert.Equal(new DateTime(2024, 1, 31, 13, 5, 0), read);
    }

    [Fact]
    public void Time_request_carries_the_new_time_in_the_device_format_without_status()
    {
        var response = Parse("month-day-year", "12", "01/31/2024 01:05:00 PM");
        // The request is built from the response and takes over its format info.
        var request = new TimeRequest(response);

        // Month-day-year with a 12-hour clock turns 18:30:15 on 24 December into 12/24/2025
        // 06:30:15 PM inside CDATA.
        request.Content.SynchronizeInfo.SetCurrentTime(request.Content.FormatInfo, new DateTime(2025, 12, 24, 18, 30, 15));
        var writer = new StringWriter();
        new XmlSerializer(typeof(TimeRequest)).Serialize(writer, request);
        string xml = writer.ToString();

        Assert.Contains("<request ", xml);
        Assert.Contains("<![CDATA[12/24/2025 06:30:15 PM]]>", xml);
        // The serialized request has a request root and no status element.
        Assert.DoesNotContain("<status>", xml);
        // Deserializing the written XML and reading it with its own format gives back the time
        // that was set.
        var back = (TimeRequest)new XmlSerializer(typeof(TimeRequest)).Deserialize(new StringReader(xml));
        Assert.Equal(new DateTime(2025, 12, 24, 18, 30, 15), back.Content.SynchronizeInfo.GetCurrentTime(back.Content.FormatInfo));
    }
}
