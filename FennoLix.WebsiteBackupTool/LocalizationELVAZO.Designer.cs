namespace FennoLix.WebsiteBackupTool {
    /// <summary>
    /// Generated from the matching .resx file. Regenerating replaces this whole file, so change or
    /// add texts in the .resx rather than here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class LocalizationELVAZO {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The constructor is never called because every member is static. The attribute keeps code
        /// analysis from reporting it as uncalled.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizationELVAZO() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation without a lock. Two threads can each build a manager and the last
                // write wins. Both instances read the same embedded resources, so either is
                // usable.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the namespace plus the .resx file name as embedded
                    // in this assembly. If the two differ, lookups throw
                    // MissingManifestResourceException when no neutral resources are found.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FennoLix.WebsiteBackupTool.LocalizationELVAZO", typeof(LocalizationELVAZO).Assembly);
                    // The field is assigned only after construction has finished, so a reader that
                    // sees a non-null value always gets a complete manager.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Null, the initial value, makes every lookup use the calling thread's
                // CurrentUICulture. A non-null value applies to all threads in the process.
                return resourceCulture;
            }
            set {
                // This setting is static and shared by every property in this class. Setting it
                // from one form changes the language that all later lookups return.
                resourceCulture = value;
            }
        }
        
        internal static string Backup_BackupDone {
            get {
                // Looks up the key in the chosen culture and falls back to parent cultures and
                // then the neutral resources. Returns null if the key is missing everywhere, so a
                // key that differs from the .resx name yields null rather than an error.
                return ResourceManager.GetString("Backup_BackupDone", resourceCulture);
            }
        }
        
        internal static string Backup_BackupDoneInformation {
            get {
                return ResourceManager.GetString("Backup_BackupDoneInformation", resourceCulture);
            }
        }
        
        internal static string Backup_BackupDoneInformation_Title {
            get {
                return ResourceManager.GetString("Backup_BackupDoneInformation_Title", resourceCulture);
            }
        }
        
        internal static string Backup_ConfixxLoginWrong {
            get {
                return ResourceManager.GetString("Backup_ConfixxLoginWrong", resourceCulture);
            }
        }
        
        internal static string Backup_HosteuropeLoginWrong {
            get {
                return ResourceManager.GetString("Backup_HosteuropeLoginWrong", resourceCulture);
            }
        }
        
        internal static string Backup_LoginFailed {
            get {
                return ResourceManager.GetString("Backup_LoginFailed", resourceCulture);
            }
        }
        
        internal static string Backup_LoginFailedTitle {
            get {
                return ResourceManager.GetString("Backup_LoginFailedTitle", resourceCulture);
            }
        }
        
        internal static string Backup_NoInvalidConfixxVersion {
            get {
                return ResourceManager.GetString("Backup_NoInvalidConfixxVersion", resourceCulture);
            }
        }
        
        internal static string Backup_UnknownProfileType {
            get {
                return ResourceManager.GetString("Backup_UnknownProfileType", resourceCulture);
            }
        }
        
        internal static string BackupForm_Cancel {
            get {
                return ResourceManager.GetString("BackupForm_Cancel", resourceCulture);
            }
        }
        
        internal static string BackupForm_Completed {
            get {
                return ResourceManager.GetString("BackupForm_Completed", resourceCulture);
            }
        }
        
        internal static string BackupForm_DownloadProgress {
            get {
                return ResourceManager.GetString("BackupForm_DownloadProgress", resourceCulture);
            }
        }
        
        internal static string BackupForm_ErrorBackupStateNotAvailable {
            get {
                return ResourceManager.GetString("BackupForm_ErrorBackupStateNotAvailable", resourceCulture);
            }
        }
        
        internal static string BackupForm_ErrorOccured {
            get {
                return ResourceManager.GetString("BackupForm_ErrorOccured", resourceCulture);
            }
        }
        
        internal static string BackupForm_ErrorOccuredTitle {
            get {
                return ResourceManager.GetString("BackupForm_ErrorOccuredTitle", resourceCulture);
            }
        }
        
        internal static string BackupForm_Failed {
            get {
                return ResourceManager.GetString("BackupForm_Failed", resourceCulture);
            }
        }
        
        internal static string BackupForm_Headline {
            get {
                return ResourceManager.GetString("BackupForm_Headline", resourceCulture);
            }
        }
        
        internal static string BackupForm_NoArchiveDirectory {
            get {
                return ResourceManager.GetString("BackupForm_NoArchiveDirectory", resourceCulture);
            }
        }
        
        internal static string BackupForm_NoArchiveDirectoryTitle {
            get {
                return ResourceManager.GetString("BackupForm_NoArchiveDirectoryTitle", resourceCulture);
            }
        }
        
        internal static string BackupForm_NoBackupAvailable {
            get {
                return ResourceManager.GetString("BackupForm_NoBackupAvailable", resourceCulture);
            }
        }
        
        internal static string BackupForm_Running {
            get {
                return ResourceManager.GetString("BackupForm_Running", resourceCulture);
            }
        }
        
        internal static string BackupForm_Started {
            get {
                return ResourceManager.GetString("BackupForm_Started", resourceCulture);
            }
        }
        
        internal static string BackupForm_StepBackup {
            get {
                return ResourceManager.GetString("BackupForm_StepBackup", resourceCulture);
            }
        }
        
        internal static string BackupForm_StepDownload {
            get {
                return ResourceManager.GetString("BackupForm_StepDownload", resourceCulture);
            }
        }
        
        internal static string BackupForm_StepLogin {
            get {
                return ResourceManager.GetString("BackupForm_StepLogin", resourceCulture);
            }
        }
        
        internal static string BackupForm_StepWait {
            get {
                return ResourceManager.GetString("BackupForm_StepWait", resourceCulture);
            }
        }
        
        internal static string BackupForm_Title {
            get {
                return ResourceManager.GetString("BackupForm_Title", resourceCulture);
            }
        }
        
        internal static string BackupForm_WaitTitle {
            get {
                return ResourceManager.GetString("BackupForm_WaitTitle", resourceCulture);
            }
        }
        
        internal static string BackupForm_WaitUntilBackupCompleted {
            get {
                return ResourceManager.GetString("BackupForm_WaitUntilBackupCompleted", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap copy {
            get {
                // GetObject returns null if the key is missing. The cast then passes the null
                // through, but it throws InvalidCastException if the stored resource is not a
                // Bitmap.
                object obj = ResourceManager.GetObject("copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DefaultEMailForm_Content {
            get {
                return ResourceManager.GetString("DefaultEMailForm_Content", resourceCulture);
            }
        }
        
        internal static string DefaultEMailForm_FormTitle {
            get {
                return ResourceManager.GetString("DefaultEMailForm_FormTitle", resourceCulture);
            }
        }
        
        internal static string DefaultEMailForm_GroupMailData {
            get {
                return ResourceManager.GetString("DefaultEMailForm_GroupMailData", resourceCulture);
            }
        }
        
        internal static string DefaultEMailForm_Recipient {
            get {
                return ResourceManager.GetString("DefaultEMailForm_Recipient", resourceCulture);
            }
        }
        
        internal static string DefaultEMailForm_Send {
            get {
                return ResourceManager.GetString("DefaultEMailForm_Send", resourceCulture);
            }
        }
        
        internal static string DefaultEMailForm_Subject {
            get {
                return ResourceManager.GetString("DefaultEMailForm_Subject", resourceCulture);
            }
        }
        
        internal static string DefaultEMailHandler_Info {
            get {
                return ResourceManager.GetString("DefaultEMailHandler_Info", resourceCulture);
            }
        }
        
        internal static string DefaultEMailHandler_InfoTitle {
            get {
                return ResourceManager.GetString("DefaultEMailHandler_InfoTitle", resourceCulture);
            }
        }
        
        internal static string DetermineVersion_ProblemsKnown {
            get {
                return ResourceManager.GetString("DetermineVersion_ProblemsKnown", resourceCulture);
            }
        }
        
        internal static string DetermineVersion_Supported {
            get {
                return ResourceManager.GetString("DetermineVersion_Supported", resourceCulture);
            }
        }
        
        internal static string DetermineVersion_Text {
            get {
                return ResourceManager.GetString("DetermineVersion_Text", resourceCulture);
            }
        }
        
        internal static string DetermineVersion_Unsupported {
            get {
                return ResourceManager.GetString("DetermineVersion_Unsupported", resourceCulture);
            }
        }
        
        internal static string DetermineVersionException_NoLine {
            get {
                return ResourceManager.GetString("DetermineVersionException_NoLine", resourceCulture);
            }
        }
        
        internal static string EMailHandler_DefaultContent {
            get {
                return ResourceManager.GetString("EMailHandler_DefaultContent", resourceCulture);
            }
        }
        
        internal static string EMailHandler_DefaultSubject {
            get {
                return ResourceManager.GetString("EMailHandler_DefaultSubject", resourceCulture);
            }
        }
        
        internal static string EMailHandler_Error {
            get {
                return ResourceManager.GetString("EMailHandler_Error", resourceCulture);
            }
        }
        
        internal static string EMailHandler_ErrorTitle {
            get {
                return ResourceManager.GetString("EMailHandler_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string EMailHandler_InvalidMailAddress {
            get {
                return ResourceManager.GetString("EMailHandler_InvalidMailAddress", resourceCulture);
            }
        }
        
        internal static string EMailHandler_InvalidMailAddressTitle {
            get {
                return ResourceManager.GetString("EMailHandler_InvalidMailAddressTitle", resourceCulture);
            }
        }
        
        internal static string EMailHandler_Success {
            get {
                return ResourceManager.GetString("EMailHandler_Success", resourceCulture);
            }
        }
        
        internal static string EMailHandler_SuccessTitle {
            get {
                return ResourceManager.GetString("EMailHandler_SuccessTitle", resourceCulture);
            }
        }
        
        internal static string FolderBackupForm_Cancel {
            get {
                return ResourceManager.GetString("FolderBackupForm_Cancel", resourceCulture);
            }
        }
        
        internal static string FolderBackupForm_Profiles {
            get {
                return ResourceManager.GetString("FolderBackupForm_Profiles", resourceCulture);
            }
        }
        
        internal static string FolderBackupForm_Progress {
            get {
                return ResourceManager.GetString("FolderBackupForm_Progress", resourceCulture);
            }
        }
        
        internal static string FolderBackupForm_Title {
            get {
                return ResourceManager.GetString("FolderBackupForm_Title", resourceCulture);
            }
        }
        
        internal static string Hosteurope_UnknownForm {
            get {
                return ResourceManager.GetString("Hosteurope_UnknownForm", resourceCulture);
            }
        }
        
        internal static string Language_German {
            get {
                return ResourceManager.GetString("Language_German", resourceCulture);
            }
        }

        /// <summary>
        /// This key must also exist in the .resx. Otherwise GetString returns null, because the
        /// accessors are built from that file when it is regenerated.
        /// </summary>
        internal static string Language_Spain
        {
            get
            {
                return ResourceManager.GetString("Language_Spain", resourceCulture);
            }
        }

        internal static string LicenceData_ActivationLicenceName {
            get {
                return ResourceManager.GetString("LicenceData_ActivationLicenceName", resourceCulture);
            }
        }
        
        internal static string MailIsSendingForm_FormTitle {
            get {
                return ResourceManager.GetString("MailIsSendingForm_FormTitle", resourceCulture);
            }
        }
        
        internal static string MailIsSendingForm_MessageIsSent {
            get {
                return ResourceManager.GetString("MailIsSendingForm_MessageIsSent", resourceCulture);
            }
        }
        
        internal static string MainForm_TooMuchProfiles {
            get {
                return ResourceManager.GetString("MainForm_TooMuchProfiles", resourceCulture);
            }
        }
        
        internal static string MainForm_TooMuchProfilesAllowedText1 {
            get {
                return ResourceManager.GetString("MainForm_TooMuchProfilesAllowedText1", resourceCulture);
            }
        }
        
        internal static string MainForm_TooMuchProfilesAllowedTextMany {
            get {
                return ResourceManager.GetString("MainForm_TooMuchProfilesAllowedTextMany", resourceCulture);
            }
        }
        
        internal static string MainForm_TooMuchProfilesTitle {
            get {
                return ResourceManager.GetString("MainForm_TooMuchProfilesTitle", resourceCulture);
            }
        }
        
        internal static string MicrosoftHtml_Cancel {
            get {
                return ResourceManager.GetString("MicrosoftHtml_Cancel", resourceCulture);
            }
        }
        
        internal static string MicrosoftHtml_Description {
            get {
                return ResourceManager.GetString("MicrosoftHtml_Description", resourceCulture);
            }
        }
        
        internal static string MicrosoftHtml_Download {
            get {
                return ResourceManager.GetString("MicrosoftHtml_Download", resourceCulture);
            }
        }
        
        internal static string MicrosoftHtml_Downloaded {
            get {
                return ResourceManager.GetString("MicrosoftHtml_Downloaded", resourceCulture);
            }
        }
        
        internal static string MicrosoftHtml_Error {
            get {
                return ResourceManager.GetString("MicrosoftHtml_Error", resourceCulture);
            }
        }
        
        internal static string MicrosoftHtml_ErrorTitle {
            get {
                return ResourceManager.GetString("MicrosoftHtml_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string MicrosoftHtml_Information {
            get {
                return ResourceManager.GetString("MicrosoftHtml_Information", resourceCulture);
            }
        }
        
        internal static string MicrosoftHtml_Progress {
            get {
                return ResourceManager.GetString("MicrosoftHtml_Progress", resourceCulture);
            }
        }
        
        internal static string MicrosoftHtml_StartDownload {
            get {
                return ResourceManager.GetString("MicrosoftHtml_StartDownload", resourceCulture);
            }
        }
        
        internal static string MicrosoftHtml_Title {
            get {
                return ResourceManager.GetString("MicrosoftHtml_Title", resourceCulture);
            }
        }
        
        internal static string PasswordInputForm_Cancel {
            get {
                return ResourceManager.GetString("PasswordInputForm_Cancel", resourceCulture);
            }
        }
        
        internal static string PasswordInputForm_Description {
            get {
                return ResourceManager.GetString("PasswordInputForm_Description", resourceCulture);
            }
        }
        
        internal static string PasswordInputForm_FormTitle {
            get {
                return ResourceManager.GetString("PasswordInputForm_FormTitle", resourceCulture);
            }
        }
        
        internal static string PasswordInputForm_OK {
            get {
                return ResourceManager.GetString("PasswordInputForm_OK", resourceCulture);
            }
        }
        
        internal static string PasswordInputForm_Title {
            get {
                return ResourceManager.GetString("PasswordInputForm_Title", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap paste {
            get {
                // Same rule as copy: null when the key is missing, InvalidCastException when the
                // resource is not a Bitmap.
                object obj = ResourceManager.GetObject("paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ProfileFolder_DefaultName {
            get {
                return ResourceManager.GetString("ProfileFolder_DefaultName", resourceCulture);
            }
        }
        
        internal static string ProfileFolder_NewFolder {
            get {
                return ResourceManager.GetString("ProfileFolder_NewFolder", resourceCulture);
            }
        }
        
        internal static string ProfileFolder_NewProfile {
            get {
                return ResourceManager.GetString("ProfileFolder_NewProfile", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_BackupComplete {
            get {
                return ResourceManager.GetString("ProfileFolderView_BackupComplete", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_Close {
            get {
                return ResourceManager.GetString("ProfileFolderView_Close", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_ColumnError {
            get {
                return ResourceManager.GetString("ProfileFolderView_ColumnError", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_ColumnProfile {
            get {
                return ResourceManager.GetString("ProfileFolderView_ColumnProfile", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_Description {
            get {
                return ResourceManager.GetString("ProfileFolderView_Description", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_Error {
            get {
                return ResourceManager.GetString("ProfileFolderView_Error", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_EverythingCompleted {
            get {
                return ResourceManager.GetString("ProfileFolderView_EverythingCompleted", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_EverythingCompletedTitle {
            get {
                return ResourceManager.GetString("ProfileFolderView_EverythingCompletedTitle", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_FolderBackupDescription {
            get {
                return ResourceManager.GetString("ProfileFolderView_FolderBackupDescription", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_Headline {
            get {
                return ResourceManager.GetString("ProfileFolderView_Headline", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_Name {
            get {
                return ResourceManager.GetString("ProfileFolderView_Name", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_NotRegistered {
            get {
                return ResourceManager.GetString("ProfileFolderView_NotRegistered", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_RightclickInformation {
            get {
                return ResourceManager.GetString("ProfileFolderView_RightclickInformation", resourceCulture);
            }
        }
        
        internal static string ProfileFolderView_TabCommon {
            get {
                return ResourceManager.GetString("ProfileFolderView_TabCommon", resourceCulture);
            }
        }
        
        internal static string ProfileTree_ConfirmationTitle {
            get {
                return ResourceManager.GetString("ProfileTree_ConfirmationTitle", resourceCulture);
            }
        }
        
        internal static string ProfileTree_ConfirmProfileDelete {
            get {
                return ResourceManager.GetString("ProfileTree_ConfirmProfileDelete", resourceCulture);
            }
        }
        
        internal static string ProfileTree_ConfirmProfileFolderDelete {
            get {
                return ResourceManager.GetString("ProfileTree_ConfirmProfileFolderDelete", resourceCulture);
            }
        }
        
        internal static string ProfileTree_Copy {
            get {
                return ResourceManager.GetString("ProfileTree_Copy", resourceCulture);
            }
        }
        
        internal static string ProfileTree_Delete {
            get {
                return ResourceManager.GetString("ProfileTree_Delete", resourceCulture);
            }
        }
        
        internal static string ProfileTree_DeletionFailed {
            get {
                return ResourceManager.GetString("ProfileTree_DeletionFailed", resourceCulture);
            }
        }
        
        internal static string ProfileTree_ErrorDragDrop {
            get {
                return ResourceManager.GetString("ProfileTree_ErrorDragDrop", resourceCulture);
            }
        }
        
        internal static string ProfileTree_ErrorDragDropTitle {
            get {
                return ResourceManager.GetString("ProfileTree_ErrorDragDropTitle", resourceCulture);
            }
        }
        
        internal static string ProfileTree_Export {
            get {
                return ResourceManager.GetString("ProfileTree_Export", resourceCulture);
            }
        }
        
        internal static string ProfileTree_FileFilter {
            get {
                return ResourceManager.GetString("ProfileTree_FileFilter", resourceCulture);
            }
        }
        
        internal static string ProfileTree_Import {
            get {
                return ResourceManager.GetString("ProfileTree_Import", resourceCulture);
            }
        }
        
        internal static string ProfileTree_InvalidFileFormat {
            get {
                return ResourceManager.GetString("ProfileTree_InvalidFileFormat", resourceCulture);
            }
        }
        
        internal static string ProfileTree_Move {
            get {
                return ResourceManager.GetString("ProfileTree_Move", resourceCulture);
            }
        }
        
        internal static string ProfileTree_NewFolder {
            get {
                return ResourceManager.GetString("ProfileTree_NewFolder", resourceCulture);
            }
        }
        
        internal static string ProfileTree_NewProfile {
            get {
                return ResourceManager.GetString("ProfileTree_NewProfile", resourceCulture);
            }
        }
        
        internal static string ProfileTree_NoDirectoryAllowed {
            get {
                return ResourceManager.GetString("ProfileTree_NoDirectoryAllowed", resourceCulture);
            }
        }
        
        internal static string ProfileTree_SendPerMail {
            get {
                return ResourceManager.GetString("ProfileTree_SendPerMail", resourceCulture);
            }
        }
        
        internal static string ProfileView_AcceptChanges {
            get {
                return ResourceManager.GetString("ProfileView_AcceptChanges", resourceCulture);
            }
        }
        
        internal static string ProfileView_Backup {
            get {
                return ResourceManager.GetString("ProfileView_Backup", resourceCulture);
            }
        }
        
        internal static string ProfileView_BackupFrom {
            get {
                return ResourceManager.GetString("ProfileView_BackupFrom", resourceCulture);
            }
        }
        
        internal static string ProfileView_BackupType {
            get {
                return ResourceManager.GetString("ProfileView_BackupType", resourceCulture);
            }
        }
        
        internal static string ProfileView_BackupType_Confixx {
            get {
                return ResourceManager.GetString("ProfileView_BackupType_Confixx", resourceCulture);
            }
        }
        
        internal static string ProfileView_BackupType_HostEurope {
            get {
                return ResourceManager.GetString("ProfileView_BackupType_HostEurope", resourceCulture);
            }
        }
        
        internal static string ProfileView_CheckLoginData {
            get {
                return ResourceManager.GetString("ProfileView_CheckLoginData", resourceCulture);
            }
        }
        
        internal static string ProfileView_ColumnCreated {
            get {
                return ResourceManager.GetString("ProfileView_ColumnCreated", resourceCulture);
            }
        }
        
        internal static string ProfileView_ColumnName {
            get {
                return ResourceManager.GetString("ProfileView_ColumnName", resourceCulture);
            }
        }
        
        internal static string ProfileView_ColumnSize {
            get {
                return ResourceManager.GetString("ProfileView_ColumnSize", resourceCulture);
            }
        }
        
        internal static string ProfileView_ConfirmProfileTypeChange {
            get {
                return ResourceManager.GetString("ProfileView_ConfirmProfileTypeChange", resourceCulture);
            }
        }
        
        internal static string ProfileView_ConfirmProfileTypeChangeTitle {
            get {
                return ResourceManager.GetString("ProfileView_ConfirmProfileTypeChangeTitle", resourceCulture);
            }
        }
        
        internal static string ProfileView_ConfirmRestorePointDelete {
            get {
                return ResourceManager.GetString("ProfileView_ConfirmRestorePointDelete", resourceCulture);
            }
        }
        
        internal static string ProfileView_ConfirmRestorePointDeleteTitle {
            get {
                return ResourceManager.GetString("ProfileView_ConfirmRestorePointDeleteTitle", resourceCulture);
            }
        }
        
        internal static string ProfileView_ConfixxFTPAddress {
            get {
                return ResourceManager.GetString("ProfileView_ConfixxFTPAddress", resourceCulture);
            }
        }
        
        internal static string ProfileView_ConfixxFTPPassword {
            get {
                return ResourceManager.GetString("ProfileView_ConfixxFTPPassword", resourceCulture);
            }
        }
        
        internal static string ProfileView_ConfixxFTPUsername {
            get {
                return ResourceManager.GetString("ProfileView_ConfixxFTPUsername", resourceCulture);
            }
        }
        
        internal static string ProfileView_ConfixxWebAddress {
            get {
                return ResourceManager.GetString("ProfileView_ConfixxWebAddress", resourceCulture);
            }
        }
        
        internal static string ProfileView_ConfixxWebPassword {
            get {
                return ResourceManager.GetString("ProfileView_ConfixxWebPassword", resourceCulture);
            }
        }
        
        internal static string ProfileView_ConfixxWebUsername {
            get {
                return ResourceManager.GetString("ProfileView_ConfixxWebUsername", resourceCulture);
            }
        }
        
        internal static string ProfileView_DeleteRestorePoint {
            get {
                return ResourceManager.GetString("ProfileView_DeleteRestorePoint", resourceCulture);
            }
        }
        
        internal static string ProfileView_Description {
            get {
                return ResourceManager.GetString("ProfileView_Description", resourceCulture);
            }
        }
        
        internal static string ProfileView_DetermineVersion_IsRunning {
            get {
                return ResourceManager.GetString("ProfileView_DetermineVersion_IsRunning", resourceCulture);
            }
        }
        
        internal static string ProfileView_DetermineVersionNoProfile {
            get {
                return ResourceManager.GetString("ProfileView_DetermineVersionNoProfile", resourceCulture);
            }
        }
        
        internal static string ProfileView_GroupActions {
            get {
                return ResourceManager.GetString("ProfileView_GroupActions", resourceCulture);
            }
        }
        
        internal static string ProfileView_GroupData {
            get {
                return ResourceManager.GetString("ProfileView_GroupData", resourceCulture);
            }
        }
        
        internal static string ProfileView_Headline {
            get {
                return ResourceManager.GetString("ProfileView_Headline", resourceCulture);
            }
        }
        
        internal static string ProfileView_HostEuropeWebAddress {
            get {
                return ResourceManager.GetString("ProfileView_HostEuropeWebAddress", resourceCulture);
            }
        }
        
        internal static string ProfileView_HostEuropeWebPassword {
            get {
                return ResourceManager.GetString("ProfileView_HostEuropeWebPassword", resourceCulture);
            }
        }
        
        internal static string ProfileView_HostEuropeWebUsername {
            get {
                return ResourceManager.GetString("ProfileView_HostEuropeWebUsername", resourceCulture);
            }
        }
        
        internal static string ProfileView_InfoConfixxLogin {
            get {
                return ResourceManager.GetString("ProfileView_InfoConfixxLogin", resourceCulture);
            }
        }
        
        internal static string ProfileView_InfoFTPLogin {
            get {
                return ResourceManager.GetString("ProfileView_InfoFTPLogin", resourceCulture);
            }
        }
        
        internal static string ProfileView_Information {
            get {
                return ResourceManager.GetString("ProfileView_Information", resourceCulture);
            }
        }
        
        internal static string ProfileView_Name {
            get {
                return ResourceManager.GetString("ProfileView_Name", resourceCulture);
            }
        }
        
        internal static string ProfileView_NoState {
            get {
                return ResourceManager.GetString("ProfileView_NoState", resourceCulture);
            }
        }
        
        internal static string ProfileView_NotChecked {
            get {
                return ResourceManager.GetString("ProfileView_NotChecked", resourceCulture);
            }
        }
        
        internal static string ProfileView_Restore {
            get {
                return ResourceManager.GetString("ProfileView_Restore", resourceCulture);
            }
        }
        
        internal static string ProfileView_RestoreHelper {
            get {
                return ResourceManager.GetString("ProfileView_RestoreHelper", resourceCulture);
            }
        }
        
        internal static string ProfileView_State_Invalid {
            get {
                return ResourceManager.GetString("ProfileView_State_Invalid", resourceCulture);
            }
        }
        
        internal static string ProfileView_State_Invalid_NoFTP {
            get {
                return ResourceManager.GetString("ProfileView_State_Invalid_NoFTP", resourceCulture);
            }
        }
        
        internal static string ProfileView_State_InvalidAddress {
            get {
                return ResourceManager.GetString("ProfileView_State_InvalidAddress", resourceCulture);
            }
        }
        
        internal static string ProfileView_State_NoHttp {
            get {
                return ResourceManager.GetString("ProfileView_State_NoHttp", resourceCulture);
            }
        }
        
        internal static string ProfileView_State_OK {
            get {
                return ResourceManager.GetString("ProfileView_State_OK", resourceCulture);
            }
        }
        
        internal static string ProfileView_StoreChanges {
            get {
                return ResourceManager.GetString("ProfileView_StoreChanges", resourceCulture);
            }
        }
        
        internal static string ProfileView_StoreChangesTitle {
            get {
                return ResourceManager.GetString("ProfileView_StoreChangesTitle", resourceCulture);
            }
        }
        
        internal static string ProfileView_TabCommon {
            get {
                return ResourceManager.GetString("ProfileView_TabCommon", resourceCulture);
            }
        }
        
        internal static string ProfileView_TabRestorepoints {
            get {
                return ResourceManager.GetString("ProfileView_TabRestorepoints", resourceCulture);
            }
        }
        
        internal static string ProfileView_Unknown {
            get {
                return ResourceManager.GetString("ProfileView_Unknown", resourceCulture);
            }
        }
        
        internal static string ProfileView_Version {
            get {
                return ResourceManager.GetString("ProfileView_Version", resourceCulture);
            }
        }
        
        internal static string ProgramData_LoadFailed {
            get {
                return ResourceManager.GetString("ProgramData_LoadFailed", resourceCulture);
            }
        }
        
        internal static string ProgramData_LoadFailed2 {
            get {
                return ResourceManager.GetString("ProgramData_LoadFailed2", resourceCulture);
            }
        }
        
        internal static string ProgramData_WrongPassword {
            get {
                return ResourceManager.GetString("ProgramData_WrongPassword", resourceCulture);
            }
        }
        
        internal static string ProgramData_WrongPasswordTitle {
            get {
                return ResourceManager.GetString("ProgramData_WrongPasswordTitle", resourceCulture);
            }
        }
        
        internal static string Restore_LoginFailed {
            get {
                return ResourceManager.GetString("Restore_LoginFailed", resourceCulture);
            }
        }
        
        internal static string Restore_LoginFailedTitle {
            get {
                return ResourceManager.GetString("Restore_LoginFailedTitle", resourceCulture);
            }
        }
        
        internal static string Restore_UnknownProfileType {
            get {
                return ResourceManager.GetString("Restore_UnknownProfileType", resourceCulture);
            }
        }
        
        internal static string RestoreForm_Cancel {
            get {
                return ResourceManager.GetString("RestoreForm_Cancel", resourceCulture);
            }
        }
        
        internal static string RestoreForm_Cancelled {
            get {
                return ResourceManager.GetString("RestoreForm_Cancelled", resourceCulture);
            }
        }
        
        internal static string RestoreForm_CancelledTitle {
            get {
                return ResourceManager.GetString("RestoreForm_CancelledTitle", resourceCulture);
            }
        }
        
        internal static string RestoreForm_Completed {
            get {
                return ResourceManager.GetString("RestoreForm_Completed", resourceCulture);
            }
        }
        
        internal static string RestoreForm_DateOfBackup {
            get {
                return ResourceManager.GetString("RestoreForm_DateOfBackup", resourceCulture);
            }
        }
        
        internal static string RestoreForm_ErrorOccured {
            get {
                return ResourceManager.GetString("RestoreForm_ErrorOccured", resourceCulture);
            }
        }
        
        internal static string RestoreForm_ErrorOccuredTitle {
            get {
                return ResourceManager.GetString("RestoreForm_ErrorOccuredTitle", resourceCulture);
            }
        }
        
        internal static string RestoreForm_Execution {
            get {
                return ResourceManager.GetString("RestoreForm_Execution", resourceCulture);
            }
        }
        
        internal static string RestoreForm_Failed {
            get {
                return ResourceManager.GetString("RestoreForm_Failed", resourceCulture);
            }
        }
        
        internal static string RestoreForm_HeaderRunning {
            get {
                return ResourceManager.GetString("RestoreForm_HeaderRunning", resourceCulture);
            }
        }
        
        internal static string RestoreForm_Headline {
            get {
                return ResourceManager.GetString("RestoreForm_Headline", resourceCulture);
            }
        }
        
        internal static string RestoreForm_InitiateRestore {
            get {
                return ResourceManager.GetString("RestoreForm_InitiateRestore", resourceCulture);
            }
        }
        
        internal static string RestoreForm_Login {
            get {
                return ResourceManager.GetString("RestoreForm_Login", resourceCulture);
            }
        }
        
        internal static string RestoreForm_NoRestorePoints {
            get {
                return ResourceManager.GetString("RestoreForm_NoRestorePoints", resourceCulture);
            }
        }
        
        internal static string RestoreForm_NoRestorePointsTitle {
            get {
                return ResourceManager.GetString("RestoreForm_NoRestorePointsTitle", resourceCulture);
            }
        }
        
        internal static string RestoreForm_RestoreFinished {
            get {
                return ResourceManager.GetString("RestoreForm_RestoreFinished", resourceCulture);
            }
        }
        
        internal static string RestoreForm_RestoreFinishedTitle {
            get {
                return ResourceManager.GetString("RestoreForm_RestoreFinishedTitle", resourceCulture);
            }
        }
        
        internal static string RestoreForm_RestoreItem {
            get {
                return ResourceManager.GetString("RestoreForm_RestoreItem", resourceCulture);
            }
        }
        
        internal static string RestoreForm_Start {
            get {
                return ResourceManager.GetString("RestoreForm_Start", resourceCulture);
            }
        }
        
        internal static string RestoreForm_Started {
            get {
                return ResourceManager.GetString("RestoreForm_Started", resourceCulture);
            }
        }
        
        internal static string RestoreForm_Title {
            get {
                return ResourceManager.GetString("RestoreForm_Title", resourceCulture);
            }
        }
        
        internal static string RestoreForm_Upload {
            get {
                return ResourceManager.GetString("RestoreForm_Upload", resourceCulture);
            }
        }
        
        internal static string RestoreForm_UploadProgress {
            get {
                return ResourceManager.GetString("RestoreForm_UploadProgress", resourceCulture);
            }
        }
        
        internal static string RestoreForm_Wait {
            get {
                return ResourceManager.GetString("RestoreForm_Wait", resourceCulture);
            }
        }
        
        internal static string RestorePoint_RestoreName {
            get {
                return ResourceManager.GetString("RestorePoint_RestoreName", resourceCulture);
            }
        }
        
        internal static string SearchBarInfo_BackToOverview {
            get {
                return ResourceManager.GetString("SearchBarInfo_BackToOverview", resourceCulture);
            }
        }
        
        internal static string SearchBarInfo_SearchResults {
            get {
                return ResourceManager.GetString("SearchBarInfo_SearchResults", resourceCulture);
            }
        }
        
        internal static string SmtpEMailHandler_BlindCopySubject {
            get {
                return ResourceManager.GetString("SmtpEMailHandler_BlindCopySubject", resourceCulture);
            }
        }
        
        internal static string SmtpEMailHandler_Keyword {
            get {
                return ResourceManager.GetString("SmtpEMailHandler_Keyword", resourceCulture);
            }
        }
        
        internal static string SmtpEMailHandler_KeywordDescription {
            get {
                return ResourceManager.GetString("SmtpEMailHandler_KeywordDescription", resourceCulture);
            }
        }
    }
}
