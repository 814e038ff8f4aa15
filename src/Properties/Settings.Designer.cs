namespace RevitToPrometey.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("b")]
        public string ColumnX
        {
            get { return ((string)(this["ColumnX"])); }
            set { this["ColumnX"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("h")]
        public string ColumnY
        {
            get { return ((string)(this["ColumnY"])); }
            set { this["ColumnY"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public decimal ArchWallB
        {
            get { return ((decimal)(this["ArchWallB"])); }
            set { this["ArchWallB"] = value; }
        }
    }
}
