/*
 * Generated application-scoped settings with getters only. Each value comes from the application
 * configuration, or from its DefaultSettingValue attribute when the configuration sets none.
 */
namespace SelviNix.EvdaRo.DrawWeldPlugins.Utilities {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12" +
        ".0.0.0")]
    internal sealed partial class UProperties : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the single instance so that reads from several threads are
        /// serialized. Default hands out that same wrapper.
        /// </summary>
        private static UProperties defaultInstance = ((UProperties)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new UProperties())));
        
        public static UProperties Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SelviNix")]
        public string SymbolFile {
            get {
                // x_AutoWeldParams appends ".sym" to this value to form the symbol file name.
                return ((string)(this["SymbolFile"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double EqualBarier {
            get {
                return ((double)(this["EqualBarier"]));
            }
        }
    }
}
