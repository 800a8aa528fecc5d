namespace Quasaren.Save
{
    public static partial class Configuration
    {
        /// <summary>
        /// Saves the whole configuration: devices, users and groups, recorder schedules, general
        /// settings and the object ids. True when every part was saved.
        /// </summary>
        public static bool SaveAll()
        {
            bool ok = SaveDevices();
            var root = Quasaren.Common.Root.BaseQuasarenRoot;
            if (root != null)
                ok &= root.UserManager.Save();
            ok &= SaveRecorderSchedules();
            ok &= Quasaren.Common.Root.Setup.SaveToFile();
            ok &= Quasaren.Common.Base.QuasarenObject.SaveQuasarenObject();
            return ok;
        }

        public static Task<bool> SaveAllAsync()
        {
            return Task.Run(() => SaveAll());
        }
    }
}
