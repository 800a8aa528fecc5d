/*
 * Converts a CurrentLog into a LogDto and serializes it as compact JSON with enum names, as the
 * payload for the "logs" WebSocket channel. Any other item type yields null, and the language
 * argument is not used.
 */
using System;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using TalraRo.Logs;
using WebServer.Application.DTO;
using WebServer.WebSockets.Common;

namespace WebServer.API.WebSockets.Converters
{
    internal class LogDtoConverter : IItemToWebSocketPayloadConverter
    {
        private readonly JsonSerializerOptions _jsonSerializerOptions = new()
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            WriteIndented = false,
            Converters = { new JsonStringEnumConverter() }
        };

        public string? Convert<T>(T @event, string language)
        {
            if (@event is CurrentLog log)
            {
                // Description takes the log's Name, IsConfirmed is true whenever ConfirmedBy is
                // non-empty, Priority is a numeric cast into LogPriority, and
                // WebServerSendTimestamp is the local time at conversion, marking when each
                // payload is built.
                var logDto = new LogDto
                {
                    Id = log.Id,
                    Type = log.Type,
                    Description = log.Name,
                    Device = log.DeviceName,
                    User = log.UserName,
                    UserAlias = log.UserAlias,
                    Date = log.Date,
                    TimestampDateTime = log.TimestampDateTime,
                    MicroservicePublishTimestamp = log.MicroservicePublishTimestamp,
                    WebServerReceiveTimestamp = log.WebServerReceiveTimestamp,
                    WebServerSendTimestamp = DateTime.Now,
                    TimestampDevice = log.TimestampDevice,
                    IsConfirmed = !string.IsNullOrEmpty(log.ConfirmedBy),
                    ConfirmedBy = log.ConfirmedBy,
                    ConfirmationDate = string.IsNullOrWhiteSpace(log.ConfirmedBy) ? null : default(DateTime),
                    ConfirmationNote = log.ConfirmedNote,
                    ChannelName = log.ChannelName,
                    Priority = (LogPriority)log.Priority,
                };

                return JsonSerializer.Serialize(logDto, _jsonSerializerOptions);
            }

            return null;
        }
    }
}
