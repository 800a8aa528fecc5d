/*
 * Enums for log priority, log category and notification type; only LogPriority sets explicit
 * numeric values.
 */
using System.Text.Json.Serialization;

namespace WebServer.Application.DTO;

public enum LogPriority
{
    Low = 200,
    Medium = 300,
    High = 400
}

public enum LogCategory
{
    Application,
    Device
}

public enum NotificationType
{
    SessionRemoved,
    Update
}
