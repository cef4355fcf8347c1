using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml;

namespace OnlineUpdater
{
    /// <summary>
    /// VersionInformationFailedHandler
    /// </summary>
    /// <param name="oSrc">OnlineUpdater</param>
    /// <param name="oArgs">VersionInformationFailedArgs</param>
    public delegate void VersionInformationFailedHandler(UpdateHandler oSrc, VersionInformationFailedArgs oArgs);

    /// <summary>
    /// Handles the Update
    /// </summary>
	public class UpdateHandler
	{
        // Constant: Update Source is on WebServer, over HTTPS so that the list comes from it unchanged
		private const string UpdateUrl = "https://updates.example/mgmt/files/update.xml";

        /// <summary>
        /// File information
        /// </summary>
		public List<FileInformation> FileInformations
		{ 
            get
            {
                return _FileInformations;
            }
            set
            {
                _FileInformations = value;
            }
		}

        public string UrlToVersionInformation
        { 
            get 
            {
                return _UrlToVersionInformation; 
            }
            set 
            {
                _UrlToVersionInformation = value;
            }
        }

        // Member variables
		List<FileInformation> _FileInformations;
        string _UrlToVersionInformation = string.Empty;
        string _CurrentFile = string.Empty;
        volatile bool _Cancelled = false;
        long _TotalSize;
        long _SizeDownloaded;

        string _InstalledXmlFilename = "installed.xml";


        /// <summary>
        /// UpdateHandler
        /// </summary>
        public UpdateHandler()
        {
            _FileInformations = new List<FileInformation>();
            _InstalledVersions = new Dictionary<string, Version>();
        }

        /// <summary>
        /// Cancel running process
        /// </summary>
        public void Cancel()
        {
            _Cancelled = true;
        }

        /// <summary>
        /// VersionInformationRead event
        /// </summary>
        public event EventHandler VersionInformationRead;

        /// <summary>
        /// VersionInformationFailed event
        /// </summary>
        public event VersionInformationFailedHandler VersionInformationFailed;

