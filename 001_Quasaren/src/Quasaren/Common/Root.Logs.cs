using Quasaren.LogSystem.LogSystem_Engine;

namespace Quasaren.Common
{
    public partial class Root
    {
        /// <summary>The log system (a module of InitList), or null before the start creates it.</summary>
        public static LogSystemMain LogSystemObject { get; set; }

        /// <summary>Writes the error to the log system, or to the program's file log while there is none.</summary>
        public static void LogException(string text)
        {
            if (LogSystemObject != null)
                LogSystemObject.AddLogException(text);
            else if (QuasarenLogger.QuasarenLogger.IsInitialized)
                QuasarenLogger.QuasarenLogger.Instance.System.Error(text);
        }

        public static void LogException(Exception ex)
        {
            LogException(ex.ToString());
        }
    }
}
