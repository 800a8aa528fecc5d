/*
 * Builds query URLs for the device's /cgi-bin/param.cgi endpoint, putting the URI-escaped login
 * and password in the query string. Each request goes through HttpAPI with the device's
 * credential, the value 5000 and a UTF-8 encoding, and the response string is returned.
 */
using System;
using System.Text;

using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Net;

#pragma warning disable CA1416 // Проверка совместимости платформы
namespace Quasaren.Devices.WELRINIX
{
    public static class WelrinixHttpCgi
    {
        /// <summary>
        /// A null Login or Password is sent as an empty value, and the caller's function text
        /// follows "&amp;action=get&amp;" directly.
        /// </summary>
        public static string Send_GetPTZTimer_Request(WelrinixDevice device, string function)
        {
            //Формируем строку
            string str = "/cgi-bin/param.cgi?userName=" + Uri.EscapeDataString(device.Login ?? string.Empty) +
                "&password=" + Uri.EscapeDataString(device.Password ?? string.Empty) + "&action=get&";
            //Добавляем имя функции
            str += function;

            return HttpAPI.SendRequest(HttpAPI.MakeAddressUrl(device.Address.GetIP(), (uint)device.WWWPort) + str, device.Credential,
                5000, device, new UTF8Encoding());
        }

        /// <summary>
        /// The function text is appended right after "cameraID=1" with no separator, so it has to
        /// begin with its own '&amp;'.
        /// </summary>
        public static string Send_SetPTZTimer_Request(WelrinixDevice device, string function)
        {
            //Формируем строку
            string str = "/cgi-bin/param.cgi?userName=" + Uri.EscapeDataString(device.Login ?? string.Empty) +
                "&password=" + Uri.EscapeDataString(device.Password ?? string.Empty) + "&action=set&type=PTZTimer&cameraID=1";
            //Добавляем параметры функции
            str += function;

            return HttpAPI.SendRequest(HttpAPI.MakeAddressUrl(device.Address.GetIP(), (uint)device.WWWPort) + str, device.Credential,
                5000, device, new UTF8Encoding());
        }
    }
}
