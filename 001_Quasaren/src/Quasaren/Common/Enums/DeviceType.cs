namespace Quasaren.Common.Enums
{
    /// <summary>
    /// Kind of a device, as the factories and the device list know them.
    /// </summary>
    public enum DeviceType
    {
        Unknown = 0,

        // IP cameras and recorders of the NVE family
        DeviceIpNVE = 1,
        DeviceIPDirext = 2,
        DeviceIPOnvif = 3,
        DeviceIPAutodetect = 4,
        NveAmix5200 = 5,
        NveAmix6200 = 6,
        FirA3 = 7,
        FirA3_Plus = 8,

        // Hunt family
        SKDRev1 = 20,
        SKDRev2 = 21,
        KDRev1 = 22,
        HuntA3 = 23,
        HuntStat2 = 24,
        HuntStat2_Plus = 25,

        // plain RTSP sources
        RtspDevice = 40,
        GenicamRtsp = 41,

        // capture cards
        PCICard = 60,
        PCIe202DA = 61,

        // files and recordings
        FileReader = 80,
        PlayerDevice = 81,

        VirtualQuasarenServerDevice = 100
    }
}
