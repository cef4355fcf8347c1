namespace WebsiteBackupTool {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Localization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localization() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WebsiteBackupTool.Localization", typeof(Localization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aboutbox_banner {
            get {
                object obj = ResourceManager.GetObject("aboutbox_banner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AboutBox_Close {
            get {
                return ResourceManager.GetString("AboutBox_Close", resourceCulture);
            }
        }
        
        internal static string AboutBox_Description {
            get {
                return ResourceManager.GetString("AboutBox_Description", resourceCulture);
            }
        }
        
        internal static string AboutBox_ExtendLicence {
            get {
                return ResourceManager.GetString("AboutBox_ExtendLicence", resourceCulture);
            }
        }
        
        internal static string AboutBox_FormTitle {
            get {
                return ResourceManager.GetString("AboutBox_FormTitle", resourceCulture);
            }
        }
        
        internal static string AboutBox_LicenceDuration {
            get {
                return ResourceManager.GetString("AboutBox_LicenceDuration", resourceCulture);
            }
        }
        
        internal static string AboutBox_Licencee {
            get {
                return ResourceManager.GetString("AboutBox_Licencee", resourceCulture);
            }
        }
        
        internal static string AboutBox_LicenceKey {
            get {
                return ResourceManager.GetString("AboutBox_LicenceKey", resourceCulture);
            }
        }
        
        internal static string AboutBox_LicenceProfilecount {
            get {
                return ResourceManager.GetString("AboutBox_LicenceProfilecount", resourceCulture);
            }
        }
        
        internal static string AboutBox_Register {
            get {
                return ResourceManager.GetString("AboutBox_Register", resourceCulture);
            }
        }
        
        internal static string AboutBox_Title {
            get {
                return ResourceManager.GetString("AboutBox_Title", resourceCulture);
            }
        }
        
        internal static string AboutBox_Unlimited {
            get {
                return ResourceManager.GetString("AboutBox_Unlimited", resourceCulture);
            }
        }
        
        internal static string AboutBox_Unregistered {
            get {
                return ResourceManager.GetString("AboutBox_Unregistered", resourceCulture);
            }
        }
        
        internal static string AboutBox_Url {
            get {
                return ResourceManager.GetString("AboutBox_Url", resourceCulture);
            }
        }
        
        internal static string LicenceForm_3Steps {
            get {
                return ResourceManager.GetString("LicenceForm_3Steps", resourceCulture);
            }
        }
        
        internal static string LicenceForm_Accept {
            get {
                return ResourceManager.GetString("LicenceForm_Accept", resourceCulture);
            }
        }
        
        internal static string LicenceForm_ActivationButton {
            get {
                return ResourceManager.GetString("LicenceForm_ActivationButton", resourceCulture);
            }
        }
        
        internal static string LicenceForm_ActivationDescriptionText {
            get {
                return ResourceManager.GetString("LicenceForm_ActivationDescriptionText", resourceCulture);
            }
        }
        
        internal static string LicenceForm_ActivationFailed {
            get {
                return ResourceManager.GetString("LicenceForm_ActivationFailed", resourceCulture);
            }
        }
        
        internal static string LicenceForm_ActivationFailedTitle {
            get {
                return ResourceManager.GetString("LicenceForm_ActivationFailedTitle", resourceCulture);
            }
        }
        
        internal static string LicenceForm_ActivationKey {
            get {
                return ResourceManager.GetString("LicenceForm_ActivationKey", resourceCulture);
            }
        }
        
        internal static string LicenceForm_ActivationSuccess {
            get {
                return ResourceManager.GetString("LicenceForm_ActivationSuccess", resourceCulture);
            }
        }
        
        internal static string LicenceForm_ActivationSuccessTitle {
            get {
                return ResourceManager.GetString("LicenceForm_ActivationSuccessTitle", resourceCulture);
            }
        }
        
        internal static string LicenceForm_Close {
            get {
                return ResourceManager.GetString("LicenceForm_Close", resourceCulture);
            }
        }
        
        internal static string LicenceForm_Confirm {
            get {
                return ResourceManager.GetString("LicenceForm_Confirm", resourceCulture);
            }
        }
        
        internal static string LicenceForm_EnterName {
            get {
                return ResourceManager.GetString("LicenceForm_EnterName", resourceCulture);
            }
        }
        
        internal static string LicenceForm_FormTitle {
            get {
                return ResourceManager.GetString("LicenceForm_FormTitle", resourceCulture);
            }
        }
        
        internal static string LicenceForm_Group {
            get {
                return ResourceManager.GetString("LicenceForm_Group", resourceCulture);
            }
        }
        
        internal static string LicenceForm_GroupActivation {
            get {
                return ResourceManager.GetString("LicenceForm_GroupActivation", resourceCulture);
            }
        }
        
        internal static string LicenceForm_InformationActivation {
            get {
                return ResourceManager.GetString("LicenceForm_InformationActivation", resourceCulture);
            }
        }
        
        internal static string LicenceForm_InformationActivationTitle {
            get {
                return ResourceManager.GetString("LicenceForm_InformationActivationTitle", resourceCulture);
            }
        }
        
        internal static string LicenceForm_Licencee {
            get {
                return ResourceManager.GetString("LicenceForm_Licencee", resourceCulture);
            }
        }
        
        internal static string LicenceForm_NoActivationKey {
            get {
                return ResourceManager.GetString("LicenceForm_NoActivationKey", resourceCulture);
            }
        }
        
        internal static string LicenceForm_RequestKey {
            get {
                return ResourceManager.GetString("LicenceForm_RequestKey", resourceCulture);
            }
        }
        
        internal static string LicenceForm_Step1 {
            get {
                return ResourceManager.GetString("LicenceForm_Step1", resourceCulture);
            }
        }
        
        internal static string LicenceForm_Step2 {
            get {
                return ResourceManager.GetString("LicenceForm_Step2", resourceCulture);
            }
        }
        
        internal static string LicenceForm_Step3 {
            get {
                return ResourceManager.GetString("LicenceForm_Step3", resourceCulture);
            }
        }
        
        internal static string LicenceForm_SubmitNow {
            get {
                return ResourceManager.GetString("LicenceForm_SubmitNow", resourceCulture);
            }
        }
        
        internal static string LicenceForm_Success {
            get {
                return ResourceManager.GetString("LicenceForm_Success", resourceCulture);
            }
        }
        
        internal static string LicenceForm_SuccessfulPremium {
            get {
                return ResourceManager.GetString("LicenceForm_SuccessfulPremium", resourceCulture);
            }
        }
        
        internal static string LicenceForm_SuccessfulRegistered {
            get {
                return ResourceManager.GetString("LicenceForm_SuccessfulRegistered", resourceCulture);
            }
        }
        
        internal static string LicenceForm_ThisIsActivationKey {
            get {
                return ResourceManager.GetString("LicenceForm_ThisIsActivationKey", resourceCulture);
            }
        }
        
        internal static string LicenceForm_WrongInput {
            get {
                return ResourceManager.GetString("LicenceForm_WrongInput", resourceCulture);
            }
        }
        
        internal static string LicenceForm_WrongKey {
            get {
                return ResourceManager.GetString("LicenceForm_WrongKey", resourceCulture);
            }
        }
        
        internal static string LicenceForm_WrongKeyDescription {
            get {
                return ResourceManager.GetString("LicenceForm_WrongKeyDescription", resourceCulture);
            }
        }
        
        internal static string MainForm_FileFilter {
            get {
                return ResourceManager.GetString("MainForm_FileFilter", resourceCulture);
            }
        }
        
        internal static string MainForm_ImportedFolder {
            get {
                return ResourceManager.GetString("MainForm_ImportedFolder", resourceCulture);
            }
        }
        
        internal static string MainForm_ImportFailed {
            get {
                return ResourceManager.GetString("MainForm_ImportFailed", resourceCulture);
            }
        }
        
        internal static string MainForm_ImportFailedTitle {
            get {
                return ResourceManager.GetString("MainForm_ImportFailedTitle", resourceCulture);
            }
        }
        
        internal static string MainForm_ImportSuccessful {
            get {
                return ResourceManager.GetString("MainForm_ImportSuccessful", resourceCulture);
            }
        }
        
        internal static string MainForm_ImportSuccessfulTitle {
            get {
                return ResourceManager.GetString("MainForm_ImportSuccessfulTitle", resourceCulture);
            }
        }
        
        internal static string MainForm_NoUpdateNecessary {
            get {
                return ResourceManager.GetString("MainForm_NoUpdateNecessary", resourceCulture);
            }
        }
        
        internal static string MainForm_Title {
            get {
                return ResourceManager.GetString("MainForm_Title", resourceCulture);
            }
        }
        
        internal static string MainForm_UpdateFailed {
            get {
                return ResourceManager.GetString("MainForm_UpdateFailed", resourceCulture);
            }
        }
        
        internal static string MainForm_UpdateNecessary {
            get {
                return ResourceManager.GetString("MainForm_UpdateNecessary", resourceCulture);
            }
        }
        
        internal static string MainForm_UpdateNotNecessary {
            get {
                return ResourceManager.GetString("MainForm_UpdateNotNecessary", resourceCulture);
            }
        }
        
        internal static string MainForm_UpdateNotNecessaryTitle {
            get {
                return ResourceManager.GetString("MainForm_UpdateNotNecessaryTitle", resourceCulture);
            }
        }
        
        internal static string MainForm_UpdateTitle {
            get {
                return ResourceManager.GetString("MainForm_UpdateTitle", resourceCulture);
            }
        }
        
        internal static string Menu_Datei {
            get {
                return ResourceManager.GetString("Menu_Datei", resourceCulture);
            }
        }
        
        internal static string Menu_Datei_Beenden {
            get {
                return ResourceManager.GetString("Menu_Datei_Beenden", resourceCulture);
            }
        }
        
        internal static string Menu_Export {
            get {
                return ResourceManager.GetString("Menu_Export", resourceCulture);
            }
        }
        
        internal static string Menu_Extra {
            get {
                return ResourceManager.GetString("Menu_Extra", resourceCulture);
            }
        }
        
        internal static string Menu_Extras_Optionen {
            get {
                return ResourceManager.GetString("Menu_Extras_Optionen", resourceCulture);
            }
        }
        
        internal static string Menu_Extras_Ueber {
            get {
                return ResourceManager.GetString("Menu_Extras_Ueber", resourceCulture);
            }
        }
        
        internal static string Menu_Import {
            get {
                return ResourceManager.GetString("Menu_Import", resourceCulture);
            }
        }
        
        internal static string Menu_OnlineUpdate {
            get {
                return ResourceManager.GetString("Menu_OnlineUpdate", resourceCulture);
            }
        }
        
        internal static string Menu_OnlineUpdateStart {
            get {
                return ResourceManager.GetString("Menu_OnlineUpdateStart", resourceCulture);
            }
        }
        
        internal static string Menu_Register {
            get {
                return ResourceManager.GetString("Menu_Register", resourceCulture);
            }
        }
        
        internal static string Menu_SendReport {
            get {
                return ResourceManager.GetString("Menu_SendReport", resourceCulture);
            }
        }
        
        internal static string Menu_Ueber {
            get {
                return ResourceManager.GetString("Menu_Ueber", resourceCulture);
            }
        }
        
        internal static string Menu_Ueber_Backixx {
            get {
                return ResourceManager.GetString("Menu_Ueber_Backixx", resourceCulture);
            }
        }
        
        internal static string OptionForm_Accept {
            get {
                return ResourceManager.GetString("OptionForm_Accept", resourceCulture);
            }
        }
        
        internal static string OptionForm_Browse {
            get {
                return ResourceManager.GetString("OptionForm_Browse", resourceCulture);
            }
        }
        
        internal static string OptionForm_Cancel {
            get {
                return ResourceManager.GetString("OptionForm_Cancel", resourceCulture);
            }
        }
        
        internal static string OptionForm_Common {
            get {
                return ResourceManager.GetString("OptionForm_Common", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail {
            get {
                return ResourceManager.GetString("OptionForm_EMail", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_BlindCopy {
            get {
                return ResourceManager.GetString("OptionForm_EMail_BlindCopy", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_Credentials {
            get {
                return ResourceManager.GetString("OptionForm_EMail_Credentials", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_Password {
            get {
                return ResourceManager.GetString("OptionForm_EMail_Password", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_Sender {
            get {
                return ResourceManager.GetString("OptionForm_EMail_Sender", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_Server {
            get {
                return ResourceManager.GetString("OptionForm_EMail_Server", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_ShownName {
            get {
                return ResourceManager.GetString("OptionForm_EMail_ShownName", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_Test {
            get {
                return ResourceManager.GetString("OptionForm_EMail_Test", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_TestMessage {
            get {
                return ResourceManager.GetString("OptionForm_EMail_TestMessage", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_TestSubject {
            get {
                return ResourceManager.GetString("OptionForm_EMail_TestSubject", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_Type {
            get {
                return ResourceManager.GetString("OptionForm_EMail_Type", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_TypeClient {
            get {
                return ResourceManager.GetString("OptionForm_EMail_TypeClient", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_TypeSMTP {
            get {
                return ResourceManager.GetString("OptionForm_EMail_TypeSMTP", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMail_Username {
            get {
                return ResourceManager.GetString("OptionForm_EMail_Username", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMailError {
            get {
                return ResourceManager.GetString("OptionForm_EMailError", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMailErrorTitle {
            get {
                return ResourceManager.GetString("OptionForm_EMailErrorTitle", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMailSuccess {
            get {
                return ResourceManager.GetString("OptionForm_EMailSuccess", resourceCulture);
            }
        }
        
        internal static string OptionForm_EMailSuccessTitle {
            get {
                return ResourceManager.GetString("OptionForm_EMailSuccessTitle", resourceCulture);
            }
        }
        
        internal static string OptionForm_Encryption {
            get {
                return ResourceManager.GetString("OptionForm_Encryption", resourceCulture);
            }
        }
        
        internal static string OptionForm_EncryptionDescription {
            get {
                return ResourceManager.GetString("OptionForm_EncryptionDescription", resourceCulture);
            }
        }
        
        internal static string OptionForm_Language {
            get {
                return ResourceManager.GetString("OptionForm_Language", resourceCulture);
            }
        }
        
        internal static string OptionForm_LanguageInfo {
            get {
                return ResourceManager.GetString("OptionForm_LanguageInfo", resourceCulture);
            }
        }
        
        internal static string OptionForm_StoreLocation {
            get {
                return ResourceManager.GetString("OptionForm_StoreLocation", resourceCulture);
            }
        }
        
        internal static string OptionForm_StoreLocation_Description {
            get {
                return ResourceManager.GetString("OptionForm_StoreLocation_Description", resourceCulture);
            }
        }
        
        internal static string OptionForm_Title {
            get {
                return ResourceManager.GetString("OptionForm_Title", resourceCulture);
            }
        }
        
        internal static string RegisterForm_Close {
            get {
                return ResourceManager.GetString("RegisterForm_Close", resourceCulture);
            }
        }
        
        internal static string RegisterForm_FormTitle {
            get {
                return ResourceManager.GetString("RegisterForm_FormTitle", resourceCulture);
            }
        }
        
        internal static string Tool_Delete {
            get {
                return ResourceManager.GetString("Tool_Delete", resourceCulture);
            }
        }
        
        internal static string Tool_ExportProfile {
            get {
                return ResourceManager.GetString("Tool_ExportProfile", resourceCulture);
            }
        }
        
        internal static string Tool_ImportProfile {
            get {
                return ResourceManager.GetString("Tool_ImportProfile", resourceCulture);
            }
        }
        
        internal static string Tool_NewFolder {
            get {
                return ResourceManager.GetString("Tool_NewFolder", resourceCulture);
            }
        }
        
        internal static string Tool_NewProfile {
            get {
                return ResourceManager.GetString("Tool_NewProfile", resourceCulture);
            }
        }
        
        internal static string Tool_Search {
            get {
                return ResourceManager.GetString("Tool_Search", resourceCulture);
            }
        }
        
        internal static string Tool_SearchText {
            get {
                return ResourceManager.GetString("Tool_SearchText", resourceCulture);
            }
        }
        
        internal static string Tool_SendPerMail {
            get {
                return ResourceManager.GetString("Tool_SendPerMail", resourceCulture);
            }
        }
        
        internal static string Tool_Update {
            get {
                return ResourceManager.GetString("Tool_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Toolbar_Delete {
            get {
                object obj = ResourceManager.GetObject("Toolbar_Delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Toolbar_DeleteDisabled {
            get {
                object obj = ResourceManager.GetObject("Toolbar_DeleteDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Toolbar_Export {
            get {
                object obj = ResourceManager.GetObject("Toolbar_Export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Toolbar_ExportDisabled {
            get {
                object obj = ResourceManager.GetObject("Toolbar_ExportDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Toolbar_Import {
            get {
                object obj = ResourceManager.GetObject("Toolbar_Import", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Toolbar_NewFolder {
            get {
                object obj = ResourceManager.GetObject("Toolbar_NewFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Toolbar_NewFolderDisabled {
            get {
                object obj = ResourceManager.GetObject("Toolbar_NewFolderDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Toolbar_NewProfile {
            get {
                object obj = ResourceManager.GetObject("Toolbar_NewProfile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Toolbar_NewProfileDisabled {
            get {
                object obj = ResourceManager.GetObject("Toolbar_NewProfileDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Toolbar_SendMail {
            get {
                object obj = ResourceManager.GetObject("Toolbar_SendMail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Toolbar_SendMailDisabled {
            get {
                object obj = ResourceManager.GetObject("Toolbar_SendMailDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Toolbar_Update {
            get {
                object obj = ResourceManager.GetObject("Toolbar_Update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
