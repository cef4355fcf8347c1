/*
 * Holds one node of a tree of profiles and nested folders, and saves it to or loads it from XML.
 * StoreIntoXmlNode writes the name and description attributes, then a "folders" element and a
 * "profiles" element, recursing through child folders. LoadFromXmlNode reads them back, appending
 * to the existing lists and setting ParentFolder on each new child. ProfileCount totals the
 * profiles in the whole subtree. AddFolder, AddProfile and Clone keep children sorted by Name,
 * while loading keeps document order.
 */
namespace FennoLix.WebsiteBackupTool
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public class ProfileFolder : IHasName, IComparable<ProfileFolder>, ICloneable
    {
        private string _Name;
        private string _Description;
        private List<ProfileFolder> _Folders;
        private List<Profile> _Profiles;
        /// <summary>
        /// Set on children by LoadFromXmlNode and Clone; AddFolder and AddProfile leave it as it
        /// is. Null for a node nobody has attached.
        /// </summary>
        private ProfileFolder _ParentFolder;
        private bool _IsExpanded;

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }
        public List<ProfileFolder> Folders
        {
            get
            {
                return _Folders;
            }
            set
            {
                _Folders = value;
            }
        }
        public List<Profile> Profiles
        {
            get
            {
                return _Profiles;
            }
            set
            {
                _Profiles = value;
            }
        }
        public ProfileFolder ParentFolder
        {
            get
            {
                return _ParentFolder;
            }
            set
            {
                _ParentFolder = value;
            }
        }
        public bool IsExpanded
        {
            get
            {
                return _IsExpanded;
            }
            set
            {
                _IsExpanded = value;
            }
        }

        /// <summary>
        /// The lists start empty so that iteration and Add work without null checks; ParentFolder
        /// stays null.
        /// </summary>
        public ProfileFolder()
        {
            _Folders = new List<ProfileFolder>();
            _Profiles = new List<Profile>();
        }

        #region Xml

        /// <summary>
        /// The node must already belong to a document, because attributes and elements are created
        /// through its OwnerDocument.
        /// </summary>
        public void StoreIntoXmlNode(XmlNode xmlNode)
        {
            XmlDocument doc = xmlNode.OwnerDocument;
            XmlAttribute xmlName = doc.CreateAttribute("name");
            xmlName.InnerText = this.Name;
            xmlNode.Attributes.Append(xmlName);

            XmlAttribute xmlDescription = doc.CreateAttribute("description");
            xmlDescription.InnerText = this.Description;
            xmlNode.Attributes.Append(xmlDescription);

            //Save folders
            XmlNode xmlFolders = doc.CreateElement("folders");
            foreach (ProfileFolder folder in this.Folders)
            {
                XmlNode xmlFolder = doc.CreateElement("folder");
                folder.StoreIntoXmlNode(xmlFolder);
                xmlFolders.AppendChild(xmlFolder);
            }
            xmlNode.AppendChild(xmlFolders);

            //Save profiles
            {
                XmlNode xmlProfiles = doc.CreateElement("profiles");
                foreach (Profile profile in this.Profiles)
                {
                    XmlNode xmlProfile = doc.CreateElement("profile");
                    profile.StoreIntoXmlNode(xmlProfile);
                    xmlProfiles.AppendChild(xmlProfile);
                }
                xmlNode.AppendChild(xmlProfiles);
            }
        }

        public void LoadFromXmlNode(XmlNode xmlNode)
        {
            // The name attribute is required, since a missing one makes the indexer return null
            // and the dereference throw. A missing description leaves the current value unchanged.
            this.Name = xmlNode.Attributes["name"].InnerText;

            if (xmlNode.Attributes["description"] != null)
                this.Description = xmlNode.Attributes["description"].InnerText;

            //Load profiles
            XmlNode xmlProfiles = xmlNode.SelectSingleNode("profiles");
            
            // Only "profile" elements are taken; comments, whitespace or other elements are
            // skipped. Profiles are read before folders, unlike the write order, which is harmless
            // because SelectSingleNode finds each element by name.
            foreach (XmlNode node in xmlProfiles.ChildNodes)
            {
                if (node.Name != "profile")
                    continue;

                Profile profile = new Profile();
                profile.ParentFolder = this;
                profile.LoadFromXmlNode(node);
                // Appended without sorting, so document order is kept. Loading into a non-empty
                // folder adds to what is already there.
                this.Profiles.Add(profile);
            }

            //Load folders
            {
                XmlNode xmlFolders = xmlNode.SelectSingleNode("folders");
                
                foreach (XmlNode node in xmlFolders.ChildNodes)
                {
                    if (node.Name != "folder")
                        continue;

                    ProfileFolder subFolder = new ProfileFolder();
                    subFolder.ParentFolder = this;
                    subFolder.LoadFromXmlNode(node);
                    this.Folders.Add(subFolder);
                }
            }
        }

        #endregion

        /// <summary>
        /// Recursive over the subtree. A folder with 2 profiles and one subfolder holding 3 returns
        /// 5.
        /// </summary>
        public int ProfileCount
        {
            get
            {
                int count = 0;
                foreach (ProfileFolder folder in _Folders)
                    count += folder.ProfileCount;
                
                count += _Profiles.Count;
                return count;
            }
        }

        /// <summary>
        /// Sorts only this level; subfolders keep their own order.
        /// </summary>
        public void Sort()
        {
            _Folders.Sort();
            _Profiles.Sort();
        }

        #region AddRemove

        /// <summary>
        /// Re-sorts the whole list after every add. The added folder's ParentFolder is not changed.
        /// </summary>
        public void AddFolder(ProfileFolder oFolder)
        {
            _Folders.Add(oFolder);
            _Folders.Sort();
        }

        public void AddProfile(Profile oProfile)
        {
            _Profiles.Add(oProfile);
            _Profiles.Sort();
        }

        #endregion

        /// <summary>
        /// Culture-sensitive string comparison of names; equal names compare as 0 and are allowed.
        /// A null Name on this object throws.
        /// </summary>
        public int CompareTo(ProfileFolder other)
        {
            return this.Name.CompareTo(other.Name);
        }

        /// <summary>
        /// Deep copy: fresh lists filled with recursively cloned children, each re-parented to the
        /// copy. The copy's own ParentFolder stays null and IsExpanded false, and the final Sort
        /// orders its children by name.
        /// </summary>
        public ProfileFolder Clone()
        {
            //Instantiate new object
            ProfileFolder newObject = new ProfileFolder();

            //Clone primitives
            newObject.Name = this.Name;
            newObject.Description = this.Description;

            //Clone child folders
            foreach (ProfileFolder folder in this.Folders)
            {
                //Clone/Copy the desired object
                ProfileFolder cFolder = folder.Clone();

                //Modify object
                cFolder.ParentFolder = newObject;

                //Attach to new variable
                newObject.Folders.Add(cFolder);
            }

            //Clone child profiles
            foreach (Profile profile in this.Profiles)
            {
                //Clone/Copy the desired object
                Profile cProfile = profile.Clone();

                //Modify object
                cProfile.ParentFolder = newObject;

                //Attach to new variable
                newObject.Profiles.Add(cProfile);
            }

            //Sort variables
            newObject.Sort();

            //Return new object
            return newObject;
        }

        /// <summary>
        /// Explicit ICloneable implementation that returns the typed deep copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
