namespace SelviNix.EvdaRo.RenumDrawings {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12" +
        ".0.0.0")]
    internal sealed partial class RDS : global::System.Configuration.ApplicationSettingsBase {
        
        private static RDS defaultInstance = ((RDS)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new RDS())));
        
        public static RDS Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Filter {
            get {
                return ((int)(this["Filter"]));
            }
            set {
                this["Filter"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("list")]
        public string NumberField {
            get {
                return ((string)(this["NumberField"]));
            }
            set {
                this["NumberField"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int UseFieldType {
            get {
                return ((int)(this["UseFieldType"]));
            }
            set {
                this["UseFieldType"] = value;
            }
        }
    }
}
