/*
 * Defines the settings store with one process-wide instance, marked synchronized so that access to
 * its properties is serialized across threads.
 */
namespace aX.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "" +
        "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Built once during type initialization. The cast needs Synchronized to return a Settings,
        /// and Default hands out this same object every time.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(Synchronize(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        public Settings() {
        }
        
        internal static global::System.Configuration.SettingsBase Synchronize(global::System.Configuration.SettingsBase settings) {
            return global::System.Configuration.SettingsBase.Synchronized(settings);
        }
    }
}
