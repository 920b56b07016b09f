/*
 * Serializable data records for a motor-start configuration library: dialog value limits, language
 * string tables, distributor branding, device models, product images, per-range application values
 * and voltage ranges. WinStartResourceManager holds a list of LanguageResource tables and picks
 * one for a requested culture, falling back by language and then to English. Most records have a
 * copy constructor that builds a separate copy of the source. ProductImageRecord copies its images
 * by encoding them to bytes and loading them back through Utility, so the copy shares no Image
 * objects with the source.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.IO;
using System.Drawing;

namespace WinStartLibrary
{
    [Serializable()]
    public class DialogValuesRecord
    {
        public DialogValuesRecord() { }

        /// <summary>
        /// Each DlgItemValues is a struct, so each assignment copies its three ints, and later
        /// edits to either record do not affect the other. A null obj throws
        /// NullReferenceException.
        /// </summary>
        public DialogValuesRecord(DialogValuesRecord obj)
        {
            StartsPerHour = obj.StartsPerHour; 
            StartCurrent = obj.StartCurrent;
            StartTime = obj.StartTime;
            DutyCycle = obj.DutyCycle;
            StopTime = obj.StopTime;
            Altitude = obj.Altitude;
            AmbientTemp = obj.AmbientTemp;
            MotorFLC = obj.MotorFLC;
        }

        /// <summary>
        /// Holds the default, minimum and maximum for one dialog field. Nothing here checks that
        /// Min &lt;= Default &lt;= Max.
        /// </summary>
        [Serializable()]
        public struct DlgItemValues
        {
            public int Default;
            public int Min;
            public int Max;
        }

        public DlgItemValues StartsPerHour;
        public DlgItemValues StartCurrent;
        public DlgItemValues StartTime;
        public DlgItemValues DutyCycle;
        public DlgItemValues StopTime;
        public DlgItemValues Altitude;
        public DlgItemValues AmbientTemp;
        public DlgItemValues MotorFLC;
    };

    [Serializable()]
    public class LanguageResource
    {
        CultureInfo cultureInfo;
        /// <summary>
        /// Maps a string key to its message text for this one culture.
        /// </summary>
        System.Collections.Hashtable messageTable;

        public LanguageResource(CultureInfo culture)
        {
            cultureInfo = culture;
            messageTable = new System.Collections.Hashtable();
        }

        public System.Globalization.CultureInfo Culture
        {
            get
            {
                return cultureInfo;
            }
        }


        /// <summary>
        /// Hashtable.Add throws ArgumentException if the key is already stored, so each key can be
        /// saved only once per resource.
        /// </summary>
        public void SaveString(string key, string @string)
        {
            messageTable.Add(key, @string);
        }

        /// <summary>
        /// The Hashtable indexer returns null for an absent key, so a missing key throws here. A
        /// key saved with a null string throws as well.
        /// </summary>
        public string GetString(string key)
        {
            if (messageTable[key] == null)
            {
                throw new ApplicationException("Resource message not found for key " + key);
            }
            return (string)(messageTable[key]);
        }

        /// <summary>
        /// Returns the live table, not a copy, so entries added through it skip the duplicate check
        /// in SaveString.
        /// </summary>
        public System.Collections.Hashtable MessageTable
        {
            get
            {
                return messageTable;
            }
        }
    };

    [Serializable()]
    public class WinStartResourceManager
    {
        List<LanguageResource> languageResources;
        
        /// <summary>
        /// The last resolved table, reused while the requested culture name matches its culture
        /// name.
        /// </summary>
        LanguageResource activeLangResource;

        public WinStartResourceManager()
        {
            activeLangResource = null;
            languageResources = new List<LanguageResource>();
        }

        /// <summary>
        /// Resolves or reuses the active table for the culture, then looks up the key in that
        /// table. It throws if no table fits the culture or if the key is missing.
        /// </summary>
        public string GetString(string key, CultureInfo currentCulture)
        {
            CheckCurrentLanguageResource(currentCulture);
            return activeLangResource.GetString(key);
        }

        /// <summary>
        /// The setter replaces the list but leaves activeLangResource as it was, so a cached table
        /// stays in use until a different culture name is requested.
        /// </summary>
        public List<LanguageResource> LanguageResources
        {
            get
            {
                return languageResources;
            }
            set
            {
                languageResources = value;
            }
        }


        /// <summary>
        /// Searches in three passes: exact culture name, then two-letter language, then English. No
        /// loop breaks early, so within a pass the last matching entry in the list wins. For
        /// example, with tables fr-FR and en-GB, a request for fr-CA has no exact match and takes
        /// fr-FR in the second pass, and de-DE falls through to en-GB. The cache test compares
        /// names, so after a fallback (de-DE served by en-GB) each later call runs the search
        /// again.
        /// </summary>
        private void CheckCurrentLanguageResource(CultureInfo currentCulture)
        {
            if (activeLangResource == null ||
                activeLangResource.Culture.Name != currentCulture.Name)
            {
                // Cleared first so that a failed search cannot leave an earlier table selected.
                activeLangResource = null;

                foreach (LanguageResource langRes in languageResources)
                {
                    if (langRes.Culture.Name == currentCulture.Name)
                    {
                        activeLangResource = langRes;
                    }
                }
                
                if (activeLangResource == null)
                {
                    foreach (LanguageResource langRes in languageResources)
                    {
                        if (langRes.Culture.TwoLetterISOLanguageName ==  
                            currentCulture.TwoLetterISOLanguageName)
                        {
                            activeLangResource = langRes;
                        }
                    }
                }

                if (activeLangResource == null)
                {
                    foreach (LanguageResource langRes in languageResources)
                    {
                        if (langRes.Culture.TwoLetterISOLanguageName == "en")
                        {
                            activeLangResource = langRes;
                        }
                    }
                }

                // Reached when the list is empty, or when nothing matches and no English table
                // exists.
                if (activeLangResource == null)
                {
                    throw new ApplicationException("No default language resources found");
                }
            }
        }
    };

    /// <summary>
    /// Branding, contact and display settings for one distributor, together with its language
    /// resources.
    /// </summary>
    [Serializable()]
    public class DistributorRecord
    {
        public DistributorRecord()
        {
        }

        public string DistributorName;
        public string AddressL1;
        public string AddressL2;
        public string AddressL3;
        public string AddressL4;
        public string Phone;
        public string Fax;
        public string Email;
        public string Web;
        public string DistributorCode;
        public System.DateTime DateSaved;

        public System.Drawing.Image SplashImage;
        public System.Drawing.Image BackgroundImage;

        public System.Drawing.Point WebLocationMainForm;
        public System.Drawing.Point WebLocationAboutDlg;
        public float FontSizeLinkMainForm;
        public float FontSizeLinkAboutDlg;

        public System.Drawing.Color FormLinkBackColour;
        public System.Drawing.Color DialogLinkBackColour;
        public System.Drawing.Color FormLinkTextColour;
        public System.Drawing.Color DialogLinkTextColour;

        public System.Collections.Generic.List<System.Globalization.CultureInfo> supportedCultures;

        public string ApplicationName;
        /// <summary>
        /// Raw icon data that Utility.ByteArrayToIcon can turn into an Icon.
        /// </summary>
        public byte[] IconBytes;
        public string ApplicationVersionString;

        /// <summary>
        /// This field is not marked NonSerialized, so it is serialized with the record, along with
        /// every language table it holds.
        /// </summary>
        WinStartResourceManager winStartResourceManager;

        public WinStartResourceManager LanguageResourceManager
        {
            get
            {
                return winStartResourceManager;
            }
            set
            {
                winStartResourceManager = value;
            }
        }
    };

    [Serializable()]
    public class ModelRecord
    {
        public ModelRecord()
        {
        }

        /// <summary>
        /// Every field is a value type or an immutable string, so copying member by member gives a
        /// fully separate record.
        /// </summary>
        public ModelRecord(ModelRecord obj)
        {
            ModelName = obj.ModelName; 
	        DstrbtrProductName = obj.DstrbtrProductName; 
	        ParentProductName = obj.ParentProductName; 
	        InternalBypass = obj.InternalBypass;
	        SixWire = obj.SixWire;
	        vto = obj.vto; 
	        rt = obj.rt; 
	        rthjc = obj.rthjc; 
	        rthch = obj.rthch; 
	        av_current = obj.av_current; 
	        rms_current = obj.rms_current; 
	        rthha = obj.rthha; 
	        mass = obj.mass; 
	        max_current = obj.max_current;
	        flc = obj.flc; 
	        tj = obj.tj; 
	        pd = obj.pd; 
	        adjust_ratio =obj.adjust_ratio; 
        }

        public string ModelName;
        public string DstrbtrProductName;
        public string ParentProductName;
        public bool InternalBypass;
        public bool SixWire;
        public double vto;
        public double rt;
        public double rthjc;
        public double rthch;
        public double av_current;
        public double rms_current;
        public double rthha;
        public double mass;
        public double max_current;
        public double flc;
        public double tj;
        public double pd;
        public double adjust_ratio;
    };

    [Serializable()]
    public static class Utility
    {
        /// <summary>
        /// Saves the image in its own RawFormat to a stream, then loads a new Image from the
        /// encoded bytes. The stream is not disposed, because Image.FromStream needs its stream to
        /// stay open for the life of the image.
        /// </summary>
        static public Image DeepCopyImage(Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, imageIn.RawFormat);
            // Wraps the bytes in a new stream positioned at zero. After Save, the first stream's
            // position is at its end.
            ms = new MemoryStream(ms.ToArray());
            return Image.FromStream(ms);
        }

        /// <summary>
        /// Returns the image encoded in its RawFormat. ByteArrayToImage reverses this step.
        /// </summary>
        static public byte[] ImageToByteArray(Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, imageIn.RawFormat);
            

            return ms.ToArray();
        }

        /// <summary>
        /// The stream stays open for the same reason as in DeepCopyImage.
        /// </summary>
        static public Image ByteArrayToImage(byte[] byteArrayIn)
        {
            MemoryStream ms = new MemoryStream(byteArrayIn);
            
            return Image.FromStream(ms);
        }

        static public Icon ByteArrayToIcon(byte[] byteArrayIn)
        {
            MemoryStream ms = new MemoryStream(byteArrayIn);

            return new Icon(ms);
        }
    }

    [Serializable()]
    public class ProductImageRecord
    {
        public Image ProductImage;

        public bool ManualBtnPos;

        public Point ButtonPos;

        public Image DefaultButtonImage;
        
        public Image MouseOverButtonImage;
        
        public Image PressedButtonImage;

        /// <summary>
        /// Each non-null image goes through an encode and reload, so the copy owns new Image
        /// objects. Null images stay null. ButtonPos is a Point struct, so it is copied by value.
        /// </summary>
        public ProductImageRecord(ProductImageRecord obj)
        {
            if (obj.ProductImage != null)
            {
                byte[] imageBytes = Utility.ImageToByteArray(obj.ProductImage);
                ProductImage = Utility.ByteArrayToImage(imageBytes);
            }
            ManualBtnPos = obj.ManualBtnPos;
            ButtonPos = obj.ButtonPos;
            if (obj.DefaultButtonImage != null)
            {
                byte[] imageBytes = Utility.ImageToByteArray(obj.DefaultButtonImage);
                DefaultButtonImage = Utility.ByteArrayToImage(imageBytes);
            }
            if (obj.MouseOverButtonImage != null)
            {
                byte[] imageBytes = Utility.ImageToByteArray(obj.MouseOverButtonImage);
                MouseOverButtonImage = Utility.ByteArrayToImage(imageBytes);
            }
            if (obj.PressedButtonImage != null)
            {
                byte[] imageBytes = Utility.ImageToByteArray(obj.PressedButtonImage);
                PressedButtonImage = Utility.ByteArrayToImage(imageBytes);
            }
        }

        public ProductImageRecord()
        {
        }
    };

    [Serializable()]
    public class ApplicationRecord
    {
        /// <summary>
        /// Per-range value arrays. Null until they are set or copied.
        /// </summary>
        private double[] startCurrentValues;
        private int[] startTimeValues;
        private int[] stopTimeValues;

        /// <summary>
        /// Copies each array element by element into a new array of the same length, and the name
        /// list into a new list. Edits to the copy's collections do not reach the source. Null
        /// members stay null.
        /// </summary>
        public ApplicationRecord(ApplicationRecord obj)
        {
            if (obj.startCurrentValues != null)
            {
                startCurrentValues = new double[obj.startCurrentValues.Length];
                for (int i = 0; i < obj.startCurrentValues.Length; ++i)
                {
                    startCurrentValues[i] = obj.startCurrentValues[i];
                }
            }

            if (obj.startTimeValues != null)
            {
                startTimeValues = new int[obj.startTimeValues.Length];
                for (int i = 0; i < obj.startTimeValues.Length; ++i)
                {
                    startTimeValues[i] = obj.startTimeValues[i];
                }
            }

            if (obj.stopTimeValues != null)
            {
                stopTimeValues = new int[obj.stopTimeValues.Length];
                for (int i = 0; i < obj.stopTimeValues.Length; ++i)
                {
                    stopTimeValues[i] = obj.stopTimeValues[i];
                }
            }


            if (obj.nameTranslations != null)
            {
                nameTranslations = new List<string>(obj.nameTranslations);
            }

        }

        // index
        public static int APP_VALUES_60A        = 0;
        public static int APP_VALUES_60_199A    = 1;
        public static int APP_VALUES_200_584A   = 2;
        public static int APP_VALUES_584A       = 3;
        /// <summary>
        /// Equals one more than the highest index above (3), so it fits as the length of an array
        /// with one slot per range. These are non-readonly statics, so any code can reassign them.
        /// </summary>
        public static int APP_RANGE_COUNT       = 4;

        public ApplicationRecord() 
        {
        }

        /// <summary>
        /// The setter stores the caller's array itself, so later changes made through that
        /// reference show up in this record. The same holds for the other array properties and
        /// NameTranslations.
        /// </summary>
        public double[] StartCurrentValues
        { 
            get { return startCurrentValues; }
            set { startCurrentValues = value; }
        }

        public int[] StartTimeValues
        { 
            get { return startTimeValues; }
            set { startTimeValues = value; }
        }

        public int[] StopTimeValues
        { 
            get { return stopTimeValues; }
            set { stopTimeValues = value; }
        }

        private List<string> nameTranslations;

        public List<string> NameTranslations
        {
            get { return nameTranslations; }
            set { nameTranslations = value; }
        }

    }

    [Serializable()]
    public class ProductVoltageRange
    {
        /// <summary>
        /// Copies both bounds by value.
        /// </summary>
        public ProductVoltageRange(ProductVoltageRange obj)
        {
            vMin = obj.vMin;
            vMax = obj.vMax;
        }
        public ProductVoltageRange()
        {
        }

        /// <summary>
        /// Neither setter checks that the minimum is no greater than the maximum.
        /// </summary>
        public int VoltageMin 
        { 
            get
            {
                return vMin;
            }
            set
            {
                vMin = value;
            }
        }

        public int VoltageMax
        {
            get
            {
                return vMax;
            }
            set
            {
                vMax = value;
            }
        }

        private int vMin;
        private int vMax;
    };

};
