using System.Xml.Linq;

namespace Quasaren.Base
{
    /// <summary>The windows the inputs and outputs open on their events (IOWindowManagement.nconfig).</summary>
    public static class QuasarenEventHandlerElements
    {
        /// <summary>The elements read last; empty when the file is missing or unreadable.</summary>
        public static List<XElement> Elements { get; private set; } = new List<XElement>();

        public static void Deserialize(string file)
        {
            try
            {
                Elements = File.Exists(file) ? XDocument.Load(file).Root.Elements().ToList() : new List<XElement>();
            }
            catch (Exception)
            {
                Elements = new List<XElement>();
            }
        }
    }
}
