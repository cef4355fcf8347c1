using System;
using System.Net;
using System.IO;
using System.Xml;
using FennoLix.WebsiteBackupTool.Exceptions;

namespace FennoLix.WebsiteBackupTool
{
	/// <summary>
	/// Repräsentiert ein einzelnes Backupprofil des Benutzers
	/// </summary>
	public class Profile:
		IHasName,
		IComparable<Profile>,
		ICloneable
	{
		/// <summary>
		/// Initialisiert eine neue Instanz der Profile Klasse
		/// </summary>
		public Profile()
		{
			_Name = LocalizationELVAZO.ProfileFolder_NewProfile;
		}

		// Unterstützte Versionen des Confixx Panels (nur informativ)
		static string[] _ConfixxSupportedVersions = new string[] { "3.2.1 Pro", "3.3.0 Pro" };

		// Bekannte Versionen, denen ein bekannter Fehler anhaftet
		static string[] _ConfixxProblemVersions = new string[] { };

		/// <summary>
		/// Prüft ob, eine im version.php angegebene Confixx-Panel-Version unterstützt wird
		/// </summary>
		/// <param name="strVersion"></param>
		/// <returns>True wenn unterstützt, ansonsten False</returns>
		public bool IsSupportedVersion(string strVersion)
		{
			if (_ProfileType != ProfileType.Confixx)
				return true;

			foreach (string strCompatibleVersion in _ConfixxSupportedVersions)
				if (strCompatibleVersion == strVersion)
					return true;

			return false;
		}

		/// <summary>
		/// Prüft ob, eine im version.php angegebene Confixx-Panel-Version einen bekannten Fehler hat
		/// </summary>
		/// <param name="strVersion"></param>
		/// <returns>True wenn bekannter Fehler, ansonsten False</returns>
		public bool IsProblemKnownWithThisVersion(string strVersion)
		{
			if (_ProfileType != ProfileType.Confixx)
				return false;

			foreach (string strKnownProblem in _ConfixxProblemVersions)
				if (strKnownProblem == strVersion)
					return true;

			return false;
		}

		/// <summary>
		/// Versionsbezeichnung des Profils, per DetermineProfileVersion zu ermitteln
		/// </summary>
		string _ProfileVersion;

		/// <summary>
		/// Validität des Profils für FTP Verbindungen
		/// </summary>
		public ValidationState FTPValid
		{
			get { return _FTPValid; }
			set { _FTPValid = value; }
		}
		
		/// <summary>
		/// Validität des Profils für Confixx Verbindungen
		/// </summary>
		public ValidationState ConfixxValid
		{
			get { return _ConfixxValid; }
			set { _ConfixxValid = value; }
		}
		
		/// <summary>
		/// Art des Profil
		/// </summary>
		public ProfileType ProfileType
		{
			set { _ProfileType = value; }
			get { return _ProfileType; }
		}
		
		ProfileType _ProfileType;
		
		/// <summary>
		/// Name des Profils
		/// </summary>
		public string Name
		{
			set { _Name = value; }
			get { return _Name; }
		}

		/// <summary>
		/// Beschreibung des Profils
		/// </summary>
		public string Description
		{
			set { _Description = value; }
			get { return _Description; }
		}
		
		/// <summary>
		/// Referenz des übergeordneten Ordners des Profils
		/// </summary>
		public ProfileFolder ParentFolder
		{
			set { _ParentFolder = value; }
			get { return _ParentFolder; }
		}
		
		/// <summary>
		/// URL des Confixx Panels
		/// </summary>
		public string WebUrl
		{
			set {
				_WebUrl = value;
				_ConfixxValid = ValidationState.Unknown;
			}
			get { return _WebUrl; }
		}		
		
		/// <summary>
		/// Confixx Panel Benutzername
		/// </summary>
		public string WebUsername
		{
			set {
				_WebUsername = value;
				_ConfixxValid = ValidationState.Unknown;
			}
			get { return _WebUsername; }
		}
		
		/// <summary>
		/// Confixx Panel Password
		/// </summary>
		public string WebPassword
		{
			set {
				_WebPassword = value;
				_ConfixxValid = ValidationState.Unknown;
			}
			get { return _WebPassword; }
		}			
		
		/// <summary>
		/// FTP URL für den Server von dem Downloaded werden soll
		/// </summary>
		public string FtpUrl
		{
			set {
				_FtpUrl = value;
				_FTPValid = ValidationState.Unknown;
			}
			get { return _FtpUrl; }
		}				
		
		/// <summary>
		/// FTP Benutzername zum Zugriff auf FTPUrl
		/// </summary>
		public string FtpUsername
		{
			set {
				_FtpUsername = value;
				_FTPValid = ValidationState.Unknown;
			}
			get { return _FtpUsername; }
		}			
		
		/// <summary>
		/// FTP Password zum Zugriff auf die FTP URL
		/// </summary>
		public string FtpPassword
		{
			set {
				_FtpPassword = value;
				_FTPValid = ValidationState.Unknown;
			}
			get { return _FtpPassword; }
		}			
		
		/// <summary>
		/// Confixx Panel URL ohne "/" am Ende (falls eines vorhanden war)
		/// </summary>
		public string WebUrlWithoutTrailingSlash
		{
			get { return (_WebUrl[_WebUrl.Length -1] == '/') ? _WebUrl.Substring(0,_WebUrl.Length -1) : (_WebUrl); }
		}
		
		/// <summary>
		/// FTP URL ohne "/" am Ende (falls eines vorhanden war)
		/// </summary>
		public string FtpUrlWithoutTrailingSlash
		{
			get { return (_FtpUrl[_FtpUrl.Length -1] == '/') ? _FtpUrl.Substring(0,_FtpUrl.Length -1) : (_FtpUrl); }
		}		
		
		/// <summary>
		/// Speichert das Profil in einen XmlNode
		/// </summary>
		/// <param name="xmlNode"></param>
		public void StoreIntoXmlNode(XmlNode xmlNode)
		{
			XmlDocument xmlDocument = xmlNode.OwnerDocument;
			
			// Name
			XmlAttribute xmlAttribute_Name = xmlDocument.CreateAttribute("name");
			xmlAttribute_Name.InnerText = Name;
			xmlNode.Attributes.Append(xmlAttribute_Name);
			
			// Description
			XmlAttribute xmlAttribute_Description = xmlDocument.CreateAttribute("description");
			xmlAttribute_Description.InnerText = Description;
			xmlNode.Attributes.Append(xmlAttribute_Description);			
			
			// WebUrl
			XmlAttribute xmlAttribute_WebUrl = xmlDocument.CreateAttribute("weburl");
			xmlAttribute_WebUrl.InnerText = WebUrl;
			xmlNode.Attributes.Append(xmlAttribute_WebUrl);
			
			// WebUsername
			XmlAttribute xmlAttribute_WebUsername = xmlDocument.CreateAttribute("webusername");
			xmlAttribute_WebUsername.InnerText = WebUsername;
			xmlNode.Attributes.Append(xmlAttribute_WebUsername);				
			
			// WebPassword
			XmlAttribute xmlAttribute_WebPassword = xmlDocument.CreateAttribute("webpassword");
			xmlAttribute_WebPassword.InnerText = WebPassword;
			xmlNode.Attributes.Append(xmlAttribute_WebPassword);				
			
			// FtpUrl
			XmlAttribute xmlAttribute_FtpUrl = xmlDocument.CreateAttribute("ftpurl");
			xmlAttribute_FtpUrl.InnerText = FtpUrl;
			xmlNode.Attributes.Append(xmlAttribute_FtpUrl);					
			
			// FtpUsername
			XmlAttribute xmlAttribute_FtpUsername = xmlDocument.CreateAttribute("ftpusername");
			xmlAttribute_FtpUsername.InnerText = FtpUsername;
			xmlNode.Attributes.Append(xmlAttribute_FtpUsername);						
			
			// FtpPassword
			XmlAttribute xmlAttribute_FtpPassword = xmlDocument.CreateAttribute("ftppassword");
			xmlAttribute_FtpPassword.InnerText = FtpPassword;
			xmlNode.Attributes.Append(xmlAttribute_FtpPassword);													
			
			// Confixx Validität
			XmlAttribute xmlAttribute_ConfixxValid = xmlDocument.CreateAttribute("confixxvalid");
			xmlAttribute_ConfixxValid.InnerText = ConfixxValid.ToString();
			xmlNode.Attributes.Append(xmlAttribute_ConfixxValid);
			
			// FTP Validität
			XmlAttribute xmlAttribute_FTPValid = xmlDocument.CreateAttribute("ftpvalid");
			xmlAttribute_FTPValid.InnerText = FTPValid.ToString();
			xmlNode.Attributes.Append(xmlAttribute_FTPValid);
			
			// Profiltyp
			XmlAttribute xmlAttribute_ProfileType = xmlDocument.CreateAttribute("profiletype");
			xmlAttribute_ProfileType.InnerText = ProfileType.ToString();
			xmlNode.Attributes.Append(xmlAttribute_ProfileType);
		}
		
		/// <summary>
		/// Läd ein Profil von einem XmlNode
		/// </summary>
		/// <param name="xmlNode"></param>
		public void LoadFromXmlNode(XmlNode xmlNode)
		{
			Name = xmlNode.Attributes["name"].InnerText;
			
			WebUrl = xmlNode.Attributes["weburl"].InnerText;
			
			WebUsername = xmlNode.Attributes["webusername"].InnerText;

			WebPassword = xmlNode.Attributes["webpassword"].InnerText;
			
			FtpUrl = xmlNode.Attributes["ftpurl"].InnerText;
			
			FtpUsername = xmlNode.Attributes["ftpusername"].InnerText;
			
			FtpPassword = xmlNode.Attributes["ftppassword"].InnerText;
			
			// Description
			if (xmlNode.Attributes["description"] != null)
				Description = xmlNode.Attributes["description"].InnerText;
			
			// Validität
			if (xmlNode.Attributes["ftpvalid"] != null)
				FTPValid = (ValidationState)Enum.Parse(typeof(ValidationState), xmlNode.Attributes["ftpvalid"].InnerText);
			
			// Validität
			if (xmlNode.Attributes["confixxvalid"] != null)
				ConfixxValid = (ValidationState)Enum.Parse(typeof(ValidationState), xmlNode.Attributes["confixxvalid"].InnerText);
			
			// Profiltyp
			if (xmlNode.Attributes["profiletype"] != null)
				ProfileType = (ProfileType)Enum.Parse(typeof(ProfileType), xmlNode.Attributes["profiletype"].InnerText);
				
		}
		
		/// <summary>
		/// Ermittelt die Version der eingestellten Confixx Panel Instanz
		/// </summary>
		/// <throws cref="Exceptions.DetermineConfixxVersionException">Falls ein Ermittlungsfehler auftritt</throws>.
		public void DetermineProfileVersion()
		{
			if (_ProfileType == ProfileType.Confixx)
			{
				try
				{
					// Request zusammenstellen
					var webrequest = WebRequest.Create(WebUrlWithoutTrailingSlash + "/version.php");
				
					_ProfileVersion = null;
				
					// Request dispatchen.
					using (StreamReader streamReader = new StreamReader(webrequest.GetResponse().GetResponseStream()))
					{
						string strLine;
					
						while ((strLine = streamReader.ReadLine()) != null)
						{
							// Version finden
							int iVersionIndex = strLine.IndexOf("Version");
						
							// Muss unbedingt vorhanden sein
							if (iVersionIndex != -1)
							{
								// Alles nach der Versionsbezeichnung liegt vor
								_ProfileVersion = strLine.Substring(iVersionIndex + 7).Trim();
								return;
							}
						}
					}
				
					// Schlüsselwort wurde nicht gefunden
					if (_ProfileVersion == null)
						throw new DetermineConfixxVersionException(LocalizationELVAZO.DetermineVersionException_NoLine);
				}
				catch (Exception ex)
				{
					throw new DetermineConfixxVersionException(ex.Message, ex);
				}
			}
			else
			{
				_ProfileVersion = _ProfileType.ToString();
			}
		}

		#region Interface Members
		public int CompareTo(Profile other)
		{
			return Name.CompareTo(other.Name);
		}		
		
		/// <summary>
		/// Erzeugt eine Kopie dieser Profilinstanz
		/// </summary>
		/// <returns>Kopie</returns>
		public Profile Clone()
		{
			return new Profile() {
				Name = Name,
				WebUrl = WebUrl,
				WebUsername = WebUsername,
				WebPassword = WebPassword,
				FtpUrl = FtpUrl,
				FtpUsername = FtpUsername,
				FtpPassword = FtpPassword,
				Description = Description,
				ProfileType = ProfileType,
				ParentFolder = null
			};
		}
		
		object ICloneable.Clone()
		{
			return this.Clone();
		}			
		#endregion

		public string ProfileVersion { get { return _ProfileVersion; } }
		public bool IsSupported { get { return IsSupportedVersion(_ProfileVersion); } }
		public bool IsProblemKnown { get { return IsProblemKnownWithThisVersion(_ProfileVersion); } }
		
		string _Name;
		string _Description;
		string _WebUrl = "http://";
		string _WebUsername = string.Empty;
		string _WebPassword = string.Empty; 
		string _FtpUrl = "ftp://";
		string _FtpUsername = string.Empty;
		string _FtpPassword = string.Empty;
		ValidationState _FTPValid;
		ValidationState _ConfixxValid;
		ProfileFolder _ParentFolder;
		
		/// <summary>
		/// Prüft ob, eine FTP-Verbindung erfolgreich möglich ist
		/// </summary>
		/// <returns>True wenn valide, ansonsten False</returns>
		public bool IsFTPLoginValid()
		{
			try
			{
				string strRequestUrl = string.Format("{0}/backup/", FtpUrlWithoutTrailingSlash);
				
				// Request erstellen
				FtpWebRequest oRequest = (FtpWebRequest) WebRequest.Create(strRequestUrl);
				oRequest.UsePassive = true;
				oRequest.Credentials = new NetworkCredential(FtpUsername, FtpPassword);
				oRequest.KeepAlive = false;
				oRequest.Method = WebRequestMethods.Ftp.ListDirectory;
				oRequest.Timeout = 5000;
				
				// Request ausführen
				WebResponse oResponse = oRequest.GetResponse();
				
				// Response entgegennehmen
				using (oResponse.GetResponseStream())
				{
				}						
				
				// FTP Valid flag setzen
				FTPValid = ValidationState.Valid;
				return true;
			}
			catch(Exception)
			{
				FTPValid = ValidationState.Invalid;
				return false;
			}
		}			
	}
}
