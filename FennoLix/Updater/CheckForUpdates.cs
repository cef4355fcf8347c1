/*
 * Fetches an XML manifest from a URL and reports whether any listed local file needs updating. The
 * public method keeps the parsed manifest in a field and tests each file element via the private
 * overload, stopping at the first hit: a file that is missing, differently sized, or an assembly
 * of another version.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace FennoLix.Updater
{
    public class CheckForUpdates
    {
        private string _UpdateUrl;
        private XmlDocument _UpdateDocument;

        public CheckForUpdates(string strUpdateUrl)
        {
            _UpdateUrl = strUpdateUrl;
        }

        /// <summary>
        /// test if a download is possible, returns a boolean to indicate the possibility
        /// </summary>
        /// <returns></returns>
        public bool IsUpdatePossible()
        {
            WebRequest oRequest = WebRequest.Create(_UpdateUrl);
            WebResponse oResponse = oRequest.GetResponse();
            using (Stream oStream = oResponse.GetResponseStream())
            {
                _UpdateDocument = new XmlDocument();
                // Stops the parser from resolving external resources such as a referenced DTD.
                _UpdateDocument.XmlResolver = null;
                _UpdateDocument.Load(oStream);
            }

            XmlNodeList xmlFiles = _UpdateDocument.SelectNodes("/updateinformation/files/file");

            // Returns true on the first file needing an update; an empty list gives false.
            foreach (XmlNode xmlFile in xmlFiles)
            {
                if (IsUpdatePossible(xmlFile))
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsUpdatePossible(XmlNode xmlFile)
        {
            string strFileName = xmlFile.Attributes["filename"].InnerText;
            string strLength = xmlFile.Attributes["length"].InnerText;
            string strVersion = xmlFile.Attributes["version"].InnerText;

            // Both values are parsed before the existence check, so a malformed one throws even
            // when the file is missing.
            long nLength = Convert.ToInt64(strLength, CultureInfo.InvariantCulture);
            Version oVersion = new Version(strVersion);

            if (!File.Exists(strFileName))
            {
                return true;
            }

            FileInfo oFile = new FileInfo(strFileName);
            if (oFile.Length != nLength)
            {
                return true;
            }

            if (IsAssembly(Path.GetExtension(strFileName)))
            {
                Assembly oAssembly = Assembly.ReflectionOnlyLoadFrom(strFileName);
                // Version equality compares all four parts: manifest 1.2 leaves build and revision
                // at -1, so it never equals an assembly version 1.2.0.0.
                if (oAssembly.GetName().Version != oVersion)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsAssembly(string strExtension)
        {
            if (strExtension == ".exe" || strExtension == ".dll")
                return true;
            return false;
        }
    }
}
