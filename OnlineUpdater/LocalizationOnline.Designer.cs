namespace OnlineUpdater {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizationOnline {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal LocalizationOnline() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OnlineUpdater.LocalizationOnline", typeof(LocalizationOnline).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string DownloadForm_Failed {
            get {
                return ResourceManager.GetString("DownloadForm_Failed", resourceCulture);
            }
        }
        
        internal static string DownloadForm_FormTitle {
            get {
                return ResourceManager.GetString("DownloadForm_FormTitle", resourceCulture);
            }
        }
        
        internal static string DownloadForm_Progress {
            get {
                return ResourceManager.GetString("DownloadForm_Progress", resourceCulture);
            }
        }
        
        internal static string LoadingHtml {
            get {
                return ResourceManager.GetString("LoadingHtml", resourceCulture);
            }
        }
        
        internal static string NoVersionInformation {
            get {
                return ResourceManager.GetString("NoVersionInformation", resourceCulture);
            }
        }
        
        internal static string UpdateForm_Cancel {
            get {
                return ResourceManager.GetString("UpdateForm_Cancel", resourceCulture);
            }
        }
        
        internal static string UpdateForm_ColumnFilename {
            get {
                return ResourceManager.GetString("UpdateForm_ColumnFilename", resourceCulture);
            }
        }
        
        internal static string UpdateForm_ColumnSize {
            get {
                return ResourceManager.GetString("UpdateForm_ColumnSize", resourceCulture);
            }
        }
        
        internal static string UpdateForm_ColumnVersionAvailable {
            get {
                return ResourceManager.GetString("UpdateForm_ColumnVersionAvailable", resourceCulture);
            }
        }
        
        internal static string UpdateForm_ColumnVersionInstalled {
            get {
                return ResourceManager.GetString("UpdateForm_ColumnVersionInstalled", resourceCulture);
            }
        }
        
        internal static string UpdateForm_Description {
            get {
                return ResourceManager.GetString("UpdateForm_Description", resourceCulture);
            }
        }
        
        internal static string UpdateForm_DownloadAll {
            get {
                return ResourceManager.GetString("UpdateForm_DownloadAll", resourceCulture);
            }
        }
        
        internal static string UpdateForm_ErrorTitle {
            get {
                return ResourceManager.GetString("UpdateForm_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string UpdateForm_ExceptionUpdateXml {
            get {
                return ResourceManager.GetString("UpdateForm_ExceptionUpdateXml", resourceCulture);
            }
        }
        
        internal static string UpdateForm_FormTitle {
            get {
                return ResourceManager.GetString("UpdateForm_FormTitle", resourceCulture);
            }
        }
        
        internal static string UpdateForm_GroupVersionInfo {
            get {
                return ResourceManager.GetString("UpdateForm_GroupVersionInfo", resourceCulture);
            }
        }
        
        internal static string UpdateForm_NoInternet {
            get {
                return ResourceManager.GetString("UpdateForm_NoInternet", resourceCulture);
            }
        }
        
        internal static string UpdateForm_StartUpload {
            get {
                return ResourceManager.GetString("UpdateForm_StartUpload", resourceCulture);
            }
        }
        
        internal static string UpdateForm_TotalFileSize {
            get {
                return ResourceManager.GetString("UpdateForm_TotalFileSize", resourceCulture);
            }
        }
    }
}
