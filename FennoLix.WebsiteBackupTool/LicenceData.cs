/*
 * Holds licence state and checks it against hash-derived keys. A challenge key is the SHA-1 of the
 * trimmed licence name, the computer name and a fixed suffix, hex-encoded and cut into four groups
 * of five characters. GetResponseKey hashes that challenge with the product string, the profile
 * count and an optional ddMMyyyy date, and hashes once more for premium. SetResponseKey and
 * SetActivationKey parse the trailing profile and date fields from an entered key and store it if
 * it checks out. IsLicenced and IsPremium recompute the expected key on every read.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using FennoLix.Activation;

namespace FennoLix.WebsiteBackupTool
{
	/// <summary>
	/// Zusammenfassung für LicenceData.
	/// </summary>
	public class LicenceData
	{
		/// <summary>
		/// Lookup for ToHexString: index 0 to 15 gives the character for one four-bit value.
		/// </summary>
		private static readonly char[] hexDigits = {
			'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H',
			'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P'};

		public LicenceData()
		{
		}

		public string LicenceName;
		public string LicenceNumber;
		/// <summary>
		/// DateTime.MinValue means no expiry; an "X" date field in an entered key sets it.
		/// </summary>
		public DateTime LicencedUntil = DateTime.MinValue;
		public string ActivationKey;
		/// <summary>
		/// A value of -1 comes from an "X" profile field in an entered key.
		/// </summary>
		public int AllowedProfiles = 1;

		#region Methoden

		internal void StoreIntoXmlNode(XmlNode xmlLicence)
		{
			XmlDocument xmlDocument = xmlLicence.OwnerDocument;
			
			// Name
			XmlAttribute xmlAttributeName = xmlDocument.CreateAttribute("licencename");
			xmlAttributeName.InnerText = this.LicenceName;
			xmlLicence.Attributes.Append(xmlAttributeName);

			// Number
			XmlAttribute xmlAttributeNumber = xmlDocument.CreateAttribute("licencenumber");
			xmlAttributeNumber.InnerText = this.LicenceNumber;
			xmlLicence.Attributes.Append(xmlAttributeNumber);

			// AllowedProfiles
			XmlAttribute xmlAttributeAllowedProfiles = xmlDocument.CreateAttribute("profilenumber");
			xmlAttributeAllowedProfiles.InnerText = this.AllowedProfiles.ToString();
			xmlLicence.Attributes.Append(xmlAttributeAllowedProfiles);

			// LicencedUntil
			XmlAttribute xmlAttributeLicencedUntil = xmlDocument.CreateAttribute("licenceduntil");
			// Written in the invariant culture so LoadFromXmlNode can parse it back under other
			// regional settings.
			xmlAttributeLicencedUntil.InnerText = this.LicencedUntil.ToString(CultureInfo.InvariantCulture);
			xmlLicence.Attributes.Append(xmlAttributeLicencedUntil);

			// Activation key
			XmlAttribute xmlAttributeActivationKey = xmlDocument.CreateAttribute("activationkey");
			xmlAttributeActivationKey.InnerText = this.ActivationKey;
			xmlLicence.Attributes.Append(xmlAttributeActivationKey);
		}

		internal void LoadFromXmlNode(XmlNode xmlLicence)
		{
			this.LicenceName = xmlLicence.Attributes["licencename"].InnerText;
			this.LicenceNumber = xmlLicence.Attributes["licencenumber"].InnerText;
			// These three attributes are required: a missing one makes the indexer return null and
			// the InnerText access throws.
			this.AllowedProfiles = Convert.ToInt32(xmlLicence.Attributes["profilenumber"].InnerText);

			if(xmlLicence.Attributes["licenceduntil"] != null)
				this.LicencedUntil = Convert.ToDateTime(xmlLicence.Attributes["licenceduntil"].InnerText, CultureInfo.InvariantCulture);

			if(xmlLicence.Attributes["activationkey"] != null)
				this.ActivationKey = xmlLicence.Attributes["activationkey"].InnerText;

			// A loaded licence that is not premium is held to one profile whatever count was
			// stored.
			if(!this.IsPremium)
				this.AllowedProfiles = 1;
		}

		public string GetChallengeKey(string strLicenceName)
		{
			// The machine name is part of the hash, so the same licence name gives a different
			// challenge on another computer.
			return MakeKey(LicenceData.Sha1((strLicenceName.Trim() + SystemInformation.ComputerName + "Serverüberwachungstool")));
		}

		public bool SetActivationKey(string strLicenceKey, string strActivationKey)
		{
			if(ProductActivation.IsActivated(strLicenceKey, strActivationKey, "Backixx"))
			{
				//    LXXXXX-ZZZZZ-ZZZZZ-DDMMJJJJ
				// Z: Lizenzanfrage, vom Client berechnet
				// D: Datum, bis zu dem die Lizenz ausgestellt wird (optional)
				// J=Jahr, M=Monat, T=Tag
				// The key ends in "-<profiles>-<DDMMYYYY or X>". For "...-5-31122030" this gives 5
				// profiles, valid until 31 Dec 2030. Fewer than two dashes fails.
				int nZZZZZDelim = strLicenceKey.LastIndexOf('-');
				if(nZZZZZDelim == -1)
					return false;
				// Searching back from just before the last dash finds the dash in front of the
				// profile field.
				int nZZZZZDelim2 = strLicenceKey.LastIndexOf('-', nZZZZZDelim - 1);
				if(nZZZZZDelim2 == -1)
					return false;

				int nProfileCount = 0;

				// Ablaufdatum bestimmen
				string strLicencedUntil = strLicenceKey.Substring(nZZZZZDelim + 1);
				string strAllowedProfiles = strLicenceKey.Substring(nZZZZZDelim2 + 1, nZZZZZDelim - nZZZZZDelim2 - 1);

				if(strLicencedUntil == "X")
				{
					this.LicencedUntil = DateTime.MinValue;
				}
				else
				{
					try
					{
						// The date field is read as day from characters 0-1, month from 2-3 and
						// year from 4-7; a short, non-numeric or impossible date throws and the
						// key is rejected.
						this.LicencedUntil = new DateTime(Convert.ToInt32(strLicencedUntil.Substring(4, 4)), Convert.ToInt32(strLicencedUntil.Substring(2, 2)), Convert.ToInt32(strLicencedUntil.Substring(0, 2)));
						if(this.LicencedUntil < DateTime.Now)
							return false;
					}
					catch(Exception)
					{
						return false;
					}
				}

				//Anzahl der zugelassenen Profile bestimmen
				if(strAllowedProfiles == "X")
				{
					nProfileCount = -1;//bedeutet beliebig viele
				}
				else
				{
					try
					{
						nProfileCount = Convert.ToInt32(strAllowedProfiles);
					}
					catch(Exception)
					{
						return false;
					}
				}

				// Number and activation key are stored only once every check above has passed.
				this.LicenceNumber = strLicenceKey;
				this.ActivationKey = strActivationKey;
				this.AllowedProfiles = nProfileCount;
				// LicenceName becomes a fixed localized text, not a user-entered name; IsPremium
				// then accepts the licence through the activation check alone.
				this.LicenceName = LocalizationELVAZO.LicenceData_ActivationLicenceName;

				return true;
			}

			return false;
		}

		public bool SetResponseKey(string strLicenceName, string strResponseKey)
		{
			// Checksumme berechnen
			//    LXXXXX-YYYYY-ZZZZZ-DDMMJJJJ
			// Y: Datei-Prüfsumme, vom Distribution-Tool berechnet
			// Z: Lizenzanfrage, vom Client berechnet
			// D: Datum, bis zu dem die Lizenz ausgestellt wird (optional)
			// J=Jahr, M=Monat, T=Tag
			
			//ResponseKey aut
			int nZZZZZDelim = strResponseKey.LastIndexOf('-');
			if(nZZZZZDelim == -1)
				return false;
			int nZZZZZDelim2 = strResponseKey.LastIndexOf('-', nZZZZZDelim - 1);
			if(nZZZZZDelim2 == -1)
				return false;

			int nProfileCount = 0;

			// Ablaufdatum und Anzahl der Profile bestimmen
			string strLicencedUntil = strResponseKey.Substring(nZZZZZDelim + 1);
			string strAllowedProfiles = strResponseKey.Substring(nZZZZZDelim2 + 1, nZZZZZDelim - nZZZZZDelim2 - 1);

			if(strLicencedUntil == "X")
			{
				this.LicencedUntil = DateTime.MinValue;
			}
			else
			{
				try
				{
					// LicencedUntil is assigned before the profile and hash checks, so it keeps
					// this value even if the key is rejected further on.
					this.LicencedUntil = new DateTime(Convert.ToInt32(strLicencedUntil.Substring(4, 4)), Convert.ToInt32(strLicencedUntil.Substring(2, 2)), Convert.ToInt32(strLicencedUntil.Substring(0, 2)));
					if(this.LicencedUntil < DateTime.Now)
						return false;
				}
				catch(Exception)
				{
					return false;
				}
			}



			//Anzahl der zugelassenen Profile bestimmen
			if(strAllowedProfiles == "X")
			{
				nProfileCount = -1;//bedeutet beliebig viele
			}
			else
			{
				try
				{
					nProfileCount = Convert.ToInt32(strAllowedProfiles);
				}
				catch(Exception)
				{
					return false;
				}
			}


			//ResponseKey "ohne auth"
			strResponseKey = strResponseKey.Substring(0, nZZZZZDelim2);

			// Eingabewerte normalisieren
			strLicenceName = strLicenceName.Trim();
			strResponseKey = strResponseKey.Trim();
		
			// The key without its two trailing fields is compared with the expected registered and
			// premium keys built from the parsed count and date; either match accepts it.
			string strRegKey = GetResponseKey(strLicenceName, LicenceType.Registered, nProfileCount, LicencedUntil);
			string strPremiumKey = GetResponseKey(strLicenceName, LicenceType.Premium, nProfileCount, LicencedUntil);

			if(strResponseKey != strRegKey && strResponseKey != strPremiumKey)
				return false;
						
			this.LicenceName = strLicenceName;
			// Only the hash part is kept, which is what IsLicenced and IsPremium compare against.
			this.LicenceNumber = strResponseKey;
			this.AllowedProfiles = nProfileCount;
			
			return true;
		}

		internal string GetResponseKey(string strLicenceName, LicenceType eLicenceType, int nProfileCount, DateTime dtLicenceUntil)
		{
			strLicenceName = strLicenceName.Trim();

			// Daten kombinieren, Hash berechnen
			if(eLicenceType == LicenceType.Free)
				nProfileCount = 0;

			// For 5 profiles and expiry 31 Dec 2030 the hashed text is challenge + product string
			// + "5" + "31122030"; with no expiry the date part is left off.
			string strCombined = this.GetChallengeKey(strLicenceName) + "Backixx" + nProfileCount.ToString(CultureInfo.InvariantCulture);
			if(dtLicenceUntil != DateTime.MinValue)
				strCombined += dtLicenceUntil.ToString("ddMMyyyy");

			string strMiddle = LicenceData.Sha1(strCombined);

			// Premium hashes the first hash string joined with itself again, so both types give
			// unrelated keys from the same inputs.
			if(eLicenceType == LicenceType.Premium)
				return MakeKey(LicenceData.Sha1(strMiddle + strMiddle));
			else
				return MakeKey(strMiddle);
		}

		#endregion

		#region Eigenschaften

		public bool IsLicenced
		{
			get
			{
				if(this.LicenceName == null)
					return false;

				// IsPremium runs first with its own checks, so a premium licence never reaches the
				// registered comparison below.
				if(this.IsPremium)
					return true;

				if(this.LicencedUntil != DateTime.MinValue && this.LicencedUntil < DateTime.Now)
					return false;

				return this.LicenceNumber == this.GetResponseKey(this.LicenceName, LicenceType.Registered, this.AllowedProfiles, this.LicencedUntil);
			}
		}

		public bool IsPremium
		{
			get
			{
				// A valid activation pair makes the licence premium regardless of name, expiry or
				// response key.
				if(ProductActivation.IsActivated(this.LicenceNumber, this.ActivationKey, "Backixx"))
					return true;

				if(this.LicenceName == null)
					return false;

				if(this.LicencedUntil != DateTime.MinValue && this.LicencedUntil < DateTime.Now)
					return false;

				return this.LicenceNumber == this.GetResponseKey(this.LicenceName, LicenceType.Premium, this.AllowedProfiles, this.LicencedUntil);
			}
		}

		#endregion

		#region Allgemeine Methoden

		public static string Sha1(string strData)
		{
			if(strData == null)
				return null;
			
			// The digest is 20 bytes, so the hex string has 40 characters.
			SHA1 sha1hash = new SHA1CryptoServiceProvider();
			UTF8Encoding enc = new UTF8Encoding();
			byte[] baData = enc.GetBytes(strData);
			byte[] baHashResult;

			baHashResult = sha1hash.ComputeHash(baData);

			return LicenceData.ToHexString(baHashResult);
		}

		private string MakeKey(string strString)
		{
			if(strString.Length < 20)
				return "";
			
			// Only the first 20 characters are used, as characters 0-4, 5-9, 10-14 and 15-19
			// joined by dashes.
			return String.Format("{0}-{1}-{2}-{3}", strString.Substring(0, 5), strString.Substring(5, 5), strString.Substring(10, 5), strString.Substring(15, 5));
		}

		public static string ToHexString(byte[] bytes)
		{
			char[] chars = new char[bytes.Length * 2];
			for (int i = 0; i < bytes.Length; ++i) 
			{
				int b = bytes[i];
				// The high four bits pick the first character and the low four bits the second, so
				// each byte becomes two characters.
				chars[i * 2] = hexDigits[b >> 4];
				chars[(i * 2 + 1)] = hexDigits[b & 0xF];
			}
			return new string(chars);
		}
		#endregion
	}
}
