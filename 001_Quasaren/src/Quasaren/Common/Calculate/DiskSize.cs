namespace Quasaren.Common.Calculate
{
    public static class DiskSize
    {
        /// <summary>True when the disk holding the path has at least the given free gigabytes.</summary>
        public static bool ContainsFreeSpaceGB_Path(string path, double gigabytes)
        {
            string full = Path.GetFullPath(path);
            DriveInfo drive = DriveInfo.GetDrives()
                .Where(d => d.IsReady && full.StartsWith(d.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(d => d.RootDirectory.FullName.Length)
                .FirstOrDefault();
            if (drive == null)
                return false;
            return drive.AvailableFreeSpace / (1024.0 * 1024.0 * 1024.0) >= gigabytes;
        }
    }
}
