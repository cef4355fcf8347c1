using System;
using System.IO;
using System.Xml;
using FennoLix.WebsiteBackupTool.Actions;

namespace FennoLix.WebsiteBackupTool
{
    /// <summary>
    /// A restore point is identified by its directory; name and creation time come from
    /// restorepoint XML, or from the directory name when no XML is there.
    /// </summary>
    [Serializable]
    public class RestorePoint
    {
        private string _Name;
        private DateTime _Created;

        private string _Directory;

        private long _Size;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public DateTime Created
        {
            get { return _Created; }
            set { _Created = value; }
        }

        public string Directory
        {
            get { return _Directory; }
            set { _Directory = value; }
        }

        public long Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        public RestorePoint(string strDirectory)
        {
            _Directory = strDirectory;
        }

        public RestorePoint(DateTime dtCreated, string strDirectory)
        {
            _Directory = strDirectory;

            _Created = dtCreated;

            // The display name embeds the creation time in the current culture's format, so it can
            // differ between machines for the same point.
            _Name = string.Format(LocalizationELVAZO.RestorePoint_RestoreName, dtCreated.ToString());
        }

        /// <summary>
        /// Expects both name and created attributes; a missing attribute throws a
        /// NullReferenceException. Directory and Size are not read here.
        /// </summary>
        public void LoadFromXmlNode(XmlNode xmlNode)
        {
            _Name = xmlNode.Attributes["name"].InnerText;
            // The created attribute must be parsed with the invariant culture because
            // StoreIntoXmlNode writes it that way; a culture-specific parse would misread day and
            // month on some locales.
            _Created = Convert.ToDateTime(xmlNode.Attributes["created"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Only name and created are written; Directory and Size are not persisted and must be set
        /// again after loading.
        /// </summary>
        public void StoreIntoXmlNode(XmlNode xmlNode)
        {
            XmlDocument xmlDoc = xmlNode.OwnerDocument;

            XmlAttribute xmlName = xmlDoc.CreateAttribute("name");
            xmlName.InnerText = _Name;
            xmlNode.Attributes.Append(xmlName);

            XmlAttribute xmlCreated = xmlDoc.CreateAttribute("created");
            xmlCreated.InnerText = _Created.ToString(System.Globalization.CultureInfo.InvariantCulture);
            xmlNode.Attributes.Append(xmlCreated);
        }

        public void StoreIntoXmlFile(string strFilename)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlRoot = xmlDoc.CreateElement("restorepoint");

            xmlDoc.AppendChild(xmlRoot);

            StoreIntoXmlNode(xmlRoot);

            xmlDoc.Save(strFilename);
        }

        public void LoadFromXmlFile(string strFilename)
        {
            LoadFromXmlFile(strFilename, 0);
        }

        /// <summary>
        /// Any failure is retried once per second, and the exception is rethrown only when nRetry
        /// exceeds 5, so a failing file costs about seven attempts and six seconds. Retrying covers
        /// a file still being written by another process.
        /// </summary>
        public void LoadFromXmlFile(string strFilename, int nRetry)
        {
            try
            {
                if (File.Exists(strFilename))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, the loader fetches no external DTDs or entities referenced
                    // by the file.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(strFilename);

                    XmlNode xmlRoot = xmlDoc.SelectSingleNode("/restorepoint");
                    if (xmlRoot != null)
                    {
                        LoadFromXmlNode(xmlRoot);
                    }
                    else  // backward compatibility
                    {
                        SetByFilename(strFilename);
                    }
                }
                else
                {
                    SetByFilename(strFilename);
                }
            }
            catch (Exception ex)
            {
                if (nRetry > 5)
                    throw ex;

                System.Threading.Thread.Sleep(1000);

                LoadFromXmlFile(strFilename, nRetry + 1);
            }
        }

        /// <summary>
        /// Takes the name of the directory holding the file, e.g. a path ending in a dated folder,
        /// and tries to read that folder name as a date.
        /// </summary>
        private void SetByFilename(string strFilename)
        {
            string strDirectory = Path.GetDirectoryName(strFilename);
            string strDirectoryName = Path.GetFileName(strDirectory);

            Directory = strDirectoryName;

            strDirectoryName = ProfileHandler.UncleanDirectory(strDirectoryName);

            // Get name be parsing the filename of the directory
            try
            {
                // Tries the invariant culture first, then the current culture; if both fail,
                // Created becomes DateTime.MinValue, and those points sort last under newest-first
                // ordering.
                _Created = Convert.ToDateTime(strDirectoryName, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                try
                {
                    _Created = Convert.ToDateTime(strDirectoryName);
                }
                catch (Exception)
                {
                    _Created = DateTime.MinValue;
                }
            }

            _Name = string.Format(LocalizationELVAZO.RestorePoint_RestoreName, _Created.ToString());
        }

        public override string ToString()
        {
            return _Name;
        }
    }

    /// <summary>
    /// Implements the sorting of restore points by name.
    /// </summary>
    public class RestorePointComparerName : System.Collections.Generic.IComparer<RestorePoint>
    {
        /// <summary> 
        /// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
        /// </summary>
        /// <param name="x">First object to compare.</param>
        /// <param name="y">Second object to compare.</param>
        /// <returns></returns>
        public int Compare(RestorePoint x, RestorePoint y)
        {
            return x.Name.CompareTo(y.Name);
        }
    }

    /// <summary>
    /// Implements the sorting of restore points by creation date, newest first.
    /// </summary>
    public class RestorePointComparerCreated : System.Collections.Generic.IComparer<RestorePoint>
    {
        /// <summary> 
        /// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
        /// </summary>
        /// <param name="x">First object to compare.</param>
        /// <param name="y">Second object to compare.</param>
        /// <returns></returns>
        public int Compare(RestorePoint x, RestorePoint y)
        {
            // The arguments are swapped to sort descending, so the newest point comes first.
            return y.Created.CompareTo(x.Created);
        }
    }

    /// <summary>
    /// Implements the sorting of restore points by size.
    /// </summary>
    public class RestorePointComparerSize : System.Collections.Generic.IComparer<RestorePoint>
    {
        /// <summary> 
        /// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
        /// </summary>
        /// <param name="x">First object to compare.</param>
        /// <param name="y">Second object to compare.</param>
        /// <returns></returns>
        public int Compare(RestorePoint x, RestorePoint y)
        {
            return x.Size.CompareTo(y.Size);
        }
    }
}
