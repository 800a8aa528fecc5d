/*
 * Decides, per WebSocket session token, whether a CurrentLog message may be pushed to that client.
 * It finds the session's user and applies that user's group log filter, or a fixed default list of
 * types when the group has none. It also requires the user's owner group to be authorized for the
 * log's device, unless that group is an administrators group. Any other message type, a session
 * with no user name, or any exception yields false.
 */
using System;
using Quasaren.Common.WebServer.Abstractions.Sessions;
using Quasaren.Common.Enums.LogSystem;
using static Quasaren.Common.Root;
using Quasaren.Common.WebServer.Abstractions;
using Quasaren.LogSystem;
using TalraRo.Logs;
using WebServer.WebSockets.Common;

namespace WebServer.API.WebSockets.Filters
{
    internal class WebSocketLogFilter : IMessageSendFilter
    {
        private readonly IWebAppSessionManager _webAppSessionManager;
        private readonly IGroupConfigurationProvider _groupConfigurationProvider;

        public WebSocketLogFilter(IWebAppSessionManager webAppSessionManager, IGroupConfigurationProvider groupConfigurationProvider)
        {
            _webAppSessionManager = webAppSessionManager;
            _groupConfigurationProvider = groupConfigurationProvider;
        }

        /// <summary>
        /// Returns true only when all three flags hold; the two device flags start true, but the
        /// type flag starts false and must be granted. Example: a log with DevId 0 skips both
        /// device checks, so the result rests on the type check alone.
        /// </summary>
        public bool ShouldSendMessage(string token, object message)
        {
            try
            {
                if (message is CurrentLog log)
                {
                    var filterIsValid = false;
                    var deviceFilterIsValid = true;
                    var typesFilterIsValid = true;

                    var session = _webAppSessionManager.GetSession(token);
                    if (session?.UserName != null)
                    {
                        var logFilter = _groupConfigurationProvider.GetGroupCurrentLogFilter(session.UserName);

                        if (logFilter != null)
                        {
                            filterIsValid = logFilter.TypeInFilter(log.Type, log.EventSubtype, log.EventState);

                            // A DevId of zero or less skips the filter's device and channel check,
                            // leaving its flag true.
                            if (log.DevId > 0)
                            {
                                typesFilterIsValid = logFilter.DeviceInFilter(log.DevId, log.ChannelId);
                            }
                        }
                        else
                        {
                            filterIsValid = CheckDefaultTypeFilter(log);
                        }

                        // If the user or its owner group cannot be found, device authorization is
                        // not enforced.
                        var group = BaseQuasarenRoot.UserManager.GetUserByName(session.UserName)?.OwnerGroup;
                        if (group != null && log.DevId > 0)
                        {
                            // The device is looked up and checked before the administrators bypass
                            // is tested.
                            deviceFilterIsValid = group.IsAuthorizedObject(BaseQuasarenRoot.Devices.GetById(log.DevId)) || group.GroupType == Quasaren.Common.Enums.GroupType.Administrators;
                        }

                        return filterIsValid && deviceFilterIsValid && typesFilterIsValid;
                    }
                }

                // Reached for non-CurrentLog messages and for sessions without a user name.
                return false;
            }
            catch (Exception e)
            {
                // Failures are logged and suppress the message instead of propagating to the
                // caller.
                LogSystemObject.AddLogException("ShouldSendMessage in LogFilter: " + e.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Allow-list used only when the user's group has no current log filter; unlisted types are
        /// dropped.
        /// </summary>
        private bool CheckDefaultTypeFilter(CurrentLog log)
        {
            switch (log.Type)
            {
                case (LogType)1003:
                case (LogType)1004:
                case (LogType)1008:
                case (LogType)2005:
                case (LogType)2006:
                case (LogType)2011:
                case (LogType)2009:
                case (LogType)2004:
                case (LogType)4020:
                case (LogType)3001:
                case (LogType)3002:
                case (LogType)3004:
                case LogType.DeviceLog:
                case (LogType)3003:
                    return true;
                
                default:
                    return false;
            }
        }
    }
}
