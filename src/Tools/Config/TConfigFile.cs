/*
 * The program's own exe config file (<program>.exe.config): its appSettings, saved at each change.
 */
using System;
using System.Configuration;
using System.IO;

namespace Tools.Config
{
    /// <summary>
    /// Application settings of the program's exe config file
    /// </summary>
    public class TConfigFile
    {
        /// <summary>Opened configuration</summary>
        private readonly Configuration _configuration;

        /// <param name="configuration">opened configuration</param>
        private TConfigFile(Configuration configuration)
        {
            this._configuration = configuration;
        }

        /// <summary>
        /// Check if the exe config file exists
        /// </summary>
        /// <returns>true if the file exists</returns>
        public static Boolean IsExeConfigFileExists()
        {
            return File.Exists(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath);
        }

        /// <summary>
        /// Load the existing exe config file
        /// </summary>
        /// <returns>loaded config file</returns>
        public static TConfigFile LoadExeConfigFile()
        {
            return new TConfigFile(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));
        }

        /// <summary>
        /// Create the exe config file
        /// </summary>
        /// <returns>created config file</returns>
        public static TConfigFile CreateExeConfigFile()
        {
            TConfigFile configFile = LoadExeConfigFile();
            configFile._configuration.Save(ConfigurationSaveMode.Modified, true);
            return configFile;
        }

        /// <summary>
        /// Get the value of a key
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>value, null when the key is absent</returns>
        public String Get(String key)
        {
            return this._configuration.AppSettings.Settings[key]?.Value;
        }

        /// <summary>
        /// Add a key and save the file
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        public void Add(String key, String value)
        {
            this._configuration.AppSettings.Settings.Add(key, value);
            this._configuration.Save(ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// Set the value of a key and save the file
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        public void Set(String key, String value)
        {
            this._configuration.AppSettings.Settings[key].Value = value;
            this._configuration.Save(ConfigurationSaveMode.Modified);
        }
    }
}
