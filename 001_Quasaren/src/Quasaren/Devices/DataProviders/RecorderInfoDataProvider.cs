using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Devices.DataProviders
{
    public static class RecorderInfoDataProvider
    {
        /// <summary>The folders where the cameras of the root object record (each once).</summary>
        public static string[] DiscsWithRecordings()
        {
            var devices = Quasaren.Common.Root.BaseQuasarenRoot?.Devices?.Devices ?? new List<IDevice>();
            return devices.SelectMany(d => d.Channels).OfType<CameraChannel>()
                .Select(c => c.RecordFolder).Where(f => !string.IsNullOrEmpty(f))
                .Distinct().ToArray();
        }
    }
}
