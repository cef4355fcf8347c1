/*
 * ProgramData holds the program's settings (archive directory, language, default export password,
 * mail settings, licence data and the root profile folder) and moves them to and from an XML
 * document whose root element is "configuration". On disk the settings are kept as a
 * TripleDES-encrypted file in the user's roaming application-data folder. LoadProgramData first
 * decrypts that file back into a plain XML file and then parses it. StoreProgramData writes the
 * plain XML, encrypts it and deletes the plain copy. Profiles and profile folders can be exported
 * to a TextWriter as plain XML, or with a password as an "EncryptedProfile" element holding Base64
 * ciphertext, and ImportFile reads either form back into a parent folder. The class also answers
 * licence questions about profile counts, picks an e-mail handler from EMailType and formats byte
 * counts.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using FennoLix.WebsiteBackupTool.EMail;
using FennoLix.Streams;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace FennoLix.WebsiteBackupTool
{
	/// <summary>
	/// Holds exported data from the program.
	/// </summary>
	public class ProgramData
	{
		/// <summary>
		/// Starts empty, so a configuration that never set a directory stores an empty
		/// "archivedirectory" attribute and ArchiveDirectoryExists reports false.
		/// </summary>
		private string _ArchiveDirectory = string.Empty;
		private ProfileFolder _RootFolder;
        /// <summary>
        /// Has no initializer, so it stays null until LoadOptions or the setter assigns it. If a
        /// file has no "options" element, LoadOptions never runs and the language stays null.
        /// </summary>
        private string _Language;
		private string _SmtpServer = string.Empty;
		private string _SmtpUsername = string.Empty;
		private string _SmtpPassword = string.Empty;
        private string _SmtpSender = string.Empty;
        private string _SmtpShownName = string.Empty;
        private string _SmtpBlindCopy = string.Empty;
        /// <summary>
        /// Used by the two-argument export overloads whenever no explicit password is given; an
        /// empty value makes exports plain XML.
        /// </summary>
        private string _DefaultPassword = string.Empty;
        /// <summary>
        /// Created in the constructor and only replaced through the setter; LoadFromXmlNode loads
        /// into this existing instance rather than creating a new one.
        /// </summary>
        private LicenceData _LicenceData;
        /// <summary>
        /// Keeps the enum's zero value when no "email" element is loaded.
        /// </summary>
        private EMailType _EMailType;

        /// <summary>
        /// The configuration file is stored in an AppData directory and shared among all users.
        /// </summary>
        public static string ConfigurationFilePath
        {
            // Each read rebuilds the path from the current user's roaming application-data folder,
            // two fixed subfolders and the file name. It also creates the folder when it is
            // missing, so callers can open or create the file without checking the directory
            // first.
            get
            {
                string strApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                strApplicationDataPath = Path.Combine(strApplicationDataPath, "Sample Vendor");
                strApplicationDataPath = Path.Combine(strApplicationDataPath, "WebsiteBackupTool");
                strApplicationDataPath = Path.Combine(strApplicationDataPath, "configuration.xml");
                Directory.CreateDirectory(Path.GetDirectoryName(strApplicationDataPath));
                return strApplicationDataPath;
            }
        }

        /// <summary>
        /// The encrypted configuration file is stored in an AppData directory and shared among all users.
        /// </summary>
        public static string EncryptedConfigurationFilePath
        {
            // Uses the same folder as ConfigurationFilePath with a different file name, so the
            // plain and encrypted copies always sit side by side.
            get
            {
                string strApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                strApplicationDataPath = Path.Combine(strApplicationDataPath, "Sample Vendor");
                strApplicationDataPath = Path.Combine(strApplicationDataPath, "WebsiteBackupTool");
                strApplicationDataPath = Path.Combine(strApplicationDataPath, "configuration.xml.encrypted");
                Directory.CreateDirectory(Path.GetDirectoryName(strApplicationDataPath));
                return strApplicationDataPath;
            }
        }

        /// <summary>
        /// Loads the program configuration.
        /// </summary>
        /// <returns>Loaded configuration (may be empty).</returns>
        public static ProgramData LoadProgramData()
        {
            try
            {
                // The order matters: decryption recreates the plain XML file that the path-based
                // overload reads. Without this step, after a store has deleted the plain file, the
                // overload would find nothing and return fresh defaults.
                DecryptConfiguration();
                return ProgramData.LoadProgramData(ProgramData.ConfigurationFilePath);
            }
            catch (Exception ex)
            {
                // Any failure is reported here, whether in decryption, XML parsing or reading
                // elements. The warning joins two localized texts around the exception message,
                // and execution then falls through to the defaults below.
                string strMessage = string.Format("{0}\r\n{1}\r\n\r\n{2}", LocalizationELVAZO.ProgramData_LoadFailed, ex.Message, LocalizationELVAZO.ProgramData_LoadFailed2);
                MessageBox.Show(strMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // The fallback is initialized the same way as when no file exists, so callers always
            // get an object with a named root folder.
            var oRet = new ProgramData();
            oRet.Initialize();
            return oRet;
        }

        /// <summary>
        /// Loads the program configuration.
        /// </summary>
        /// <param name="strPath">Path, where the configuration is stored.</param>
        /// <returns>Loaded configuration (may be empty).</returns>
        public static ProgramData LoadProgramData(string strPath)
        {
            // A missing file is not treated as an error; the caller gets new, initialized data
            // instead.
            if (File.Exists(strPath))
            {
                XmlDocument oDoc = new XmlDocument();
                oDoc.Load(strPath);
                // If the file has no "configuration" root, null is passed on and the resulting
                // exception reaches the caller; the parameterless overload catches it and falls
                // back to defaults.
                XmlNode oNode = oDoc.SelectSingleNode("configuration");
                ProgramData oRet = new ProgramData();
                oRet.LoadFromXmlNode(oNode);
                return oRet;
            }
            var oNewData = new ProgramData();
            oNewData.Initialize();
            return oNewData;
        }

        /// <summary>
        /// Stores the program configuration.
        /// </summary>
        /// <param name="oData">Configuration to store.</param>
        public static void StoreProgramData(ProgramData oData)
        {
            // Writes plain XML first because EncryptConfiguration reads that exact file, writes
            // the encrypted copy and then deletes the plain one. After a successful call, only the
            // encrypted file remains.
            StoreProgramData(oData, ProgramData.ConfigurationFilePath);
            EncryptConfiguration();
        }

        /// <summary>
        /// Stores the program configuration.
        /// </summary>
        /// <param name="oData">Configuration to store.</param>
        /// <param name="strPath">Path, where the configuration is stored.</param>
        public static void StoreProgramData(ProgramData oData, string strPath)
        {
            // StoreIntoXmlNode only needs the node's OwnerDocument, which CreateElement already
            // sets, so the root can be filled before it is appended to the document.
            XmlDocument oDoc = new XmlDocument();
            XmlNode oRootNode = oDoc.CreateElement("configuration");
            oData.StoreIntoXmlNode(oRootNode);
            oDoc.AppendChild(oRootNode);
            oDoc.Save(strPath);
        }

        /// <summary>
        /// Creates a password for TripleDES encryption.
        /// </summary>
        /// <param name="strPassword">Password.</param>
        private static byte[] CreatePasswordFromString(string strPassword, TripleDESCryptoServiceProvider oProvider)
        {
            // The key length comes from the provider's default key size. Each byte first gets its
            // own index (0, 1, 2, …), then the UTF-8 bytes of the password overwrite it from the
            // start as far as they fit. Longer passwords are cut at the key length. Example: with
            // a 24-byte key, "ab" gives 0x61, 0x62, 2, 3, … 23.
            byte[] rgbKey = new Byte[oProvider.Key.Length];
            for (int nLoopIndex = 0; nLoopIndex < rgbKey.Length; ++nLoopIndex)
            {
                rgbKey[nLoopIndex] = (byte)nLoopIndex;
            }
            byte[] passwordData = Encoding.UTF8.GetBytes(strPassword.ToCharArray());
            for (int nLoopIndex = 0; nLoopIndex < passwordData.Length && nLoopIndex < rgbKey.Length; ++nLoopIndex)
            {
                rgbKey[nLoopIndex] = passwordData[nLoopIndex];
            }
            return rgbKey;
        }

        /// <summary>
        /// Creates an initialization vector for TripleDES encryption.
        /// </summary>
        private static byte[] CreateEncryptionIV(TripleDESCryptoServiceProvider oProvider)
        {
            // The array is returned exactly as allocated, so every encryptor and decryptor in this
            // class gets the same IV without the IV being stored anywhere.
            byte[] rgbIV = new Byte[oProvider.IV.Length];
            return rgbIV;
        }

        /// <summary>
        /// Encrypts the configuration file.
        /// </summary>
        public static void EncryptConfiguration()
        {
            TripleDESCryptoServiceProvider oProvider = new TripleDESCryptoServiceProvider();
            byte[] rgbIV = CreateEncryptionIV(oProvider);
            // The key is derived from the Windows user name, so the encrypted file can only be
            // decrypted under the same user name.
            byte[] rgbKey = CreatePasswordFromString(Environment.UserName, oProvider);
            // FileMode.Create truncates any older encrypted file before the new ciphertext is
            // written.
            using (FileStream oTarget = new FileStream(ProgramData.EncryptedConfigurationFilePath, FileMode.Create))
            {
                using (CryptoStream oCryptoStream = new CryptoStream(oTarget,  oProvider.CreateEncryptor(rgbKey,rgbIV),CryptoStreamMode.Write))
                {
                    // The whole plain file is read into one buffer of its length and written
                    // through the crypto stream in a single call. Disposing the CryptoStream at
                    // the end of its using block writes the final padded block before the target
                    // file closes.
                    using (FileStream oSource = new FileStream(ProgramData.ConfigurationFilePath, FileMode.Open))
                    {
                        Byte[] btBuffer = new Byte[oSource.Length];
                        oSource.Read(btBuffer, 0, (int)oSource.Length);
                        oCryptoStream.Write(btBuffer, 0, (int)oSource.Length);
                    }
                }
            }
            // The plain file is deleted only after all three streams are closed, so the encrypted
            // copy is complete at that point.
            File.Delete(ProgramData.ConfigurationFilePath);
        }

        /// <summary>
        /// Decrypts the configuration file.
        /// </summary>
        public static void DecryptConfiguration()
        {
            TripleDESCryptoServiceProvider oProvider = new TripleDESCryptoServiceProvider();
            byte[] rgbIV = CreateEncryptionIV(oProvider);
            // Key and IV must be derived exactly as in EncryptConfiguration; any difference makes
            // the ciphertext unreadable.
            byte[] rgbKey = CreatePasswordFromString(Environment.UserName,oProvider);
            // Without an encrypted file nothing happens, and any plain configuration file already
            // present is left for the loader to read.
            if (File.Exists(ProgramData.EncryptedConfigurationFilePath))
            {
                using (FileStream oTarget = new FileStream(ProgramData.ConfigurationFilePath, FileMode.Create))
                {
                    using (FileStream oSource = new FileStream(ProgramData.EncryptedConfigurationFilePath, FileMode.Open))
                    {
                        using (CryptoStream oCryptoStream = new CryptoStream(oSource,  oProvider.CreateDecryptor(rgbKey,rgbIV),CryptoStreamMode.Read))
                        {
                            // The buffer is sized to the encrypted length, which is never smaller
                            // than the plain text, because padding only adds bytes.
                            Byte[] btBuffer = new Byte[oSource.Length];
                            // The plain text is shorter than the encrypted file by its padding, so
                            // only what was read is written.
                            int nRead = 0;
                            int nCurrent;
                            // CryptoStream.Read may return fewer bytes than requested, so reading
                            // repeats until it returns 0.
                            while ((nCurrent = oCryptoStream.Read(btBuffer, nRead, btBuffer.Length - nRead)) > 0)
                                nRead += nCurrent;
                            oTarget.Write(btBuffer, 0, nRead);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProgramData()
        {
            // Both children exist from construction, so StoreIntoXmlNode can run on a fresh
            // object. Initialize then replaces the root folder with one carrying the localized
            // default name.
            _RootFolder = new ProfileFolder();
            _LicenceData = new LicenceData();
        }

        /// <summary>
        /// Initializes the program data.
        /// </summary>
        public void Initialize()
        {
            // Only the root folder is replaced; licence data and options keep their current
            // values.
            _RootFolder = new ProfileFolder();
            _RootFolder.Name = LocalizationELVAZO.ProfileFolder_DefaultName;
        }

        /// <summary>
        /// Exports the data into a xml node.
        /// </summary>
        /// <param name="xmlNode">Node, where the program data are stored.</param>
        public void StoreIntoXmlNode(XmlNode xmlNode)
        {
            // Writes the child elements in the order rootfolder, licence, then email and options
            // via StoreOptions. LoadFromXmlNode looks each one up by name, so the order does not
            // matter when reading.
            XmlDocument oDocument = xmlNode.OwnerDocument;
            XmlNode oRootFolderNode = oDocument.CreateElement("rootfolder");
            _RootFolder.StoreIntoXmlNode(oRootFolderNode);
            xmlNode.AppendChild(oRootFolderNode);
            XmlNode oLicenceNode = oDocument.CreateElement("licence");
            _LicenceData.StoreIntoXmlNode(oLicenceNode);
            xmlNode.AppendChild(oLicenceNode);
            StoreOptions(xmlNode);
        }

        /// <summary>
        /// Exports the options into a xml node.
        /// </summary>
        /// <param name="xmlNode">Node, where the program options are stored.</param>
        private void StoreOptions(XmlNode xmlNode)
        {
            XmlDocument oDocument = xmlNode.OwnerDocument;
            // Options are written as attributes of an "options" element. Mail settings go on a
            // separate "email" element that becomes a sibling of "options" under the same parent,
            // not a child of it.
            XmlNode oNode = oDocument.CreateElement("options");
            XmlAttribute oAttr;
            oAttr = oDocument.CreateAttribute("archivedirectory");
            oAttr.InnerText = _ArchiveDirectory;
            oNode.Attributes.Append(oAttr);
            oAttr = oDocument.CreateAttribute("language");
            oAttr.InnerText = _Language;
            oNode.Attributes.Append(oAttr);
            oAttr = oDocument.CreateAttribute("defaultpassword");
            oAttr.InnerText = _DefaultPassword;
            oNode.Attributes.Append(oAttr);
            XmlNode oSmtpNode = oDocument.CreateElement("email");
            XmlAttribute oSmtpAttr = oDocument.CreateAttribute("smtptype");
            // The mail type is written by its enum member name, which LoadFromXmlNode parses back
            // with Enum.Parse. Renaming an enum member makes older files fail to load.
            oSmtpAttr.InnerText = EMailType.ToString();
            oSmtpNode.Attributes.Append(oSmtpAttr);
            oSmtpAttr = oDocument.CreateAttribute("smtpserver");
            // Calling ToString on these strings requires the properties to be non-null. The
            // backing fields start as empty strings to meet that.
            oSmtpAttr.InnerText = SmtpServer.ToString();
            oSmtpNode.Attributes.Append(oSmtpAttr);
            oSmtpAttr = oDocument.CreateAttribute("smtpusername");
            oSmtpAttr.InnerText = SmtpUsername.ToString();
            oSmtpNode.Attributes.Append(oSmtpAttr);
            oSmtpAttr = oDocument.CreateAttribute("smtppassword");
            oSmtpAttr.InnerText = SmtpPassword.ToString();
            oSmtpNode.Attributes.Append(oSmtpAttr);
            oSmtpAttr = oDocument.CreateAttribute("smtpsender");
            oSmtpAttr.InnerText = SmtpSender.ToString();
            oSmtpNode.Attributes.Append(oSmtpAttr);
            oSmtpAttr = oDocument.CreateAttribute("smtpshownname");
            oSmtpAttr.InnerText = SmtpShownName.ToString();
            oSmtpNode.Attributes.Append(oSmtpAttr);
            oSmtpAttr = oDocument.CreateAttribute("smtpblindcopy");
            oSmtpAttr.InnerText = SmtpBlindCopy.ToString();
            oSmtpNode.Attributes.Append(oSmtpAttr);
            xmlNode.AppendChild(oSmtpNode);
            xmlNode.AppendChild(oNode);
        }

        /// <summary>
        /// Imports the data from a xml node.
        /// </summary>
        /// <param name="xmlNode">Node containing the exported program data.</param>
        public void LoadFromXmlNode(XmlNode xmlNode)
        {
            // The root folder is always replaced, even when the "rootfolder" element is missing
            // and the lookup yields null.
            XmlNode oRootFolderNode = xmlNode.SelectSingleNode("rootfolder");
            _RootFolder = new ProfileFolder();
            _RootFolder.LoadFromXmlNode(oRootFolderNode);
            XmlNode oOptionNode = xmlNode.SelectSingleNode("options");
            // When "options" is absent, the option fields keep their current values; the language
            // fallback inside LoadOptions does not run then.
            if (oOptionNode != null)
            {
                LoadOptions(oOptionNode);
            }
            XmlNode oLicenceNode = xmlNode.SelectSingleNode("licence");
            if (oLicenceNode != null)
            {
                // Loads into the LicenceData instance created by the constructor.
                _LicenceData.LoadFromXmlNode(oLicenceNode);
            }
            XmlNode oSmtpNode = xmlNode.SelectSingleNode("email");
            if (oSmtpNode != null)
            {
                // Once an "email" element exists, the first four attributes are required. A
                // missing one yields a null attribute and an exception, and an unknown type name
                // makes Enum.Parse throw. Either exception reaches LoadProgramData's catch.
                EMailType = (EMailType)Enum.Parse(typeof(EMailType), oSmtpNode.Attributes["smtptype"].InnerText);
                SmtpServer = oSmtpNode.Attributes["smtpserver"].InnerText;
                SmtpUsername = oSmtpNode.Attributes["smtpusername"].InnerText;
                SmtpPassword = oSmtpNode.Attributes["smtppassword"].InnerText;
                // The last three attributes are optional, so files written before they existed
                // still load; absent values keep their current field contents.
                if (oSmtpNode.Attributes["smtpsender"] != null)
                {
                    SmtpSender = oSmtpNode.Attributes["smtpsender"].InnerText;
                }
                if (oSmtpNode.Attributes["smtpshownname"] != null)
                {
                    SmtpShownName = oSmtpNode.Attributes["smtpshownname"].InnerText;
                }
                if (oSmtpNode.Attributes["smtpblindcopy"] != null)
                {
                    SmtpBlindCopy = oSmtpNode.Attributes["smtpblindcopy"].InnerText;
                }
            }
        }

        /// <summary>
        /// Imports the program options from a xml node.
        /// </summary>
        /// <param name="xmlNode">Node containing the exported program data.</param>
        private void LoadOptions(XmlNode xmlNode)
        {
            XmlAttribute oArchiveDirectoryAttr = xmlNode.Attributes["archivedirectory"];
            // A missing "archivedirectory" attribute leaves the current value untouched, unlike
            // language and default password below, which are always reassigned.
            if (oArchiveDirectoryAttr != null)
            {
                this._ArchiveDirectory = oArchiveDirectoryAttr.InnerText;
            }
            XmlAttribute oLanguageAttr = xmlNode.Attributes["language"];
            if (oLanguageAttr != null)
            {
                this._Language = oLanguageAttr.InnerText;
            }
            else
            {
                // Falls back to the current UI culture's full name, for example "de-DE" on a
                // German system.
                this._Language = System.Globalization.CultureInfo.CurrentUICulture.Name;
            }
            XmlAttribute oDefaultPasswordAttr = xmlNode.Attributes["defaultpassword"];
            if (oDefaultPasswordAttr != null)
            {
                this._DefaultPassword = oDefaultPasswordAttr.InnerText;
            }
            else
            {
                // A missing attribute resets the default password to empty, so exports from such a
                // configuration are written unencrypted.
                this._DefaultPassword = string.Empty;
            }
        }

        /// <summary>
        /// The mail type used to send backup archives.
        /// </summary>
        public EMailType EMailType
        {
            get
            {
                return _EMailType;
            }
            set
            {
                _EMailType = value;
            }
        }
        /// <summary>
        /// Gets or sets the SMTP server used for archive mailing.
        /// </summary>
        public string SmtpServer
        {
            get
            {
                return _SmtpServer;
            }
            set
            {
                _SmtpServer = value;
            }
        }
        /// <summary>
        /// Gets or sets the SMTP user name used for archive mailing.
        /// </summary>
        public string SmtpUsername
        {
            get
            {
                return _SmtpUsername;
            }
            set
            {
                _SmtpUsername = value;
            }
        }
        /// <summary>
        /// Gets or sets the SMTP password used for archive mailing.
        /// </summary>
        public string SmtpPassword
        {
            get
            {
                return _SmtpPassword;
            }
            set
            {
                _SmtpPassword = value;
            }
        }
        /// <summary>
        /// Gets or sets the SMTP sender mail address.
        /// </summary>
        public string SmtpSender
        {
            get
            {
                return _SmtpSender;
            }
            set
            {
                _SmtpSender = value;
            }
        }
        /// <summary>
        /// Gets or sets the SMTP shown name.
        /// </summary>
        public string SmtpShownName
        {
            get
            {
                return _SmtpShownName;
            }
            set
            {
                _SmtpShownName = value;
            }
        }
        /// <summary>
        /// Gets or sets the SMTP blind carbon copy address.
        /// </summary>
        public string SmtpBlindCopy
        {
            get
            {
                return _SmtpBlindCopy;
            }
            set
            {
                _SmtpBlindCopy = value;
            }
        }
        /// <summary>
        /// Gets or sets the archive directory.
        /// </summary>
        public string ArchiveDirectory
        {
            get
            {
                return _ArchiveDirectory;
            }
            set
            {
                _ArchiveDirectory = value;
            }
        }
        /// <summary>
        /// Gets or sets the root folder.
        /// </summary>
        public ProfileFolder RootFolder
        {
            get
            {
                return _RootFolder;
            }
            set
            {
                _RootFolder = value;
            }
        }
        /// <summary>
        /// Gets or sets the licence data.
        /// </summary>
        public LicenceData LicenceData
        {
            get
            {
                return _LicenceData;
            }
            set
            {
                _LicenceData = value;
            }
        }
        /// <summary>
        /// Gets or sets the program language.
        /// </summary>
        public string Language
        {
            get
            {
                return _Language;
            }
            set
            {
                _Language = value;
            }
        }
        /// <summary>
        /// Gets or sets the default password.
        /// </summary>
        public string DefaultPassword
        {
            get
            {
                return _DefaultPassword;
            }
            set
            {
                _DefaultPassword = value;
            }
        }

        /// <summary>
        /// True, if the archive directory exists.
        /// </summary>
        public bool ArchiveDirectoryExists
        {
            get
            {
                // Directory.Exists returns false for an empty or null path, so an unset archive
                // directory counts as missing.
                return Directory.Exists(this.ArchiveDirectory);
            }
        }

        /// <summary>
        /// Gets the profile count.
        /// </summary>
        public int ProfileCount
        {
            get
            {
                // The setter can store null; that case counts as zero profiles.
                if (_RootFolder != null)
                {
                    return this._RootFolder.ProfileCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Converts a number to a human readable string.
        /// </summary>
        /// <param name="nNumber">The number.</param>
        public static string ConvertNumberToReadableFormat(Int64 nNumber)
        {
            // The unit is chosen by how many times the number was divided by 1024; the largest
            // Int64 stops at index 6 (EB).
            String[] astrUnitNames = { " Bytes", " KB", " MB", " GB", " TB", " PB", " EB", " ZB", " YB" };
            int nCounter = 0;

            //Divide until the number is <= 1024.
            while (nNumber > 1024)
            {
                nNumber = nNumber / 1024;
                nCounter += 1;
            }
            return string.Format("{0}{1}", nNumber, astrUnitNames[nCounter]);
        }

        /// <summary>
        /// Converts a number to a human readable string in KB.
        /// </summary>
        /// <param name="nNumber">The number.</param>
        public static string ConvertNumberToKB(Int64 nNumber)
        {
            // Anything below 1024, including 0 and negative numbers, is shown as "1 KB".
            if (nNumber < 1024)
            {
                return "1 KB";
            }
            else
            {
                // Truncated division with group separators from the current culture; in an English
                // culture, 1500000 gives "1,464 KB".
                return string.Format("{0:n0} KB", nNumber / 1024);
            }
        }
        /// <summary>
        /// Export profile to a file.
        /// </summary>
        /// <param name="oProfile">Programm data to export.</param>
        /// <param name="oStreamWriter">Target stream.</param>
        public void ExportProfile(Profile oProfile, TextWriter oStreamWriter)
        {
            // Uses DefaultPassword, so an empty default writes plain XML.
            ExportProfile(oProfile, oStreamWriter, DefaultPassword);
        }
        /// <summary>
        /// Export profile to a file.
        /// </summary>
        /// <param name="oProfile">Programm data to export.</param>
        /// <param name="oStreamWriter">Target stream.</param>
        /// <param name="strPassword">Password to protect exported data.</param>
        public void ExportProfile(Profile oProfile, TextWriter oStreamWriter, String strPassword)
        {
            // Only an exactly empty string selects plain XML; any other value goes the encrypted
            // path.
            if (strPassword == string.Empty)
            {
                XmlDocument oDocument = new XmlDocument();
                XmlNode oRoot = oDocument.CreateElement("profile");
                oProfile.StoreIntoXmlNode(oRoot);
                oDocument.AppendChild(oRoot);
                oDocument.Save(oStreamWriter);
                return;
            }
            // The encrypted path calls this method again with an empty password to render the
            // plain XML as UTF-8 into memory, rewinds the stream and encrypts those bytes.
            using (MemoryStream oMemoryStream = new MemoryStream())
            {
                using (StreamWriter oTarget = new StreamWriter(oMemoryStream, System.Text.Encoding.UTF8))
                {
                    ExportProfile(oProfile, oTarget, string.Empty);
                    // Flushing is needed so the writer's buffered characters reach the
                    // MemoryStream before its length and buffer are read. The UTF-8 byte-order
                    // mark written first is part of that length, and XmlDocument.Load accepts it
                    // on import.
                    oTarget.Flush();
                    oMemoryStream.Seek(0, SeekOrigin.Begin);
                    EncryptMemoryStream(oStreamWriter, oMemoryStream, strPassword);
                }
            }
        }

        /// <summary>
        /// Encrypts the plain export bytes with a key derived from the password and the shared IV.
        /// It then wraps the ciphertext as Base64 text in an "EncryptedProfile" element and writes
        /// that XML to the target.
        /// </summary>
        private void EncryptMemoryStream(TextWriter oTarget, MemoryStream oSource, string strPassword)
        {
            using (ByteBufferStream oByteBufferStream = new ByteBufferStream())
            {
                TripleDESCryptoServiceProvider oProvider = new TripleDESCryptoServiceProvider();
                byte[] rgbIV = CreateEncryptionIV(oProvider);
                byte[] rgbKey = CreatePasswordFromString(strPassword, oProvider);
                using (CryptoStream oCryptoStream = new CryptoStream(oByteBufferStream, oProvider.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write))
                {
                    // GetBuffer returns the MemoryStream's internal array, which can be longer
                    // than its data, so only Length bytes are encrypted.
                    oCryptoStream.Write(oSource.GetBuffer(), 0, (int)oSource.Length);
                    oCryptoStream.Flush();
                }
                // Buffer and Length are read after the CryptoStream's using block, because
                // disposing it writes the final padded block.
                byte[] rgbData = oByteBufferStream.Buffer;
                String strBase64 = Convert.ToBase64String(rgbData, 0, (int)oByteBufferStream.Length);
                XmlDocument oDocument = new XmlDocument();
                XmlNode oRoot = oDocument.CreateElement("EncryptedProfile");
                oRoot.InnerText = strBase64;
                XmlAttribute oAttrLength = oDocument.CreateAttribute("Length");
                // Length records the plain byte count so decryption knows how much to take.
                // Example: 1000 plain bytes, a multiple of the 8-byte block, gain a full padding
                // block, giving 1008 cipher bytes and 1344 Base64 characters.
                oAttrLength.InnerText = oSource.Length.ToString();
                oRoot.Attributes.Append(oAttrLength);
                oDocument.AppendChild(oRoot);
                oDocument.Save(oTarget);
            }
        }

        /// <summary>
        /// Asks for a password in a modal dialog and returns null if the user cancels. Otherwise it
        /// decrypts the Base64 text with the derived key and the shared IV and hands the first
        /// nLength plain bytes to ImportFile.
        /// </summary>
        private IHasName DecryptProfile(Form oForm, ProfileFolder oParentFolder, string strEncryptedProfile, int nLength)
        {
            using (PasswordInputForm oInputForm = new PasswordInputForm())
            {
                try
                {
                    // Any exception inside this try goes to the same catch, including a Base64 or
                    // decryption failure or malformed decrypted XML, and is reported as a wrong
                    // password.
                    if (oInputForm.ShowDialog() == DialogResult.OK)
                    {
                        string strPassword = oInputForm.Password;
                        byte[] rgbData = Convert.FromBase64String(strEncryptedProfile);
                        using (ByteBufferStream oByteBufferStream = new ByteBufferStream(rgbData))
                        {
                            TripleDESCryptoServiceProvider oProvider = new TripleDESCryptoServiceProvider();
                            byte[] rgbIV = CreateEncryptionIV(oProvider);
                            byte[] rgbKey = CreatePasswordFromString(strPassword, oProvider);
                            using (CryptoStream oCryptoStream = new CryptoStream(oByteBufferStream, oProvider.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Read))
                            {
                                // The buffer size comes from the file's Length attribute, which
                                // matches the plain byte count written by EncryptMemoryStream.
                                byte[] rgbDecrypted = new byte[nLength];
                                oCryptoStream.Read(rgbDecrypted, 0, nLength);
                                using (ByteBufferStream oDecryptedStream = new ByteBufferStream(rgbDecrypted))
                                {
                                    // An encrypted file holds an ordinary profile or folder
                                    // export, so ImportFile parses it and attaches the result to
                                    // oParentFolder.
                                    return ImportFile(oForm,oParentFolder,oDecryptedStream);
                                }
                            }
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(oForm, LocalizationELVAZO.ProgramData_WrongPassword, LocalizationELVAZO.ProgramData_WrongPasswordTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // After the warning, the method calls itself and asks again, until a password
                    // works or the user cancels; each retry adds a stack frame.
                    return DecryptProfile(oForm, oParentFolder, strEncryptedProfile, nLength);
                }
            }
        }

        /// <summary>
        /// Export profile folder to a file.
        /// </summary>
        /// <param name="oProfileFolder">Profile folder to export.</param>
        /// <param name="oStreamWriter">Target stream.</param>
        public void ExportProfileFolder(ProfileFolder oProfileFolder, TextWriter oStreamWriter)
        {
            // Uses DefaultPassword, so an empty default writes plain XML.
            ExportProfileFolder(oProfileFolder, oStreamWriter, DefaultPassword);
        }
        /// <summary>
        /// Export profile folder to a file.
        /// </summary>
        /// <param name="oFolder">Profile folder to export.</param>
        /// <param name="oStreamWriter">Target stream.</param>
        /// <param name="strPassword">Password to protect exported data.</param>
        public void ExportProfileFolder(ProfileFolder oFolder, TextWriter oStreamWriter, String strPassword)
        {
            // Only an exactly empty string selects plain XML under a "profilefolder" root; any
            // other value encrypts.
            if (strPassword == string.Empty)
            {
                XmlDocument oDocument = new XmlDocument();
                XmlNode oRoot = oDocument.CreateElement("profilefolder");
                oFolder.StoreIntoXmlNode(oRoot);
                oDocument.AppendChild(oRoot);
                oDocument.Save(oStreamWriter);
                return;
            }
            // As for single profiles, the plain folder XML is rendered to memory as UTF-8,
            // flushed, rewound and then encrypted into an "EncryptedProfile" element.
            using (MemoryStream oMemoryStream = new MemoryStream())
            {
                using (StreamWriter oTarget = new StreamWriter(oMemoryStream, System.Text.Encoding.UTF8))
                {
                    ExportProfileFolder(oFolder, oTarget, string.Empty);
                    oTarget.Flush();
                    oMemoryStream.Seek(0, SeekOrigin.Begin);
                    EncryptMemoryStream(oStreamWriter, oMemoryStream, strPassword);
                }
            }
        }

        /// <summary>
        /// Import profile or folder from file.
        /// </summary>
        /// <param name="oForm">Owning form (required for password input).</param>
        /// <param name="oParentFolder">Target folder.</param>
        /// <param name="oStream">Source stream.</param>
        public IHasName ImportFile(Form oForm, ProfileFolder oParentFolder, Stream oStream)
        {
            // The whole stream is parsed as one XML document before any top-level node is
            // inspected.
            var oDocument = new XmlDocument();
            oDocument.Load(oStream);
            // Top-level nodes are checked in order, and the first one named "profile",
            // "profilefolder" or "EncryptedProfile" decides the result. The XML declaration and
            // any other nodes are skipped, and null is returned when no node matches.
            foreach (XmlNode oNode in oDocument.ChildNodes)
            {
                if (oNode.Name == "profile")
                {
                    var oProfile = new Profile();
                    oProfile.LoadFromXmlNode(oNode);
                    // The imported item is linked both ways, to its parent and in the parent's
                    // list, before it is returned.
                    oProfile.ParentFolder = oParentFolder;
                    oParentFolder.Profiles.Add(oProfile);
                    return oProfile;
                }
                else if (oNode.Name == "profilefolder")
                {
                    var oProfileFolder = new ProfileFolder();
                    oProfileFolder.LoadFromXmlNode(oNode);
                    oProfileFolder.ParentFolder = oParentFolder;
                    oParentFolder.Folders.Add(oProfileFolder);
                    return oProfileFolder;
                }
                else if (oNode.Name == "EncryptedProfile")
                {
                    // The "Length" attribute is required here; without it the attribute lookup
                    // yields null and an exception is thrown.
                    return DecryptProfile(oForm, oParentFolder, oNode.InnerText, Convert.ToInt32(oNode.Attributes["Length"].InnerText));
                }
            }
            return null;
        }

        /// <summary>
        /// If true, another profile is allowed.
        /// </summary>
        public bool AnotherProfileAllowed
        {
            // The first profile is always allowed. A non-premium licence allows no more than that
            // one, an AllowedProfiles value of -1 means no limit, and otherwise the count must
            // stay below the limit. Example: with a limit of 5, 4 profiles give true and 5 give
            // false.
            get
            {
                int nProfileCount = this.ProfileCount;
                if (nProfileCount == 0)
                {
                    return true;
                }
                if (!this._LicenceData.IsPremium)
                {
                    return false;
                }
                if (this._LicenceData.AllowedProfiles == -1)
                {
                    return true;
                }
                else
                {
                    return nProfileCount < this._LicenceData.AllowedProfiles;
                }
            }
        }

        /// <summary>
        /// True, if a user has more profiles than allowed.
        /// If this value is true, make sure, the user does not set a backup job.
        /// Otherwise everything may happen.
        /// </summary>
        public bool HasTooMuchProfiles
        {
            // Mirrors AnotherProfileAllowed with a strict greater-than, so reaching the limit is
            // fine and only exceeding it counts. Example: premium with a limit of 5, where 5
            // profiles give false and 6 give true; non-premium is over the limit from 2 profiles.
            get
            {
                int nProfileCount = this.ProfileCount;
                if (nProfileCount == 0)
                {
                    return false;
                }
                if (!this._LicenceData.IsPremium)
                {
                    if (nProfileCount > 1)
                    {
                        return true;
                    }
                    return false;
                }
                if (this._LicenceData.AllowedProfiles == -1)
                {
                    return false;
                }
                else
                {
                    return nProfileCount > this._LicenceData.AllowedProfiles;
                }
            }
        }

        /// <summary>
        /// Check licence and profile count.
        /// </summary>
        public bool CheckLicenceAndProfiles(Control oControl)
        {
            // Returns false after telling the user, so callers can stop before scheduling a job.
            if (this.HasTooMuchProfiles)
            {
                string strMessage = string.Format(LocalizationELVAZO.MainForm_TooMuchProfiles, this.ProfileCount);
                // The licence's AllowedProfiles value is read directly for the text, whatever it
                // holds. A value of 1 selects the singular sentence, and any other value is
                // formatted into the plural one.
                int nAllowedProfiles = this.LicenceData.AllowedProfiles;
                if (nAllowedProfiles == 1)
                {
                    strMessage += LocalizationELVAZO.MainForm_TooMuchProfilesAllowedText1;
                }
                else
                {
                    strMessage += string.Format(LocalizationELVAZO.MainForm_TooMuchProfilesAllowedTextMany, nAllowedProfiles);
                }
                MessageBox.Show(oControl, strMessage, LocalizationELVAZO.MainForm_TooMuchProfilesTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a new two-entry array on every read, with display names from the current
        /// localization.
        /// </summary>
        public static Language[] SupportedLanguages
        {
            get
            {
                return new Language[]{
                    new Language("de",LocalizationELVAZO.Language_German),
                    new Language("es",LocalizationELVAZO.Language_Spain)
                };
            }
        }
        /// <summary>
        /// Uses an exact, case-sensitive match on the code and returns null when nothing matches. A
        /// culture name such as "de-DE" therefore returns null.
        /// </summary>
        public static Language GetLanguageFromCode(string strLanguage)
        {
            foreach (var oLanguage in ProgramData.SupportedLanguages)
            {
                if (oLanguage.Code == strLanguage)
                {
                    return oLanguage;
                }
            }
            return null;
        }

        /// <summary>
        /// The SMTP and client handlers receive this object. Any other mail type, including the
        /// enum's zero value if it is neither of those, gets a DefaultEMailHandler that takes no
        /// settings.
        /// </summary>
        public FennoLix.WebsiteBackupTool.EMail.IEMailHandler CreateEMailHandler()
        {
            switch (this.EMailType)
            {
                case EMailType.Smtp:
                    {
                        return new SmtpEMailHandler(this);
                    }
                case EMailType.Client:
                    {
                        return new ClientEMailHandler(this);
                    }
                default:
                    {
                        return new DefaultEMailHandler();
                    }
            }
        }

        public int RefNumber
        {
            get
            {
                try
                {
                    // Registry.GetValue returns the supplied default 0 when the value is missing
                    // and null when the key does not exist; Convert.ToInt32 turns null into 0. Any
                    // other failure, such as a value that cannot be converted, is caught and also
                    // yields 0.
                    int nRet = Convert.ToInt32(Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\Sample Vendor\Backixx", "RefNumber", 0));
                    return nRet;
                }
                catch(Exception)
                {
                    return 0;
                }
            }
        }
    }
}
