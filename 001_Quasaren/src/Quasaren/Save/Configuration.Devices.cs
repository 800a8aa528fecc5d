/*
 * Saves and reads the root's devices as XML through one XmlSerializer of a DevicesFile wrapper.
 * SaveDevices and LoadDevices use the Devices storage file; SaveDevicesAsXML and
 * LoadDevicesFromXML use a file the user picks. WriteDevices writes through a temporary file, and
 * ReadDevices calls OnLoaded on each device read. DevicesSerializer builds the serializer from the
 * device and camera classes of the loaded assemblies and caches it. Errors are logged and reported
 * as false or 0 rather than thrown.
 */
using System.Reflection;
using System.Xml.Serialization;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices;
using Quasaren.Devices.CommonBase;

namespace Quasaren.Save
{
    public static partial class Configuration
    {
        public const string DevicesStorageName = "Devices";

        /// <summary>
        /// Saves the devices of the root object to Devices.nconfig in the configuration folder.
        /// </summary>
        public static bool SaveDevices()
        {
            var root = Quasaren.Common.Root.BaseQuasarenRoot;
            if (root == null)
                return false;
            try
            {
                WriteDevices(TalraRo.Configuration.Storage.GetPath(DevicesStorageName), root.Devices.Devices);
                return true;
            }
            catch (Exception ex)
            {
                Quasaren.Common.Root.LogException("SaveDevices: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the saved devices into the root object; true also when none were saved yet.
        /// False when there is no root object or the file cannot be read.
        /// </summary>
        public static bool LoadDevices(ICmd cmd)
        {
            var root = Quasaren.Common.Root.BaseQuasarenRoot;
            if (root == null)
                return false;
            string path = TalraRo.Configuration.Storage.GetPath(DevicesStorageName);
            // No file yet means nothing was saved, which counts as success and leaves the current
            // devices as they are.
            if (!File.Exists(path))
                return true;
            try
            {
                List<DeviceBase> devices = ReadDevices(path);
                // SetDevices replaces all current devices with the ones read.
                root.SetDevices(devices);
                return true;
            }
            catch (Exception ex)
            {
                Quasaren.Common.Root.LogException("LoadDevices: " + ex.Message);
                return false;
            }
        }

        /// <summary>Writes the devices of the root object to an XML file of the user's choice.</summary>
        public static bool SaveDevicesAsXML(string fileName)
        {
            var root = Quasaren.Common.Root.BaseQuasarenRoot;
            if (root == null)
                return false;
            try
            {
                WriteDevices(fileName, root.Devices.Devices);
                return true;
            }
            catch (Exception ex)
            {
                Quasaren.Common.Root.LogException("SaveDevicesAsXML: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds the devices of an exported XML file to the root object as new devices (new ids) and
        /// starts them; gives how many were added, 0 when the file cannot be read.
        /// </summary>
        public static int LoadDevicesFromXML(string fileName)
        {
            var root = Quasaren.Common.Root.BaseQuasarenRoot;
            if (root == null)
                return 0;
            List<DeviceBase> devices;
            try
            {
                devices = ReadDevices(fileName);
            }
            catch (Exception ex)
            {
                Quasaren.Common.Root.LogException("LoadDevicesFromXML: " + ex.Message);
                return 0;
            }
            int count = 0;
            foreach (DeviceBase device in devices)
            {
                // Fresh ids for the device and each of its cameras keep imported devices apart
                // from those already present, including ones exported from this same
                // configuration.
                device.QuasarenId = Quasaren.Common.Base.QuasarenObject.NewId();
                foreach (ICamera camera in device.Cameras)
                    camera.QuasarenId = Quasaren.Common.Base.QuasarenObject.NewId();
                // Only devices the container accepts are counted and started.
                if (root.Devices.Add(device))
                {
                    count++;
                    // Started as a device of the Add dialog: connected, then its cameras run.
                    if (device.Connect() == Quasaren.Common.Enums.ReturnCode.Ok)
                        device.RunAllCameras();
                }
            }
            return count;
        }

        private static void WriteDevices(string path, IEnumerable<IDevice> devices)
        {
            // OfType keeps only DeviceBase devices; other IDevice implementations are not written.
            DevicesFile file = new DevicesFile { Devices = devices.OfType<DeviceBase>().ToList() };
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            // Serialized into path.tmp first, so an exception during serialization leaves any
            // earlier file untouched; the old file is deleted only once the new one is complete.
            string tmp = path + ".tmp";
            using (FileStream fs = File.Create(tmp))
                DevicesSerializer().Serialize(fs, file);
            if (File.Exists(path))
                File.Delete(path);
            File.Move(tmp, path);
        }

        private static List<DeviceBase> ReadDevices(string path)
        {
            DevicesFile file;
            using (FileStream fs = File.OpenRead(path))
                file = (DevicesFile)DevicesSerializer().Deserialize(fs);
            foreach (DeviceBase device in file.Devices)
                device.OnLoaded();
            return file.Devices;
        }

        private static readonly object serializerSync = new object();
        private static XmlSerializer devicesSerializer;
        /// <summary>
        /// Number of loaded assemblies when the cached serializer was built; a different count
        /// makes DevicesSerializer build it again.
        /// </summary>
        private static int serializerAssemblies;

        /// <summary>
        /// A serializer knowing every device and camera class of the loaded assemblies (a class
        /// XmlSerializer cannot handle is left out and logged); rebuilt when assemblies are loaded.
        /// </summary>
        private static XmlSerializer DevicesSerializer()
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            lock (serializerSync)
            {
                // The cached serializer is reused while the assembly count is unchanged. Loading a
                // new assembly raises the count and forces a rebuild that picks up its device
                // classes.
                if (devicesSerializer != null && serializerAssemblies == assemblies.Length)
                    return devicesSerializer;
                List<Type> types = new List<Type>();
                foreach (Assembly assembly in assemblies)
                {
                    Type[] all;
                    try
                    {
                        all = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException ex)
                    {
                        // When some types of an assembly fail to load, the ones that did load are
                        // still used.
                        all = ex.Types.Where(t => t != null).ToArray();
                    }
                    catch (Exception)
                    {
                        // An assembly whose types can't be read at all is skipped.
                        continue;
                    }
                    // Only public, concrete, non-generic types with a parameterless constructor
                    // qualify; XmlSerializer needs such a constructor to create them when reading.
                    types.AddRange(all.Where(t => t.IsPublic && !t.IsAbstract && !t.IsGenericTypeDefinition && t.GetConstructor(Type.EmptyTypes) != null &&
                        (typeof(DeviceBase).IsAssignableFrom(t) || typeof(CameraChannel).IsAssignableFrom(t))));
                }
                // Distinct drops repeated types, so each is passed to XmlSerializer once.
                types = types.Distinct().ToList();
                try
                {
                    devicesSerializer = new XmlSerializer(typeof(DevicesFile), types.ToArray());
                }
                catch (InvalidOperationException)
                {
                    // Rebuilt one type at a time: each type is tried together with those already
                    // accepted. A type that clashes or can't be serialized is logged and dropped
                    // while the rest stay; with types A, B and C where B fails, the serializer
                    // knows A and C.
                    List<Type> usable = new List<Type>();
                    foreach (Type t in types)
                    {
                        try
                        {
                            new XmlSerializer(typeof(DevicesFile), usable.Concat(new[] { t }).ToArray());
                            usable.Add(t);
                        }
                        catch (InvalidOperationException ex)
                        {
                            Quasaren.Common.Root.LogException("Devices cannot be saved of type " + t.FullName + ": " + ex.Message);
                        }
                    }
                    devicesSerializer = new XmlSerializer(typeof(DevicesFile), usable.ToArray());
                }
                serializerAssemblies = assemblies.Length;
                return devicesSerializer;
            }
        }

        /// <summary>
        /// Root element of the devices file; the derived device and camera types given to the
        /// serializer let its DeviceBase list hold them.
        /// </summary>
        public class DevicesFile
        {
            public List<DeviceBase> Devices { get; set; } = new List<DeviceBase>();
        }
    }
}
