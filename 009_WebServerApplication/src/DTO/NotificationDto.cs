/*
 * Notification whose type is fixed by the constructor, so only Message can change later.
 */
using System;

namespace WebServer.Application.DTO;

public class NotificationDto
{
    public NotificationDto(NotificationType type)
    {
        Type = type;
    }

    public NotificationType Type { get; }

    public string? Message { get; set; }
}
