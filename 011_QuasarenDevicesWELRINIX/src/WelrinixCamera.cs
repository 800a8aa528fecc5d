namespace Quasaren.Devices.WELRINIX
{
    /// <summary>
    /// A camera channel of a WELRINIX device.
    /// </summary>
    [Serializable]
    public class WelrinixCamera : CameraChannel
    {
        public WelrinixCamera() : this(null, 0)
        {
        }

        public WelrinixCamera(WelrinixDevice device, int id) : base(device, id)
        {
        }
    }
}
