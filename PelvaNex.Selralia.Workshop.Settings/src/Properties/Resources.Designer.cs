namespace PelvaNex.Selralia.Workshop.Settings.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PelvaNex.Selralia.Workshop.Settings.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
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
        ///   Looks up a localized string similar to Could not close the Workshop settings key.
        /// </summary>
        internal static string CouldNotCloseWorkshopSettings {
            get {
                return ResourceManager.GetString("CouldNotCloseWorkshopSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured trying to close the Workshop settings key.  
        ///        Checks you whether you have permission to write to this key.  
        ///        If not, Workshop will not be able to save any settings.  
        ///         Workshop will try to create the key as &quot;HKEY_CURRENT_USER\Software\PelvaNex\Workshop.Net&quot;..
        /// </summary>
        internal static string CouldNotCloseWorkshopSettingsDebug {
            get {
                return ResourceManager.GetString("CouldNotCloseWorkshopSettingsDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not delete warmup settings.
        /// </summary>
        internal static string CouldNotDeleteWarmupSettings {
            get {
                return ResourceManager.GetString("CouldNotDeleteWarmupSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured trying to delete the warmup settings.
        /// </summary>
        internal static string CouldNotDeleteWarmupSettingsDebug {
            get {
                return ResourceManager.GetString("CouldNotDeleteWarmupSettingsDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not delete Workshop file associations.
        /// </summary>
        internal static string CouldNotDeleteWorkshopFileAssociations {
            get {
                return ResourceManager.GetString("CouldNotDeleteWorkshopFileAssociations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured trying to remove Workshop as the registered handler for Workshop file types.
        ///        You may have to perform this on an administrator account..
        /// </summary>
        internal static string CouldNotDeleteWorkshopFileAssociationsDebug {
            get {
                return ResourceManager.GetString("CouldNotDeleteWorkshopFileAssociationsDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not get default settings node.
        /// </summary>
        internal static string CouldNotGetDefaultSettings {
            get {
                return ResourceManager.GetString("CouldNotGetDefaultSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured trying to open the default settings node for Workshop. Perhaps this installation is not valid? (Check that settings file exists).
        /// </summary>
        internal static string CouldNotGetDefaultSettingsDebug {
            get {
                return ResourceManager.GetString("CouldNotGetDefaultSettingsDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not open the Workshop settings key.
        /// </summary>
        internal static string CouldNotGetSettingsRegistryKey {
            get {
                return ResourceManager.GetString("CouldNotGetSettingsRegistryKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured trying to open the Workshop settings key.  
        ///        Checks you whether you have permission to write to this key.  
        ///        If not, Workshop will not be able to save any settings.  
        ///         Workshop will try to create the key as &quot;HKEY_CURRENT_USER\Software\PelvaNex\Workshop.Net&quot;..
        /// </summary>
        internal static string CouldNotGetSettingsRegistryKeyDebug {
            get {
                return ResourceManager.GetString("CouldNotGetSettingsRegistryKeyDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not get workshop setting.
        /// </summary>
        internal static string CouldNotGetWorkshopSetting {
            get {
                return ResourceManager.GetString("CouldNotGetWorkshopSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured trying to retrieve a setting from the Workshop settings.
        /// </summary>
        internal static string CouldNotGetWorkshopSettingDebug {
            get {
                return ResourceManager.GetString("CouldNotGetWorkshopSettingDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not initialise Workshop correctly.
        /// </summary>
        internal static string CouldNotInitialiseWorkshop {
            get {
                return ResourceManager.GetString("CouldNotInitialiseWorkshop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured trying to initialise the Workshop. This might need an adminstrator account to register the handlers.
        /// </summary>
        internal static string CouldNotInitialiseWorkshopDebug {
            get {
                return ResourceManager.GetString("CouldNotInitialiseWorkshopDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not get settings key.
        /// </summary>
        internal static string CouldNotInitialiseWorkshopSettings {
            get {
                return ResourceManager.GetString("CouldNotInitialiseWorkshopSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured trying to get the Workshopsettings key. This might  need an adminstrator account to register the handlers.
        /// </summary>
        internal static string CouldNotInitialiseWorkshopSettingsDebug {
            get {
                return ResourceManager.GetString("CouldNotInitialiseWorkshopSettingsDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not register file associations for Workshop.
        /// </summary>
        internal static string CouldNotRegisterFileAssociations {
            get {
                return ResourceManager.GetString("CouldNotRegisterFileAssociations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured trying to register file associations for the Workshop.  
        ///        This might need a single instance of Workshop to be restarted, or perhaps an adminstrator account on Windows Vista.
        /// </summary>
        internal static string CouldNotRegisterFileAssociationsDebug {
            get {
                return ResourceManager.GetString("CouldNotRegisterFileAssociationsDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not register warmup settings.
        /// </summary>
        internal static string CouldNotRegisterWarmupSettings {
            get {
                return ResourceManager.GetString("CouldNotRegisterWarmupSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured trying to register warmup settings. This might need an adminstrator account to register the handlers.
        /// </summary>
        internal static string CouldNotRegisterWarmupSettingsDebug {
            get {
                return ResourceManager.GetString("CouldNotRegisterWarmupSettingsDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not register the Workshop settings plugin.
        /// </summary>
        internal static string CouldNotRegisterWorkshopSettingsPlugin {
            get {
                return ResourceManager.GetString("CouldNotRegisterWorkshopSettingsPlugin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured trying to register the Workshop settings plugin.
        /// </summary>
        internal static string CouldNotRegisterWorkshopSettingsPluginDebug {
            get {
                return ResourceManager.GetString("CouldNotRegisterWorkshopSettingsPluginDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not set workshop setting.
        /// </summary>
        internal static string CouldNotSetWorkshopSetting {
            get {
                return ResourceManager.GetString("CouldNotSetWorkshopSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured trying to set a setting in the Workshop settings.
        /// </summary>
        internal static string CouldNotSetWorkshopSettingDebug {
            get {
                return ResourceManager.GetString("CouldNotSetWorkshopSettingDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expected a string.
        /// </summary>
        internal static string SpecifiedArgumentIsNotAStringDebug {
            get {
                return ResourceManager.GetString("SpecifiedArgumentIsNotAStringDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expected a string - object pair.
        /// </summary>
        internal static string SpecifiedArgumentIsNotAStringObjectPairDebug {
            get {
                return ResourceManager.GetString("SpecifiedArgumentIsNotAStringObjectPairDebug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not register Workshop as part of file types.
        /// </summary>
        internal static string VistaFileTypesNeedsAdminRights {
            get {
                return ResourceManager.GetString("VistaFileTypesNeedsAdminRights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workshop needs an administrator account to register as a handler for file types on Windows Vista.  
        ///        This can be changed in the Workshop Settings file.  Turn off &quot;Maintain File Associations&quot; and &quot;Force File Association&quot;..
        /// </summary>
        internal static string VistaFileTypesNeedsAdminRightsDebug {
            get {
                return ResourceManager.GetString("VistaFileTypesNeedsAdminRightsDebug", resourceCulture);
            }
        }
    }
}
