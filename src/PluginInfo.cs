namespace DeathPitScream
{
    /// <summary>
    /// Sets up basic info for the plugin
    /// </summary>
    public static class PluginInfo
    {
        /// <summary>
        /// Compared case-insensitively against disabled mod IDs in Plugin, so it must match this
        /// mod's ID.
        /// </summary>
        public const string PLUGIN_GUID = "DeathPitScream";

        /// <summary>
        /// My Plugin Name
        /// </summary>
        public const string PLUGIN_NAME = "DeathPitScream";

        /// <summary>
        /// 1.0.0
        /// </summary>
        public const string PLUGIN_VERSION = "1.0.0";
    }
}
