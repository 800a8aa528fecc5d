using Quasaren.Common.Base;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices.CommonBase;

namespace Quasaren.Devices.WELRINIX
{
    /// <summary>
    /// An IP device made by WELRINIX: login, password, address and web port of DeviceIP; its
    /// cameras are WelrinixCamera channels.
    /// </summary>
    [Serializable]
    public abstract class WelrinixDevice : DeviceIP
    {
        protected WelrinixDevice()
        {
        }

        public WelrinixDevice(QuasarenObject owner, int channels)
            : base(owner, channels)
        {
        }

        protected override ICamera CreateDefaultCamera()
        {
            return new WelrinixCamera(this, Cameras.Count);
        }
    }
}
