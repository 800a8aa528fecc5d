using System.Xml.Serialization;
using Quasaren.Common.Static;

namespace Quasaren.Common.Base
{
    /// <summary>
    /// The operator check of the main window: when enabled, a window asking the operator to
    /// confirm he is present opens every TimeoutNextWindow milliseconds (Sleeper.xml in the
    /// configuration folder; off when the file is missing).
    /// </summary>
    public class Sleeper
    {
        private static Sleeper instance;

        public bool Enabled { get; set; }

        public int TimeoutNextWindow { get; set; } = 30 * 60 * 1000;

        public static string FileName => Path.Combine(Paths.ConfigurationDirectory, "Sleeper.xml");

        public static Sleeper Instance
        {
            get
            {
                if (instance == null)
                {
                    try
                    {
                        if (File.Exists(FileName))
                            using (FileStream fs = File.OpenRead(FileName))
                                instance = (Sleeper)new XmlSerializer(typeof(Sleeper)).Deserialize(fs);
                    }
                    catch (Exception)
                    {
                    }
                    instance = instance ?? new Sleeper();
                }
                return instance;
            }
        }
    }
}