        /// <summary>
        /// Read all version information
        /// </summary>
        public void ReadVersionInformation()
        {
            try
            {
            	// update source http://....update.xml to local file 'update.xml' 
                Thread.Sleep(5000);
                LoadFile(UpdateUrl, "update.xml");

                // read installed versions from installed.xml (local)
                LoadInstalledVersions();

                // determine which files shall be updated
                ReadUpdateXml();


                //events
                if (VersionInformationRead != null)
                {
                    VersionInformationRead(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                if (VersionInformationFailed != null)
                {
                    VersionInformationFailed(this, new VersionInformationFailedArgs(ex.Message, ex));
                }
            }
		}

        /// <summary>
        /// Read UpdateXml
        /// </summary>
		private void ReadUpdateXml()
		{
			XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load("update.xml");

			XmlNodeList nodeList = xDoc.SelectNodes("/updateinformation/files/file");
            _FileInformations.Clear();

			foreach (XmlNode node in nodeList)
			{
                // update.xml ==> file ==> filename and available version
				string strFilename = node.Attributes["filename"].InnerText;
                string strPath = node.Attributes["path"].InnerText;
                string strVersion = node.Attributes["version"].InnerText;
                string strLength= node.Attributes["length"].InnerText;

                Version versionAvail = new Version(strVersion);
                long lLength = Convert.ToInt64(strLength);

                FileInformation fileInfo = new FileInformation(strFilename, strPath, versionAvail, lLength);

			    _FileInformations.Add(fileInfo);

                // get version of installed file
                fileInfo.VersionInstalled = GetInstalledVersion(strFilename);	
			}

            XmlNode nodeUpdateInformation = xDoc.SelectSingleNode("/updateinformation");
            if (nodeUpdateInformation.Attributes["versionurl"] != null)
            {
                this._UrlToVersionInformation = nodeUpdateInformation.Attributes["versionurl"].InnerText;
            }      
		}

        /// <summary>
        /// Get size for all updatable files
        /// </summary>
        /// <returns>updatable file size in bytes</returns>
        public long GetTotalSizeOfUpdatableFiles(bool bDownloadAll)
        {
            long lSize = 0;
            foreach (FileInformation fileInfo in _FileInformations)
            {
                if ((fileInfo.HasToBeUpdated) || (bDownloadAll))
                {
                    lSize += fileInfo.Size;
                }
            }

            return lSize;
        }

        /// <summary>
        /// Load file from update source to local folder
        /// HINT: local folder is determined by 'file' attribute 'filename' in 'update.xml'
        /// </summary>
        /// <param name="strUrl">source</param>
        /// <param name="strFilename">local target path and filename</param>
        private void LoadFile(string strUrl, string strFilename)
        {
            EnsureInsideBaseFolder(strFilename);

            string path = Path.GetDirectoryName(strFilename);
            if ((path != string.Empty) && (!Directory.Exists(path)))
            {
                Directory.CreateDirectory(path);
            }

            //open connection to update source
            WebRequest webRequest = WebRequest.Create(strUrl);
            WebResponse webResponse = webRequest.GetResponse();

            string strTempFilename = strFilename + ".temp";

            // write in temporary file
            using (Stream stream = webResponse.GetResponseStream())
            {
                using (FileStream fs = new FileStream(strTempFilename, FileMode.Create))
                {
                    int iByte;
                    while ((iByte = stream.ReadByte()) != -1)
                    {
                        fs.WriteByte((byte)iByte);
                        _SizeDownloaded++;
                    }
                }
            }

            // after download move temporary file into real location
            if (File.Exists(strFilename))
            {
                File.Delete(strFilename);
            }

            File.Move(strTempFilename, strFilename);
        }

        /// <summary>
        /// Ensures that a local target path lies within the working folder
        /// </summary>
        /// <param name="strFilename">local target path and filename</param>
        private static void EnsureInsideBaseFolder(string strFilename)
        {
            string strBase = Path.GetFullPath(Directory.GetCurrentDirectory()).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string strFull = Path.GetFullPath(Path.Combine(strBase, strFilename));
            if (!strFull.StartsWith(strBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Invalid target path: " + strFilename);
            }
        }

        /// <summary>
        /// Current updated file
        /// </summary>
		public string CurrentFile
		{
			get
			{
				return _CurrentFile;
			}
		}

        /// <summary>
        /// Total size for all updatable files in bytes
        /// </summary>
        public long TotalSize
        {
            get
            {
                return _TotalSize;
            }
            set
            {
                _TotalSize = value;
            }
        }

        /// <summary>
        /// Size of updated files
        /// </summary>
        public long SizeDownloaded
        {
            get
            {
                return _SizeDownloaded;
            }
            set
            {
                _SizeDownloaded = value;
            }
        }

        /// <summary>
        /// Install process
        /// </summary>
        /// <param name="bDownloadAll">
        /// <value>true</value>
        /// If update checkbox is set all files are downloaded
        /// </param>
        /// <param name="bDownloadAll">
        /// <value>false</value>
        /// If update checkbox is not set, only updated files are downloaded
        /// </param>
        public void InstallUpdates(bool bDownloadAll)
        {
            _TotalSize = this.GetTotalSizeOfUpdatableFiles(bDownloadAll);
            _SizeDownloaded = 0;

            // download all updatable FileInformations (path - HINT: all fileInformation attributes like filename, path, versionAvail, versionInst are present)
            foreach (FileInformation fileInfo in this.FileInformations)
            {
                if (_Cancelled)
                {
                    return;
                }

                _CurrentFile = fileInfo.Filename;
                if ((fileInfo.HasToBeUpdated) || (bDownloadAll))
                {
                    LoadFile(fileInfo.Path, fileInfo.Filename);
                }
            }
            StoreInstalledVersions();
        }

        private Dictionary<string, Version> _InstalledVersions;

        /// <summary>
        /// Load information about which fiels are installed
        /// </summary>
        public void LoadInstalledVersions()
        {
            _InstalledVersions.Clear();

            if (File.Exists(_InstalledXmlFilename))
            {
                // open file 'installed.xml'
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(_InstalledXmlFilename);

                XmlNodeList nodeList = xDoc.SelectNodes("/installedversions/file");
                foreach (XmlNode node in nodeList)
                {
                	// portion of file values
                    string strFilename = node.Attributes["filename"].InnerText;
                    string strVersion = node.Attributes["version"].InnerText;

                    // store installed version per filename
                    Version version = new Version(strVersion);
                    _InstalledVersions[strFilename] = version;
                }
            }
        }

        /// <summary>
        /// Gets the version of an installed file
        /// </summary>
        /// <param name="strFilename">File</param>
        /// <returns>
        /// Version that is currently installed.
        /// A version of 0.0.0.0 states that the file is not installed
        /// Return: 'file' values if stored installed before else 0.0.0.0
        /// </returns>
        public Version GetInstalledVersion(string strFilename)
        {
            Version result;
            if (_InstalledVersions.TryGetValue(strFilename, out result))
            {
                return result;
            }
            else
            {
                return new Version("0.0.0.0");
            }
        }

        /// <summary>
        /// Stores the update information of all files
        /// </summary>
        public void StoreInstalledVersions()
        {
        	// create an xml document with file and installed information
            XmlDocument xdoc = new XmlDocument();
            XmlNode xmlInstalledVersions = xdoc.CreateElement("installedversions");

            foreach (FileInformation fileInfo in _FileInformations)
            {
            	// portion of file values
                string strFile = fileInfo.Filename;
                Version versionAvail = fileInfo.VersionAvailable;

                // create xml elements for all files to install
                XmlNode xmlFile = xdoc.CreateElement("file");
                XmlAttribute xAttrFilename = xdoc.CreateAttribute("filename");
                XmlAttribute xAttrVersion = xdoc.CreateAttribute("version");

                // store information in xml document
                xAttrFilename.InnerText = strFile;
                xAttrVersion.InnerText = versionAvail.ToString();
                xmlFile.Attributes.Append(xAttrFilename);
                xmlFile.Attributes.Append(xAttrVersion);
                xmlInstalledVersions.AppendChild(xmlFile);
            }
            xdoc.AppendChild(xmlInstalledVersions);

            // save update information for upcoming update processes in "installed.xml"
            xdoc.Save(_InstalledXmlFilename);
        }
	}
}
