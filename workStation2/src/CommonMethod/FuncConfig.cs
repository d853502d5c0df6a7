/*
 * Keeps system settings as a section → key → value dictionary in cf.Dict_system_config, loaded
 * from and saved to the INI file at bc.systemUserPath. LoadSystemConfig replaces the whole
 * dictionary, and the Set and Get helpers edit or read it in memory. Nothing reaches the file
 * until SaveSystemConfig runs, so values set before a load are lost. A save must also come after a
 * load, because it rebuilds the file from the dictionary.
 */
using IniParser;
using IniParser.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using workStation2.CommonField;
using static workStation2.CommonMember.MFC;


namespace workStation2.CommonMethod
{
    /// <summary>
    /// All state lives in cf.Dict_system_config, and the class keeps none of its own.
    /// </summary>
    public static class FuncConfig
    {
        public static void LoadSystemConfig() 
        {
            // Rebuilt on every load. A missing file leaves it empty, not null.
            cf.Dict_system_config = new Dictionary<string, Dictionary<string, string>>();
            FileIniDataParser fileIniData = new FileIniDataParser();
            if (File.Exists(bc.systemUserPath))
            {
                IniData iniData = fileIniData.ReadFile(bc.systemUserPath);
                foreach (var items in iniData.Sections)
                {
                    // Add throws on a repeated section or key name.
                    cf.Dict_system_config.Add(items.SectionName, new Dictionary<string, string>());
                    foreach (var key_val in items.Keys)
                    {
                        cf.Dict_system_config[items.SectionName].Add(key_val.KeyName, key_val.Value);
                    }
                }
            }

        }

        public static void SaveSystemConfig() 
        {
            FileIniDataParser fileIniData = new FileIniDataParser();
            // Writes only if the file already exists. The file is rebuilt from the dictionary
            // alone, so entries not in it are dropped.
            if (File.Exists(bc.systemUserPath))
            {
                IniData iniData_new = new IniData();
                foreach (string section in cf.Dict_system_config.Keys)
                {
                    // Sections and keys are written in the dictionary's enumeration order.
                    SectionData sd = new SectionData(section);
                    foreach (var items in cf.Dict_system_config[section])
                    {
                        sd.Keys.AddKey(items.Key, items.Value);
                    }
                    iniData_new.Sections.Add(sd);
                }
                fileIniData.WriteFile(bc.systemUserPath, iniData_new);
            }
        }

        public static void SetSystemConfigValue(string section, string key, object value) 
        {
            SetConfigValue(cf.Dict_system_config, section, key, value);
        }
        /// <summary>
        /// Adds a missing section or key and otherwise overwrites the stored value. The value is
        /// stored as Convert.ToString text, so numbers follow the current culture's format.
        /// </summary>
        public static void SetConfigValue(Dictionary<string, Dictionary<string, string>> dict_config, string section, string key, object value)
        {
            // A null value is stored as an empty string.
            string value_str = Convert.ToString(value);
            if (dict_config == null) dict_config = new Dictionary<string, Dictionary<string, string>>();
            if (!dict_config.ContainsKey(section)) dict_config.Add(section, new Dictionary<string, string>());
            if (!dict_config[section].ContainsKey(key)) dict_config[section].Add(key, value_str);
            else dict_config[section][key] = value_str;
        }

        /// <summary>
        /// Returns null when the section or key has not been loaded or set.
        /// </summary>
        public static string GetSystemConfigValue(string section, string key)
        {
            return GetConfigValue(cf.Dict_system_config, section, key);
        }
        /// <summary>
        /// Returns null for a missing dictionary, section or key alike.
        /// </summary>
        public static string GetConfigValue(Dictionary<string, Dictionary<string, string>> dict_config, string section, string key)
        {
            if (dict_config == null) return null;
            if (!dict_config.ContainsKey(section)) return null;
            if (!dict_config[section].ContainsKey(key)) return null;
            return dict_config[section][key];
        }
    }
}
