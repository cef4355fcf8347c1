using System;

namespace OnlineUpdater
{
    /// <summary>
    /// A file listed in update.xml: local file name, download address, available and installed
    /// version and size in bytes.
    /// </summary>
    public class FileInformation
    {
        private string _Filename;
        private string _Path;
        private Version _VersionAvailable;
        private Version _VersionInstalled = new Version("0.0.0.0");
        private long _Size;

        public FileInformation(string strFilename, string strPath, Version oVersionAvailable, long lSize)
        {
            _Filename = strFilename;
            _Path = strPath;
            _VersionAvailable = oVersionAvailable;
            _Size = lSize;
        }

        public string Filename
        {
            get { return _Filename; }
        }

        /// <summary>
        /// Download address of the file.
        /// </summary>
        public string Path
        {
            get { return _Path; }
        }

        public Version VersionAvailable
        {
            get { return _VersionAvailable; }
        }

        /// <summary>
        /// 0.0.0.0 when the file is not installed.
        /// </summary>
        public Version VersionInstalled
        {
            get { return _VersionInstalled; }
            set { _VersionInstalled = value; }
        }

        public long Size
        {
            get { return _Size; }
        }

        /// <summary>
        /// True when a newer version than the installed one is available.
        /// </summary>
        public bool HasToBeUpdated
        {
            get { return _VersionAvailable > _VersionInstalled; }
        }
    }
}
