/*
 * Loads the distributor database that ships beside the executable and serves its contents.
 * LoadDatabase finds the .wdb file, deserializes it with BinaryFormatter, and keeps the
 * distributor record in a static field. Later calls depend on that record: LoadProducts filters
 * products by the distributor code and captures the language list, GetLanguageCultureList filters
 * that list, and GetDistributorIcon builds the icon. The static ApplicationName and GetString read
 * the same static record together with the culture from SetUICulture, so any code can get
 * localized, rebranded text once a database is loaded. The calls must run in that order; before
 * LoadDatabase the static helpers return fallbacks.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using WinStartLibrary;
using System.Runtime.Serialization.Formatters.Binary;
using System.Resources;
using System.Text;

namespace WinStart
{
    public class FileManager
    {
        /// <summary>
        /// Deserialized database; null until LoadDatabase succeeds, so LoadProducts must not be
        /// called before it.
        /// </summary>
        private wsDataBase wsdb;
        /// <summary>
        /// Static so the static ApplicationName and GetString can read it; the last LoadDatabase
        /// call on any instance sets it.
        /// </summary>
        private static DistributorRecord DistributorInfo;
        private List<LanguageRecord> languageList;
        /// <summary>
        /// Null until SetUICulture is called.
        /// </summary>
        private static CultureInfo currentUICulture;
        private string DistributorCode;
        private string cultureText;

        #region Constructor
        public FileManager()
        {
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Walks every platform's products and keeps those whose distributor code matches, growing
        /// the array by one per match; with no match it returns an empty array. It also captures
        /// the language list GetLanguageCultureList needs, so it must run first.
        /// </summary>
        public ProductRecord[] LoadProducts()
        {
            ProductRecord[] returnList = new ProductRecord[] { };
            foreach (PlatformRecord platform in wsdb.ProductDB)
            {
                foreach (ProductRecord product in platform.ProductList)
                {
                    //Load only distributor specific product
                    if (product.DistributorCode == DistributorCode)
                    {
                        Array.Resize<ProductRecord>(ref returnList, returnList.Length + 1);
                        returnList[returnList.Length - 1] = product;
                    }
                }
            }
            languageList = wsdb.LanguageList;
            return returnList;
        }

        /// <summary>
        /// Loads the Winstart application distributor database file
        /// </summary>
        public bool LoadDatabase()
        {
            bool ok = true;
            string AssemblyDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            string[] DirList = Directory.GetFiles(AssemblyDirectory);

            //Find the .wdb file in Application Directory
            string WSFilePath = null;
            // The extension comparison is case-sensitive, and when several .wdb files exist the
            // last one listed wins.
            foreach (string s in DirList)
            {
                string Ext = Path.GetExtension(s);
                if (Ext == ".wdb")
                {
                    WSFilePath = s;
                }
            }

            if (WSFilePath == null)
            {
                MessageBox.Show("Application error! - the wdb file is missing.");
                ok = false;
            }
            else
            {
                // Open the file containing the data that you want to deserialize.
                FileStream fs = new FileStream(WSFilePath, FileMode.Open, FileAccess.Read, FileShare.None);
                // The stream is opened outside the try, so a failure to open it reaches the caller
                // instead of returning false; FileShare.None blocks other opens while reading.
                try
                {
                    BinaryFormatter br = new BinaryFormatter();
                    // If the content is not a wsDataBase, as yields null and the next line throws
                    // NullReferenceException, which the catch turns into a warning and false.
                    wsdb = br.Deserialize(fs) as wsDataBase;
                    DistributorInfo = wsdb.Distributor;
                    if (DistributorInfo != null)
                    {
                        this.DistributorCode = DistributorInfo.DistributorCode;
                    }
                    else
                    {
                        ok = false;
                        MessageBox.Show("Database error - Distributor record missing!");
                    }
                }
                catch (Exception ex)
                {
                    WinStartMessage.ShowWarning("Database exception - " + ex.Message);
                    ok = false;
                }
                finally 
                {
                    fs.Close();
                }
            }
  
            return ok;
        }

        /// <summary>
        /// Returns the culture of each language record that lists the loaded distributor code;
        /// before LoadProducts it returns an empty list.
        /// </summary>
        public List<CultureInfo> GetLanguageCultureList()
        {
            List<CultureInfo> returnCultureList = new List<CultureInfo>();
            if (this.languageList != null)
            {
                foreach (LanguageRecord record in this.languageList)
                {
                    bool validRecord = false;
                    foreach (string distributor in record.Distributors)
                    {
                        if (distributor == DistributorCode)
                        {
                            validRecord = true;
                        }
                    }
                    if (validRecord)
                    {
                        returnCultureList.Add(record.LanguageCulture);
                    }
                }
            }
            return returnCultureList;
        }

        /// <summary>
        /// Builds the icon from the distributor's stored bytes. Any failure, including missing
        /// bytes, shows an error and returns null, as does a missing distributor record.
        /// </summary>
        public Icon GetDistributorIcon()
        {
            Icon icon = null;
            MemoryStream ms = null;
            if (DistributorInfo != null)
            {
                try
                {
                    ms = new MemoryStream(DistributorInfo.IconBytes);
                    icon = new Icon(ms);
                }
                catch (Exception ex)
                {
                    WinStartMessage.ShowError("Error loading application icon - " + ex.Message);
                }
            }
            return icon;
        }
        #endregion

        #region Public Properties
        public DistributorRecord DistributorData
        {
            get { return DistributorInfo; }
        }
        public string Culture
        {
            get { return cultureText; }
        }
        /// <summary>
        /// Gets the name string from the distributor database file
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                // Until a database with a distributor is loaded, the name is empty.
                if (FileManager.DistributorInfo != null)
                    return DistributorInfo.ApplicationName;
                return "";
            }
        }
        /// <summary>
        /// Gets the text for the given key in the current UI culture from the distributor language resources.
        /// Occurrences of WinStart in the text are replaced by the distributor's application name.
        /// </summary>
        /// <param name="key">Resource key</param>
        public static string GetString(string key)
        {
            if (FileManager.DistributorInfo != null)
            {
                // While currentUICulture is still null, ResourceManager uses the thread's current
                // UI culture.
                string returnText = DistributorInfo.LanguageResourceManager.GetString(key, currentUICulture);
                if (returnText.Contains("WinStart"))
                {
                    string distributorName ;
                    if(DistributorInfo != null)
                    {
                        distributorName = DistributorInfo.ApplicationName;
                    }
                    else
                    {
                        distributorName = string.Empty;
                    }
                                        
                    // Every occurrence of WinStart in the text becomes the distributor's
                    // application name.
                    returnText = returnText.Replace("WinStart", distributorName);
                }
                return returnText;
            }
            // Returned for every key while no distributor record is loaded.
            return "Text unavailable";
        }
            
        #endregion
        /// <summary>
        /// Changes the culture for every later GetString call across all instances.
        /// </summary>
        public static void SetUICulture(CultureInfo newCulture)
        {
            currentUICulture = newCulture;
        }
    }
}
