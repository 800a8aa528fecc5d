using System.Xml.Serialization;
using Quasaren.Common.Interfaces;

namespace Quasaren.Common.Base
{
    /// <summary>
    /// Base of the product's objects (devices, cameras, users, groups, ...): each gets an id unique
    /// in the program. The last id given is kept in QuasarenObject.nconfig
    /// (LoadQuasarenObject / SaveQuasarenObject) so ids are never given twice across runs.
    /// </summary>
    public class QuasarenObject : IQuasarenObject
    {
        private const string StorageName = "QuasarenObject";
        private static readonly object sync = new object();
        private static int lastId;

        public QuasarenObject()
        {
            QuasarenId = NewId();
        }

        public QuasarenObject(QuasarenObject owner) : this()
        {
            Owner = owner;
        }

        public int QuasarenId { get; set; }

        public string Name { get; set; }

        /// <summary>The object this one belongs to (a camera's device, a device's root), or null.</summary>
        [XmlIgnore]
        public QuasarenObject Owner { get; set; }

        public static int LastId
        {
            get { lock (sync) return lastId; }
        }

        public static int NewId()
        {
            lock (sync)
                return ++lastId;
        }

        /// <summary>Marks an id as given (an object read back from a file keeps its id).</summary>
        public static void ReserveId(int id)
        {
            lock (sync)
                if (id > lastId)
                    lastId = id;
        }

        public static void LoadQuasarenObject()
        {
            State state = TalraRo.Configuration.Storage.Load<State>(StorageName);
            if (state != null)
                ReserveId(state.LastId);
        }

        /// <summary>Saves the last id given; an id saved by another program that is higher stays.</summary>
        public static bool SaveQuasarenObject()
        {
            State saved = TalraRo.Configuration.Storage.Load<State>(StorageName);
            return TalraRo.Configuration.Storage.Save(StorageName, new State { LastId = Math.Max(LastId, saved?.LastId ?? 0) });
        }

        public class State
        {
            public int LastId { get; set; }
        }
    }
}
