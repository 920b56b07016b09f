/*
 * Keeps per-user settings as values under HKEY_CURRENT_USER\Software\WinStart\Settings, where
 * Language is the only setting. GetSetting reads the stored value. When none is stored, it picks a
 * default from LanguageCultureList, saves it through SetSetting and returns it. For a language,
 * SetSetting first switches the current thread's UI culture and passes it to FileManager, then
 * writes the value. Registry errors in both methods are caught and ignored, so GetSetting then
 * returns null.
 */
using System;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Forms;
using WinStartLibrary;
namespace WinStart
{
    public class Options
    {
        #region Public member functions (including event handlers)
        public static string GetSetting(WinStartSetting setting)
        {
            string value = null;
            RegistryKey regKey = null;

            string regKeyName = null;

            string languageKeyName = null;

            // Maps the setting to its registry value name. The same mapping is repeated in
            // SetSetting and GetKeyName, so a new setting needs a case in all three.
            switch (setting)
            {
                case WinStartSetting.Language:
                    regKeyName = "Language";
                    break;
            }
            try
            {
                // CreateSubKey opens the key or creates it if it is absent, so even a read leaves
                // the key in place.
                regKey = Registry.CurrentUser.CreateSubKey(regKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (regKey.GetValue(regKeyName) != null)
                {
                    languageKeyName = regKey.GetValue(regKeyName).ToString();
                }
                else
                {
                    // if language not specified - set up default language
                    if (setting == WinStartSetting.Language)
                    {
                        foreach (CultureInfo culture in LanguageCultureList)
                        {
                            if (culture == System.Globalization.CultureInfo.InstalledUICulture)
                                value = culture.Name;
                        }

                        if (value == null)
                        {
                            // Falls back to matching on the two-letter language only. For example,
                            // an installed fr-CA UI culture gives "fr", which matches fr-FR, so
                            // "fr-FR" is chosen.
                            foreach (CultureInfo culture in LanguageCultureList)
                            {
                                if (culture.TwoLetterISOLanguageName == System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName)
                                    value = culture.Name;
                            }

                        }

                        // Reached when no listed culture shares the installed language, for
                        // example de-DE.
                        if (value == null)
                            value = "en-GB"; //default value if not found anywhere

                        // Stores the default so later calls read it from the registry, and applies
                        // it to the current thread at once.
                        SetSetting(WinStartSetting.Language, value);
                        languageKeyName = value;
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }
            finally
            {
                if (regKey != null)
                {
                    regKey.Close();
                }
            }

            return languageKeyName;
        }

        public static void SetSetting(WinStartSetting setting, string value)
        {
            RegistryKey regKey = null;
            if (setting == WinStartSetting.Language)
            {
                try
                {
                    // A name that CultureInfo does not recognise throws here; the message is shown
                    // and the value is still written to the registry below.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(value);
                    FileManager.SetUICulture(Thread.CurrentThread.CurrentUICulture);
                }
                catch (Exception)
                {
                    MessageBox.Show("Failed to set language");
                }
            }

            string regKeyName = null;

            switch (setting)
            {
                case WinStartSetting.Language:
                    regKeyName = "Language";
                    break;
            }

            try
            {
                // Create sub key in the CurrentUser\Software hive
                regKey = Registry.CurrentUser.CreateSubKey(regKeyPath);

                regKey.SetValue(regKeyName, value);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
        }

        /// <summary>
        /// Returns null for any setting without a case.
        /// </summary>
        public static string GetKeyName(WinStartSetting setting)
        {
            string name = null;

            switch (setting)
            {
                case WinStartSetting.Language:
                    name = "Language";
                    break;
            }

            return name;
        }
        #endregion

        #region Private properties
        /// <summary>
        /// A new array of three cultures is built on every read.
        /// </summary>
        private static CultureInfo[] LanguageCultureList
        {
            get
            {
                return new CultureInfo[3] {
            new CultureInfo("en-GB"),
            new CultureInfo("zh-CN"),
            new CultureInfo("fr-FR")
        };
            }
        }
        #endregion

        #region Private member variables
        private static string regKeyPath = @"Software\WinStart\Settings";
        #endregion
    }

    public enum WinStartSetting
    {
        Language
    }
}
