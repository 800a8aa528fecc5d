using Quasaren.Common;
using Quasaren.Common.Base;
using Quasaren.Common.Interfaces.Devices;
using System;

namespace Quasaren.Devices.WELRINIX
{
    /// <summary>
    /// Класс панорамной видеокамеры производства компании WELRINIX
    /// </summary>
    [Serializable]
    public abstract class WelrinixFisheyeDevice : WelrinixDevice
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public WelrinixFisheyeDevice(QuasarenObject owner, int channels)
            : base(owner, channels)
        {

        }

        #region Methods

        /// <summary>
        /// Создает новый объект камеры, принадлежащий данному устройству.
        /// </summary>
        protected override ICamera CreateDefaultCamera()
        {
            // The new camera's id is the current camera count, so ids follow creation order
            // starting at zero, provided cameras are only ever appended.
            return new WelrinixFisheyeCamera(this, Cameras.Count);
        }

        #endregion
    }
}
