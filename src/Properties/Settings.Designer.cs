namespace SysaLin.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://ws.portal.example/VelnetraRegistrationWEB.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SysaLin_cz_velnetra_ws_VelnetraRegistrationWEB {
            get {
                return ((string)(this["SysaLin_cz_velnetra_ws_VelnetraRegistrationWEB"]));
            }
        }


        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://payments.renvoza.cz/soap/index.php?class=RenvoZaService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SysaLin_cz_renvoza_payments_RenvoZaService {
            get {
                return ((string)(this["SysaLin_cz_renvoza_payments_RenvoZaService"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://wstest.portal.example/VelnetraRegistrationWEB.asmx")]
        public string SysaLin_cz_velnetra_wstest_VelnetraRegistrationWEB {
            get {
                return ((string)(this["SysaLin_cz_velnetra_wstest_VelnetraRegistrationWEB"]));
            }
        }
    }
}
