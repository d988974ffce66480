namespace LANNOLOR.Amelia.DataModule.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {

        internal static string WQBoundaryPropertiesTableDisplayName {
            get {
                return ResourceManager.GetString("WQBoundaryPropertiesTableDisplayName", resourceCulture);
            }
        }
        
        internal static string WRITE_NOF_FILE {
            get {
                return ResourceManager.GetString("WRITE_NOF_FILE", resourceCulture);
            }
        }
        
        internal static string WRITE_TIMESTEPCONDITIONS_SUMMARY {
            get {
                return ResourceManager.GetString("WRITE_TIMESTEPCONDITIONS_SUMMARY", resourceCulture);
            }
        }
        
        internal static string WRITEINFLOWLIMITATIONSTORAGEVOLUME {
            get {
                return ResourceManager.GetString("WRITEINFLOWLIMITATIONSTORAGEVOLUME", resourceCulture);
            }
        }
        
        internal static string WRITESURFACEFLOODRESULTS {
            get {
                return ResourceManager.GetString("WRITESURFACEFLOODRESULTS", resourceCulture);
            }
        }
        
        internal static string X_coordinate {
            get {
                return ResourceManager.GetString("X_coordinate", resourceCulture);
            }
        }
        
        internal static string Y_coordinate {
            get {
                return ResourceManager.GetString("Y_coordinate", resourceCulture);
            }
        }
    }
}
