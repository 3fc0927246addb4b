namespace KommDM_App.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15"
        +".1.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string gheuser {
            get {
                return ((string)(this["gheuser"]));
            }
            set {
                this["gheuser"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ghepwd {
            get {
                return ((string)(this["ghepwd"]));
            }
            set {
                this["ghepwd"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ghetoken {
            get {
                return ((string)(this["ghetoken"]));
            }
            set {
                this["ghetoken"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://github.developer.example")]
        public string ghelink {
            get {
                return ((string)(this["ghelink"]));
            }
            set {
                this["ghelink"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("type=\'xs:base64Binary\'")]
        public string replacementtext {
            get {
                return ((string)(this["replacementtext"]));
            }
            set {
                this["replacementtext"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("xmime:expectedContentTypes=\'text/xml\'")]
        public string replacewith {
            get {
                return ((string)(this["replacewith"]));
            }
            set {
                this["replacewith"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\Users\\Default\\")]
        public string outputDirectory {
            get {
                return ((string)(this["outputDirectory"]));
            }
            set {
                this["outputDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\Users\\Default\\")]
        public string refDirectory {
            get {
                return ((string)(this["refDirectory"]));
            }
            set {
                this["refDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<xs:import namespace=\'http://www.w3.org/2005/xmlmime\' schemaLocation=\'xmlmime-20" +
            "05-05.xsd\'")]
        public string importAtt {
            get {
                return ((string)(this["importAtt"]));
            }
            set {
                this["importAtt"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("xmlns:xmime=http://www.w3.org/2005/05/xmlmime")]
        public string namespaceAtt {
            get {
                return ((string)(this["namespaceAtt"]));
            }
            set {
                this["namespaceAtt"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("xmime:expectedContentTypes=\'application/pdf, image/jpg\'")]
        public string replacewithException {
            get {
                return ((string)(this["replacewithException"]));
            }
            set {
                this["replacewithException"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\Users\\Default\\")]
        public string genDirectory {
            get {
                return ((string)(this["genDirectory"]));
            }
            set {
                this["genDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\temp\\")]
        public string javasorterDirectory {
            get {
                return ((string)(this["javasorterDirectory"]));
            }
            set {
                this["javasorterDirectory"] = value;
            }
        }
    }
}
