using Quasaren.Common;
using Quasaren.Common.Interfaces.Devices;
using System;
using System.Xml.Serialization;

namespace Quasaren.Devices.WELRINIX
{
    /// <summary>
    /// Класс, описывающий панорамную видеокамеру производства компании WELRINIX
    /// </summary>
    [Serializable]
    [XmlType("Camera5000fisheye")]
    public class WelrinixFisheyeCamera : WelrinixCamera
    {
        /// <summary>
        /// Конструктор по умолчанию, необходим для XmlSerializer.
        /// </summary>
        public WelrinixFisheyeCamera() : this(null, 0)
        {
            // The chained constructor already sets these flags; they are set again here after it
            // returns, so both entry points end with the same values.
            IsFisheyeFixed = true;
            IsFisheyeConfigurationEnabled = true;
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public WelrinixFisheyeCamera(WelrinixDevice device, int id) : base(device, id)
        {
            //Изначально
            //установим, что управление PTZ включено
            EnabledPtz = true;
            // Both fisheye flags start true for every instance, whether built by a device or by
            // XmlSerializer.
            IsFisheyeFixed = true;
            IsFisheyeConfigurationEnabled = true;
        }
    }
}
