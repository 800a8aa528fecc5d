namespace Quasaren.Common.Static
{
    /// <summary>
    /// Version of the product (the library's assembly version), the language in use and the test
    /// mode switch that adds diagnostics.
    /// </summary>
    public static class Version
    {
        public static bool TestMode { get; set; }

        /// <summary>Prefix of the language in use, e.g. "en".</summary>
        public static string Lang { get; set; } = "en";

        public static System.Version QuasarenVersion => typeof(Version).Assembly.GetName().Version;

        public static bool Is64bit => Environment.Is64BitProcess;

        public static string GetVersion()
        {
            return QuasarenVersion.ToString();
        }
    }
}
