namespace MSXSpriteEditor.Properties
{
    /// <summary>
    /// The user settings kept between runs, with their defaults. The defaults are not repeated in
    /// an app.config: Mono does not save a setting that the program's config file also names.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Mono writes a setting that still holds its default as an empty value, which reads back
        /// as an empty text, so each setting is given its value before it is written.
        /// </summary>
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty property in Properties)
                this[property.Name] = this[property.Name];
            base.Save();
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("2")]
        public int OutputType
        {
            get { return (int)this["OutputType"]; }
            set { this["OutputType"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int OutputLanguage
        {
            get { return (int)this["OutputLanguage"]; }
            set { this["OutputLanguage"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("db")]
        public string OutputCommandText
        {
            get { return (string)this["OutputCommandText"]; }
            set { this["OutputCommandText"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public string OutputLeadingText
        {
            get { return (string)this["OutputLeadingText"]; }
            set { this["OutputLeadingText"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("h")]
        public string OutputTrailingText
        {
            get { return (string)this["OutputTrailingText"]; }
            set { this["OutputTrailingText"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("8")]
        public int OutputValuesPerLine
        {
            get { return (int)this["OutputValuesPerLine"]; }
            set { this["OutputValuesPerLine"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool CompressTilesets
        {
            get { return (bool)this["CompressTilesets"]; }
            set { this["CompressTilesets"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool CompressScreenLayouts
        {
            get { return (bool)this["CompressScreenLayouts"]; }
            set { this["CompressScreenLayouts"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool CompressSprites
        {
            get { return (bool)this["CompressSprites"]; }
            set { this["CompressSprites"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int CompressionType
        {
            get { return (int)this["CompressionType"]; }
            set { this["CompressionType"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        public global::System.Collections.Specialized.StringCollection RecentFileList
        {
            get { return (global::System.Collections.Specialized.StringCollection)this["RecentFileList"]; }
            set { this["RecentFileList"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0, 0")]
        public global::System.Drawing.Point MainWindowLocation
        {
            get { return (global::System.Drawing.Point)this["MainWindowLocation"]; }
            set { this["MainWindowLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0, 0")]
        public global::System.Drawing.Size MainWindowSize
        {
            get { return (global::System.Drawing.Size)this["MainWindowSize"]; }
            set { this["MainWindowSize"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0, 0")]
        public global::System.Drawing.Point PaletteWindowLocation
        {
            get { return (global::System.Drawing.Point)this["PaletteWindowLocation"]; }
            set { this["PaletteWindowLocation"] = value; }
        }
    }
}
