/*
 * Maps a tree of profile folders and profiles onto nested directories under the program's archive
 * directory, and keeps the tree and the disk in step. Each directory name is a URL-encoded folder
 * or profile name, found by walking ParentFolder links up to the root. Each restore point is a
 * subdirectory of its profile's directory holding a restorepoint.xml file. Delete, move and copy
 * change the in-memory Folders and Profiles lists and, where needed, the directories, so paths
 * must be computed while the ParentFolder links still match where the data sits on disk. Profiles
 * and folders can also be exported to a file in the user's application data folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace FennoLix.WebsiteBackupTool.Actions
{
    public class ProfileHandler
    {
        /// <summary>
        /// Supplies the root archive directory and the export routines; it is set once by the
        /// constructor.
        /// </summary>
        private ProgramData _ProgramData;

        public ProfileHandler(ProgramData oData)
        {
            _ProgramData = oData;
        }

        public void DeleteRestorePoint(Profile oProfile, RestorePoint oRestorePoint)
        {
            string strPath = GetArchiveDirectoryOfRestorePoint(oProfile, oRestorePoint);
            // A restore point that was never written to disk has nothing to delete.
            if (!Directory.Exists(strPath))
                return;

            // The delete is recursive, so restorepoint.xml and anything else kept for this restore
            // point go with the directory.
            Directory.Delete(strPath, true);
        }

        public void StoreRestorePoint(Profile oProfile, RestorePoint oRestorePoint)
        {
            string strPath = GetArchiveDirectoryOfRestorePoint(oProfile, oRestorePoint);
            // This file name must match the one GetRestorePoints reads back.
            strPath = Path.Combine(strPath, "restorepoint.xml");
            oRestorePoint.StoreIntoXmlFile(strPath);
        }

        public void DeleteProfile(Profile oProfile)
        {
            // Ggf vorhandene RestorePoints löschen
            RestorePoint[] oRestorePoints = GetRestorePoints(oProfile);
            // GetRestorePoints lists subdirectories only if the profile directory exists, so a
            // profile without backups skips this loop.
            foreach (RestorePoint oRestorePoint in oRestorePoints)
                DeleteRestorePoint(oProfile, oRestorePoint);

            // Profildaten löschen
            {
                string strPath = GetArchiveDirectoryOfProfile(oProfile);
                if (Directory.Exists(strPath))
                {
                    // Recursive, so anything left in the profile directory after its restore
                    // points is removed too.
                    Directory.Delete(strPath, true);
                }
                // A profile without a parent is only removed on disk; otherwise it also leaves its
                // parent's Profiles list.
                if (oProfile.ParentFolder != null)
                {
                    oProfile.ParentFolder.Profiles.Remove(oProfile);

                }
            }
        }

        /// <summary>
        /// Deletes the specified Profile Folder and all Profiles in this folder including all RestorePoints.
        /// </summary>
        /// <param name="oFolder"></param>
        public void DeleteProfileFolder(ProfileFolder oFolder)
        {
            // Delete Subfolders
            while (oFolder.Folders.Count > 0)
                DeleteProfileFolder(oFolder.Folders[0]);

            // Delete Profiles
            while (oFolder.Profiles.Count > 0)
                DeleteProfile(oFolder.Profiles[0]);

            // Delete ProfileFolder
            string strPath = GetArchiveDirectoryOfProfileFolder(oFolder);
            // By now the subfolder and profile directories are gone, so this removes the folder's
            // own directory.
            if (Directory.Exists(strPath))
            {
                Directory.Delete(strPath, true);
            }
            // The while loops above end only because each recursive call removes its child from
            // this folder's lists, here or in DeleteProfile, which needs each child's ParentFolder
            // to be this folder.
            if (oFolder.ParentFolder != null)
            {
                oFolder.ParentFolder.Folders.Remove(oFolder);

            }
         }

        /// <summary>
        /// Treats every subdirectory of the profile's archive directory as one restore point named
        /// after it, in the order Directory.GetDirectories returns them.
        /// </summary>
        public RestorePoint[] GetRestorePoints(Profile oProfile)
        {
            // Alte sichten einlesen
            string strDirectory = GetArchiveDirectoryOfProfile(oProfile);
            // A profile that was never backed up has no directory yet and yields an empty array
            // instead of an exception.
            if (!Directory.Exists(strDirectory))
                return new RestorePoint[] { };
            
            string[] astrDirectories = Directory.GetDirectories(strDirectory);

            List<RestorePoint> oRestorePoints = new List<RestorePoint>();
            foreach (string strSubDirectory in astrDirectories)
            {
                string strRestorePointDirectory = Path.GetFileName(strSubDirectory);
                RestorePoint oRestorePoint = new RestorePoint(strRestorePointDirectory);
                oRestorePoint.LoadFromXmlFile(Path.Combine(strSubDirectory, "restorepoint.xml"));

                oRestorePoints.Add(oRestorePoint);
            }

            return oRestorePoints.ToArray();
        }

        /// <summary>
        /// Builds the path from the profile name outward: for profile "Site 1" in folder "Web"
        /// under root "All", the loop gives All\Web\Site+1, which is then placed under
        /// ArchiveDirectory.
        /// </summary>
        public string GetArchiveDirectoryOfProfile(Profile oProfile)
        {
            string strReturn = oProfile.Name;
            strReturn = CleanDirectory(strReturn);

            ProfileFolder oParentFolder = oProfile.ParentFolder;
            while (oParentFolder != null)
            {
                strReturn = Path.Combine(CleanDirectory(oParentFolder.Name), strReturn);
                oParentFolder = oParentFolder.ParentFolder;
            }

            strReturn = Path.Combine(_ProgramData.ArchiveDirectory, strReturn);
            return strReturn;
        }

        /// <summary>
        /// Same walk as for a profile but starting at the folder itself, so folder "Web" under root
        /// "All" maps to ArchiveDirectory\All\Web and the root's own name is the first segment.
        /// </summary>
        public string GetArchiveDirectoryOfProfileFolder(ProfileFolder oFolder)
        {
            string strReturn = String.Empty;

            ProfileFolder oParentFolder = oFolder;
            while (oParentFolder != null)
            {
                strReturn = Path.Combine(CleanDirectory(oParentFolder.Name), strReturn);
                oParentFolder = oParentFolder.ParentFolder;
            }

            strReturn = Path.Combine(_ProgramData.ArchiveDirectory, strReturn);
            return strReturn;
        }

        public string GetArchiveDirectoryOfRestorePoint(Profile oProfile, RestorePoint oRestorePoint)
        {
            string strProfileDirectory = GetArchiveDirectoryOfProfile(oProfile);
            // Restore points live one level below the profile directory.
            return Path.Combine(strProfileDirectory, oRestorePoint.Directory);
        }

        public void MoveProfileFolder(ProfileFolder oFolder, ProfileFolder oTargetFolder)
        {
            // A root folder has no parent list to leave and is not moved.
            if (oFolder.ParentFolder == null)
                return;

            // Move; the archive directory on disk goes along with the folder.
            string strOldDirectory = GetArchiveDirectoryOfProfileFolder(oFolder);
            // The old path is taken before relinking because paths are derived from ParentFolder
            // links and could not be recomputed afterwards.
            oFolder.ParentFolder.Folders.Remove(oFolder);
            oTargetFolder.Folders.Add(oFolder);

            oFolder.ParentFolder = oTargetFolder;
            // If there is no old directory, or the new one is already taken, only the tree changes
            // and any restore points stay under the old path.
            MoveArchiveDirectory(strOldDirectory, GetArchiveDirectoryOfProfileFolder(oFolder));
        }

        internal void MoveProfile(Profile oProfile, ProfileFolder oFolder)
        {
            // Same order as MoveProfileFolder: take the old path, relink the list and
            // ParentFolder, then move the directory to the path the new links give.
            string strOldDirectory = GetArchiveDirectoryOfProfile(oProfile);
            oProfile.ParentFolder.Profiles.Remove(oProfile);
            oFolder.Profiles.Add(oProfile);
            oProfile.ParentFolder = oFolder;
            MoveArchiveDirectory(strOldDirectory, GetArchiveDirectoryOfProfile(oProfile));
        }

        /// <summary>
        /// Moves the restore points of a moved profile or folder to its new archive directory,
        /// unless the new one is taken already.
        /// </summary>
        private static void MoveArchiveDirectory(string strOldDirectory, string strNewDirectory)
        {
            if (!Directory.Exists(strOldDirectory) || Directory.Exists(strNewDirectory))
                return;

            // Directory.Move does not create missing parents, and the target folder may have no
            // directory yet if it holds no backups.
            Directory.CreateDirectory(Path.GetDirectoryName(strNewDirectory));
            Directory.Move(strOldDirectory, strNewDirectory);
        }

        public void CopyProfileFolder(ProfileFolder oFolder, ProfileFolder oTargetFolder)
        {
            // Copy
            ProfileFolder oNewFolder = oFolder.Clone();
            // Only the in-memory tree gets the clone; this method copies nothing on disk.
            oTargetFolder.Folders.Add(oNewFolder);
            oNewFolder.ParentFolder = oTargetFolder;
        }

        internal void CopyProfile(Profile oProfile, ProfileFolder oFolder)
        {
            Profile oNewProfile = oProfile.Clone();
            // As with folders, the copy is added to the target list and then given the target as
            // ParentFolder; no restore point directories are copied here.
            oFolder.Profiles.Add(oNewProfile);
            oNewProfile.ParentFolder = oFolder;
        }

        /// <summary>
        /// URL encoding turns characters such as '/', ':' and spaces into percent or plus forms, so
        /// any name becomes one path segment; UncleanDirectory reverses it. It leaves '*', which no
        /// path may hold, and a name of dots alone, which would stand for the folder itself or its
        /// parent, so these are encoded too.
        /// </summary>
        public static string CleanDirectory(string strDirectory)
        {
            string strReturn = System.Web.HttpUtility.UrlEncode(strDirectory).Replace("*", "%2a");
            // Example: ".." stays ".." after URL encoding, trims to nothing and becomes "%2e%2e",
            // while "a.b" keeps its dot.
            if (strReturn.Trim('.').Length == 0)
                strReturn = strReturn.Replace(".", "%2e");
            return strReturn;
        }

        public static string UncleanDirectory(string strDirectory)
        {
            // Turns '+' back into a space and percent escapes such as %2a and %2e back into their
            // characters, so cleaned names round-trip.
            return System.Web.HttpUtility.UrlDecode(strDirectory);
        }

        public string StoreInTemporaryFile(Profile oProfile)
        {
            string strPath = GetTemporaryFilename(oProfile.Name);
            // FileMode.Create truncates an existing file, so two exports of the same name reuse
            // one file; FileShare.None keeps others from opening it meanwhile.
            using (Stream oStream = new FileStream(strPath, 
                FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (StreamWriter oStreamWriter = new StreamWriter(oStream))
                {
                    // Disposing the writer at the end of the block flushes the export before the
                    // path is returned.
                    _ProgramData.ExportProfile(oProfile, oStreamWriter);
                }
            }

            return strPath;
        }

        public string StoreInTemporaryFile(ProfileFolder oProfileFolder)
        {
            string strPath = GetTemporaryFilename(oProfileFolder.Name);
            using (Stream oStream = new FileStream(strPath,
                FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // Encoding.UTF8 writes a byte order mark; the profile export above uses the
                // StreamWriter default, which writes none.
                using (StreamWriter oStreamWriter = new StreamWriter(oStream, Encoding.UTF8))
                {
                    _ProgramData.ExportProfileFolder(oProfileFolder, oStreamWriter);
                }
            }

            return strPath;
        }

        private string GetTemporaryFilename(string strName)
        {
            // Files go to a fixed subfolder of the roaming application data folder, created on
            // first use; the name is cleaned as for archive directories so any profile name forms
            // a valid file name.
            string strDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            strDirectory = Path.Combine(strDirectory, "mobile & more");


            strDirectory = Path.Combine(strDirectory, "LicenceCreator");
            if (!Directory.Exists(strDirectory))
                Directory.CreateDirectory(strDirectory);

            strDirectory = Path.Combine(strDirectory,CleanDirectory(strName) + ".ixx");

            return strDirectory;
        }
    }
}
