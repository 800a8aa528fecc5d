/*
 * Serializes NotificationDto items as compact JSON, with enum names and relaxed escaping, as
 * payloads for the "notifications" WebSocket channel. Other item types give null, and the language
 * argument is not used.
 */
using System;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using WebServer.Application.DTO;
using WebServer.WebSockets.Common;

namespace WebServer.API.WebSockets.Converters
{
    internal class NotificationDtoConverter : IItemToWebSocketPayloadConverter
    {
        private readonly JsonSerializerOptions _jsonSerializerOptions = new()
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            WriteIndented = false,
            Converters = { new JsonStringEnumConverter() }
        };

        public string? Convert<T>(T @event, string language)
        {
            if (@event is NotificationDto notification)
            {
                return JsonSerializer.Serialize(notification, _jsonSerializerOptions);
            }

            return null;
        }
    }
}
