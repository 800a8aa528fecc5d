using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Seldelor.Utilities.Serializers;

namespace Quasaren.QuasarenPlayer
{
    /// <summary>
    /// The cameras of a PAK archive ("cameraList.nconfig"): name and recording folder of each,
    /// e.g. {"Channels":[{"Name":"Camera 1","Folder":"C:\\rec\\cam1"}]}.
    /// </summary>
    [DataContract]
    public class CameraPAKList
    {
        [DataMember]
        public List<CameraPAK> Channels { get; set; } = new List<CameraPAK>();

        /// <summary>Reads the list from the stream in the given form; null when it cannot be read.</summary>
        public static CameraPAKList LoadFrom(Stream stream, SerializationMethod method)
        {
            if (method != SerializationMethod.Json)
                throw new NotSupportedException("Camera lists are kept as JSON.");
            try
            {
                CameraPAKList list = (CameraPAKList)new DataContractJsonSerializer(typeof(CameraPAKList)).ReadObject(stream);
                if (list != null && list.Channels == null)
                    list.Channels = new List<CameraPAK>();
                return list;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// A camera of a PAK archive: its name and the recording folder it was exported from.
    /// </summary>
    [DataContract]
    public class CameraPAK
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Folder { get; set; }
    }
}
