/*
 * Holds the program's per-user preferences as typed properties over the settings base class's
 * string-keyed store, all reached through the single shared instance Default. Each getter reads
 * this[key] and casts the stored object to the property's type, and each setter writes back under
 * the same key. Until a value is assigned, the attribute's default text, converted to the
 * property's type, is returned.
 */
namespace WindowsFormsApplication.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.6.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so that access through its indexer is locked, letting
        /// several threads share Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The indexer key must match the property name exactly, or the lookup throws for an
        /// unknown setting.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("English")]
        public string language {
            get {
                return ((string)(this["language"]));
            }
            // Assigning changes only the in-memory value, which is written to the user's config
            // file when Save is called.
            set {
                this["language"] = value;
            }
        }
        
        /// <summary>
        /// This setting is held as plain text, so no parsing happens here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0h00")]
        public string timezone {
            get {
                return ((string)(this["timezone"]));
            }
            set {
                this["timezone"] = value;
            }
        }
        
        /// <summary>
        /// Any string is accepted, and nothing here checks it against a fixed list.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Nautical Miles")]
        public string distance {
            get {
                return ((string)(this["distance"]));
            }
            set {
                this["distance"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OFF")]
        public string altitude {
            get {
                return ((string)(this["altitude"]));
            }
            set {
                this["altitude"] = value;
            }
        }
        
        /// <summary>
        /// The cast unboxes the stored object, so it works only because the default "1" is stored
        /// as a byte, in the range 0 to 255.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public byte NMEA_Channel {
            get {
                return ((byte)(this["NMEA_Channel"]));
            }
            set {
                this["NMEA_Channel"] = value;
            }
        }
        
        /// <summary>
        /// A signed byte, so the offset can run from -128 to 127, with a default of 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public sbyte RF_Dongle_frequency_offset {
            get {
                return ((sbyte)(this["RF_Dongle_frequency_offset"]));
            }
            set {
                this["RF_Dongle_frequency_offset"] = value;
            }
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }

        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
