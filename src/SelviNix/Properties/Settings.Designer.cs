namespace SelviNix.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0" +
        ".0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RenderingType {
            get {
                return ((int)(this["RenderingType"]));
            }
            set {
                this["RenderingType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WeldLineType {
            get {
                return ((int)(this["WeldLineType"]));
            }
            set {
                this["WeldLineType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double Scale {
            get {
                return ((double)(this["Scale"]));
            }
            set {
                this["Scale"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double WeldHeight {
            get {
                return ((double)(this["WeldHeight"]));
            }
            set {
                this["WeldHeight"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double WeldStep {
            get {
                return ((double)(this["WeldStep"]));
            }
            set {
                this["WeldStep"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseDrawingScale {
            get {
                return ((bool)(this["UseDrawingScale"]));
            }
            set {
                this["UseDrawingScale"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSPDirectory {
            get {
                return ((string)(this["TSPDirectory"]));
            }
            set {
                this["TSPDirectory"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_PL {
            get {
                return ((bool)(this["checkBox_PL"]));
            }
            set {
                this["checkBox_PL"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_L {
            get {
                return ((bool)(this["checkBox_L"]));
            }
            set {
                this["checkBox_L"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_I {
            get {
                return ((bool)(this["checkBox_I"]));
            }
            set {
                this["checkBox_I"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_RHS {
            get {
                return ((bool)(this["checkBox_RHS"]));
            }
            set {
                this["checkBox_RHS"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_CHS {
            get {
                return ((bool)(this["checkBox_CHS"]));
            }
            set {
                this["checkBox_CHS"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_D {
            get {
                return ((bool)(this["checkBox_D"]));
            }
            set {
                this["checkBox_D"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_U {
            get {
                return ((bool)(this["checkBox_U"]));
            }
            set {
                this["checkBox_U"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_T {
            get {
                return ((bool)(this["checkBox_T"]));
            }
            set {
                this["checkBox_T"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_Z {
            get {
                return ((bool)(this["checkBox_Z"]));
            }
            set {
                this["checkBox_Z"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_G {
            get {
                return ((bool)(this["checkBox_G"]));
            }
            set {
                this["checkBox_G"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2.1")]
        public string textBox_AutoSize {
            get {
                return ((string)(this["textBox_AutoSize"]));
            }
            set {
                this["textBox_AutoSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9")]
        public int trackBar1 {
            get {
                return ((int)(this["trackBar1"]));
            }
            set {
                this["trackBar1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_Prefix {
            get {
                return ((bool)(this["checkBox_Prefix"]));
            }
            set {
                this["checkBox_Prefix"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_Postfix {
            get {
                return ((bool)(this["checkBox_Postfix"]));
            }
            set {
                this["checkBox_Postfix"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string textBox_Prefix {
            get {
                return ((string)(this["textBox_Prefix"]));
            }
            set {
                this["textBox_Prefix"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_Size {
            get {
                return ((bool)(this["checkBox_Size"]));
            }
            set {
                this["checkBox_Size"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_AutoSize {
            get {
                return ((bool)(this["checkBox_AutoSize"]));
            }
            set {
                this["checkBox_AutoSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_ShopSym {
            get {
                return ((bool)(this["checkBox_ShopSym"]));
            }
            set {
                this["checkBox_ShopSym"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_Length {
            get {
                return ((bool)(this["checkBox_Length"]));
            }
            set {
                this["checkBox_Length"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_ShopFillet_Mark {
            get {
                return ((bool)(this["checkBox_ShopFillet_Mark"]));
            }
            set {
                this["checkBox_ShopFillet_Mark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_ShopFillet_Symb {
            get {
                return ((bool)(this["checkBox_ShopFillet_Symb"]));
            }
            set {
                this["checkBox_ShopFillet_Symb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_ShopFilletHide_Mark {
            get {
                return ((bool)(this["checkBox_ShopFilletHide_Mark"]));
            }
            set {
                this["checkBox_ShopFilletHide_Mark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_ShopFilletHide_Symb {
            get {
                return ((bool)(this["checkBox_ShopFilletHide_Symb"]));
            }
            set {
                this["checkBox_ShopFilletHide_Symb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_ShopButt_Mark {
            get {
                return ((bool)(this["checkBox_ShopButt_Mark"]));
            }
            set {
                this["checkBox_ShopButt_Mark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_ShopButt_Symb {
            get {
                return ((bool)(this["checkBox_ShopButt_Symb"]));
            }
            set {
                this["checkBox_ShopButt_Symb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_ShopButtHide_Mark {
            get {
                return ((bool)(this["checkBox_ShopButtHide_Mark"]));
            }
            set {
                this["checkBox_ShopButtHide_Mark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_ShopButtHide_Symb {
            get {
                return ((bool)(this["checkBox_ShopButtHide_Symb"]));
            }
            set {
                this["checkBox_ShopButtHide_Symb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_SiteFillet_Mark {
            get {
                return ((bool)(this["checkBox_SiteFillet_Mark"]));
            }
            set {
                this["checkBox_SiteFillet_Mark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_SiteFillet_Symb {
            get {
                return ((bool)(this["checkBox_SiteFillet_Symb"]));
            }
            set {
                this["checkBox_SiteFillet_Symb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_SiteFilletHide_Mark {
            get {
                return ((bool)(this["checkBox_SiteFilletHide_Mark"]));
            }
            set {
                this["checkBox_SiteFilletHide_Mark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_SiteFilletHide_Symb {
            get {
                return ((bool)(this["checkBox_SiteFilletHide_Symb"]));
            }
            set {
                this["checkBox_SiteFilletHide_Symb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_SiteButt_Mark {
            get {
                return ((bool)(this["checkBox_SiteButt_Mark"]));
            }
            set {
                this["checkBox_SiteButt_Mark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_SiteButt_Symb {
            get {
                return ((bool)(this["checkBox_SiteButt_Symb"]));
            }
            set {
                this["checkBox_SiteButt_Symb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_SiteButtHide_Mark {
            get {
                return ((bool)(this["checkBox_SiteButtHide_Mark"]));
            }
            set {
                this["checkBox_SiteButtHide_Mark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_SiteButtHide_Symb {
            get {
                return ((bool)(this["checkBox_SiteButtHide_Symb"]));
            }
            set {
                this["checkBox_SiteButtHide_Symb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string textBox_Postfix {
            get {
                return ((string)(this["textBox_Postfix"]));
            }
            set {
                this["textBox_Postfix"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("tMin")]
        public global::SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_TableType awTableType {
            get {
                return ((global::SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_TableType)(this["awTableType"]));
            }
            set {
                this["awTableType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Value")]
        public global::SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoSizeType awAutoSizeType {
            get {
                return ((global::SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoSizeType)(this["awAutoSizeType"]));
            }
            set {
                this["awAutoSizeType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0; 1; 2; 3; 3; 3; 4; 4; 4; 5; 5; 6; 6; 7; 7; 8; 10; 10; 12; 12; 15; 15; 15; 15; 1" +
            "5; 18; 18; 18; 18; 18; 20; 20; 20; 20; 25; 25; 25; 25; 25; 30; 30; 30; 40; 40; 50; 50")]
        public string awDefTableMin {
            get {
                return ((string)(this["awDefTableMin"]));
            }
            set {
                this["awDefTableMin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0; 1; 2; 3; 3; 3; 4; 4; 4; 4; 4; 4; 4; 4; 4; 4; 4; 5; 5; 5; 5; 5; 5; 5; 5; 5; 5" +
            "; 5; 5; 5; 5; 5; 5; 6; 6; 6; 6; 6; 6; 6; 6; 6; 6; 6; 6; 6")]
        public string awDefTableMax {
            get {
                return ((string)(this["awDefTableMax"]));
            }
            set {
                this["awDefTableMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9")]
        public int comboBox_ShopColor {
            get {
                return ((int)(this["comboBox_ShopColor"]));
            }
            set {
                this["comboBox_ShopColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9")]
        public int comboBox_SiteColor {
            get {
                return ((int)(this["comboBox_SiteColor"]));
            }
            set {
                this["comboBox_SiteColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9")]
        public int comboBox_TextColor {
            get {
                return ((int)(this["comboBox_TextColor"]));
            }
            set {
                this["comboBox_TextColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_SiteSym {
            get {
                return ((bool)(this["checkBox_SiteSym"]));
            }
            set {
                this["checkBox_SiteSym"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool x_Button_bold {
            get {
                return ((bool)(this["x_Button_bold"]));
            }
            set {
                this["x_Button_bold"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool x_Button_italic {
            get {
                return ((bool)(this["x_Button_italic"]));
            }
            set {
                this["x_Button_italic"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool x_Button_underline {
            get {
                return ((bool)(this["x_Button_underline"]));
            }
            set {
                this["x_Button_underline"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Calibri")]
        public string comboBox_Font {
            get {
                return ((string)(this["comboBox_Font"]));
            }
            set {
                this["comboBox_Font"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_PrefixMod {
            get {
                return ((bool)(this["checkBox_PrefixMod"]));
            }
            set {
                this["checkBox_PrefixMod"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBox_WSourceUseRoundW {
            get {
                return ((bool)(this["checkBox_WSourceUseRoundW"]));
            }
            set {
                this["checkBox_WSourceUseRoundW"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Model")]
        public global::SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_WeldSourceType ModelWeldSource {
            get {
                return ((global::SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_WeldSourceType)(this["ModelWeldSource"]));
            }
            set {
                this["ModelWeldSource"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool checkBox_WSourceUseLineW {
            get {
                return ((bool)(this["checkBox_WSourceUseLineW"]));
            }
            set {
                this["checkBox_WSourceUseLineW"] = value;
            }
        }
    }
}
