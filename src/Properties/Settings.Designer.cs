namespace EvteRel.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.0.1.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        // Salt and PBKDF2 hash of the administrator password; a site may set its own in the .exe.config
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4QYWb6mLZ8OxFbxW4Az/Ww==")]
        public string AdminPasswordSalt {
            get {
                return ((string)(this["AdminPasswordSalt"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ENHPWKVXyXut/Q85Kor8llQNhky/Ke1CxzZVlQbx3CM=")]
        public string AdminPasswordHash {
            get {
                return ((string)(this["AdminPasswordHash"]));
            }
        }
    }
}
