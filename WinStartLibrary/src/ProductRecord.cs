/*
 * Serializable data records for products, platforms, languages, heatsinks, SCRs and MaxFLC
 * calculation inputs, plus a database class that holds lists of them. ProductRecord's copy
 * constructor deep-copies its nested records and lists. PlatformRecord's copy constructor keeps
 * only the products whose distributor code matches, and then deep-copies each one through
 * ProductRecord's copy constructor. LanguageRecord's copy constructor rebuilds its culture from
 * the culture's name and copies its distributor strings. The remaining classes are property bags
 * whose setters store values unchecked, and wsDataBase exposes its lists by reference, so callers
 * edit the stored data directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace WinStartLibrary
{
	/// <summary>
	/// Public fields sit beside three private lists that are reached only through properties. A
	/// null member is valid here: the copy constructor checks each optional member before cloning
	/// it.
	/// </summary>
	[Serializable]
    public class ProductRecord
    {
        public string DistributorCode;   // Distributor code
        public string ProductName;       // Name of the product
        /// <summary>
        /// Stored separately from ModelList and never checked against its length, so the two can
        /// disagree; the copy constructor copies both as they are.
        /// </summary>
        public int NumModels;            // Number of available models
        public ModelRecord[] ModelList;  // List of models with respective parameters
        // Initial Max FLC dialog measures values
        public DialogValuesRecord MaxFLCDialogValues;
        // Initial Select Model dialog measures values
        public DialogValuesRecord SelectModelDialogValues;
        // Product images file names
        public ProductImageRecord ProductImages;
        /// <summary>
        /// The copy constructor copies this into a new list; because strings are immutable, that
        /// alone makes the copy independent of the source.
        /// </summary>
        public List<string> CalcTabOrderList;

        // Applications associated to the product
        private List<ApplicationRecord> applications;
        // Available cultures/languages for application filtering
        private List<CultureInfo> applicationCultures;
        // Available voltage ranges for this product
        private List<ProductVoltageRange> productVoltages;

		//=================================
		public ProductRecord(
			ProductRecord obj)
		//=================================
		{
            // Copy constructor. obj is dereferenced at once, so a null argument throws
            // NullReferenceException; the string and int fields are assigned directly.
            this.DistributorCode = obj.DistributorCode;
            this.ProductName = obj.ProductName;
            this.NumModels = obj.NumModels;
            // A null ModelList stays null in the copy rather than becoming an empty array; every
            // optional member below follows the same rule.
            if (obj.ModelList != null)
            {
                this.ModelList = new ModelRecord[obj.ModelList.Length];
                for (int i = 0; i < obj.ModelList.Length; i++)
                {
                    // Each model goes through ModelRecord's copy constructor, so the new array
                    // holds new objects instead of the source's references.
                    this.ModelList[i] = new ModelRecord(obj.ModelList[i]);
                }
            }

            // Initial Max FLC dialog measures values
            if (obj.MaxFLCDialogValues != null)
            {
                // A new DialogValuesRecord is built from the source, so the copy does not share
                // this object with obj.
                this.MaxFLCDialogValues = new DialogValuesRecord(
                    obj.MaxFLCDialogValues);
            }
            // Initial Select Model dialog measures values
            if (obj.SelectModelDialogValues != null)
            {
                this.SelectModelDialogValues = new DialogValuesRecord(
                    obj.SelectModelDialogValues);
            }
            // Product images file names
            if (obj.ProductImages != null)
            {
                // The images record is also rebuilt through its copy constructor rather than
                // shared.
                this.ProductImages = new ProductImageRecord(
                    obj.ProductImages);
            }
            if (obj.CalcTabOrderList != null)
            {
                this.CalcTabOrderList = new List<string>(obj.CalcTabOrderList);
            }

            // Applications associated to the product
            if (obj.applications != null)
            {
                // The list is rebuilt element by element with new ApplicationRecord objects, so
                // both the list and its entries are separate from obj's.
                this.applications = new List<ApplicationRecord>();
                foreach (ApplicationRecord app in obj.applications)
                {
                    this.applications.Add(new ApplicationRecord(app));
                }
            }
            // Available cultures/languages for application filtering
            if (obj.applicationCultures != null)
            {
                // Only the list is new; the CultureInfo objects inside it are the same references
                // as in obj.
                this.applicationCultures = new List<CultureInfo>(obj.applicationCultures);
            }
            // Available voltage ranges for this product
            if (obj.productVoltages != null)
            {
                // Voltage ranges are cloned one by one, in the same way as the applications above.
                this.productVoltages = new List<ProductVoltageRange>();
                foreach (ProductVoltageRange pvr in obj.productVoltages)
                {
                    this.productVoltages.Add(new ProductVoltageRange(pvr));
                }
            }
        }
		//=============================
		public ProductRecord(
		string DistCode,
		string ProdName)
		//=============================
		{
			// This constructor sets only the two names: ModelList, the dialog values, images and
			// every list stay null, and NumModels stays 0, until a caller assigns them.
			DistributorCode = DistCode;
			ProductName = ProdName;
		}

		//=======================================================
		public List<ApplicationRecord> Applications
		//=======================================================
		{
            // The getter returns the internal list itself rather than a copy, and the setter
            // stores the caller's list uncopied, so the record and the caller share one list.
            get
            {
                return this.applications;
            }
            set
            {
                this.applications = value;
            }
        }
		//=======================================================
		public List<CultureInfo> ApplicationCultures
		//=======================================================
		{
            // Same sharing as Applications: the returned list is the one the record holds.
            get
            {
                return this.applicationCultures;
            }
            set
            {
                this.applicationCultures = value;
            }
        }
		//=======================================================
		public List<ProductVoltageRange> ProductVoltages
		//=======================================================
		{
            // Same sharing as Applications: the stored list is the caller's object.
            get
            {
                return this.productVoltages;
            }
            set
            {
                this.productVoltages = value;
            }
        }
        
	}//end of ProductRecord class

	/// <summary>
	/// A project name, an array of products and save metadata. The copy constructor narrows the
	/// product array to one distributor.
	/// </summary>
	[Serializable]
    public class PlatformRecord
    {
        public string ProjectName;   // Name of the project being loaded
        public ProductRecord[] ProductList; // List of loaded products
        /// <summary>
        /// Starts false. Neither constructor copies it, so a copy built from another record starts
        /// false again.
        /// </summary>
        public bool RecordChanged = false;

        /// <summary>
        /// The field initializer runs in both constructors, so a copy gets its own creation time
        /// rather than obj.DateSaved.
        /// </summary>
        public DateTime DateSaved = DateTime.Now;

		//=================================
		public PlatformRecord(
		PlatformRecord obj,
		string distributorCode)
		//=================================
		{
			// Only ProjectName is copied directly; the products are filtered. If obj.ProductList
			// is null, ProductList here stays null.
			this.ProjectName = obj.ProjectName;
			if (obj.ProductList != null)
			{
				List<ProductRecord> productList = new List<ProductRecord>();
				for (int iProduct = 0; iProduct < obj.ProductList.Length; ++iProduct)
				{
					// A null entry in obj.ProductList would throw when its DistributorCode is
					// read.
					ProductRecord pr = obj.ProductList[iProduct];
					// The string == operator compares values ordinally and case-sensitively.
					// Example: products A with code X, B with code Y and C with code X, filtered
					// by X, give a two-element array holding copies of A and C in their original
					// order. If nothing matches, the result is an empty array, not null.
					if (pr.DistributorCode == distributorCode)
					{
						// The first pass collects references only; the second pass below makes the
						// copies.
						productList.Add(pr);
					}
				}
				// The array is sized from the filtered count, so it has no empty slots.
				this.ProductList = new ProductRecord[productList.Count];
				for (int j = 0; j < productList.Count; ++j)
				{
					// Each kept product is deep-copied, so editing this platform's products leaves
					// obj's untouched.
					this.ProductList[j] =  new ProductRecord(productList[j]);
				}
			}
		}//end of PlatformRecord copy constructor
        
		//=======================
		public PlatformRecord(
		string Name)
		//=======================
		{
			// ProductList stays null after this constructor.
			ProjectName = Name;
		}//end of PlatformRecord constructor

    }//end of PlatformRecord class
    
	/// <summary>
	/// Pairs a culture with a list of distributor strings. Unlike ProductRecord's lists, this list
	/// is never null after either constructor.
	/// </summary>
	[Serializable]
    public class LanguageRecord
    {
        private CultureInfo languageCulture;
        private List<string> distributors;

		//================================
		public LanguageRecord(
		LanguageRecord obj)
		//================================
		{
			// Builds a new CultureInfo from the source culture's name instead of sharing the
			// object. A null obj, a null culture or a null list in obj throws here or on the loop
			// below.
			this.languageCulture = new CultureInfo(obj.languageCulture.Name);
			this.distributors = new List<string>();
			// Copies the strings one at a time; the result is a new list holding the same strings.
			for (int i = 0; i < obj.distributors.Count; ++i)
			{
				this.distributors.Add(obj.distributors[i]);
			}
		}//end of LanguageRecord constructor
        
		//===========================================
		public LanguageRecord(CultureInfo culture)
		//===========================================
		{
			// The culture is stored as passed, without copying, and the distributor list starts
			// empty.
			this.languageCulture = culture;
			this.distributors = new List<string>();
		}//end of LanguageRecord constructor
        
		//================================================
		public CultureInfo LanguageCulture
		//================================================
		{
			// Returns and replaces the culture by reference, without copying.
			get
			{
				return this.languageCulture;
			}
			set
			{
				this.languageCulture = value;
			}
		}
		//================================================
		public List<string> Distributors
		//================================================
		{
			// Exposes the internal list, so Add or Remove calls on the result change this record.
			get
			{
				return this.distributors;
			}
			set
			{
				this.distributors = value;
			}
		}
    }//end of LanguageRecord class

	//================================================
	//===========  Heatsink Records  =================
	//================================================
	[Serializable]
	public class HeatsinkRecord
	{
        /// <summary>
        /// Four values that stay null or 0 until set; the setters store any value without range
        /// checks.
        /// </summary>
        private string heatsinkName;
        private string description;
        private double rthha;
        private double mass;

		//=======================================
		public HeatsinkRecord(
		)
		//=======================================
		{
		}//end of HeatsinkRecord constructor

		//======================================================
		public string HeatsinkName
		//======================================================
		{
			get
			{
				return this.heatsinkName;
			}
			set
			{
				this.heatsinkName = value;
			}
		}

		//======================================================
		public string Description
		//======================================================
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		//======================================================
		public double Rthha
		//======================================================
		{
			get
			{
				return this.rthha;
			}
			set
			{
				this.rthha = value;
			}
		}

		//======================================================
		public double Mass
		//======================================================
		{
			get
			{
				return this.mass;
			}
			set
			{
				this.mass = value;
			}
		}
	}//end of HeatsinkRecord class

	//================================================
	//===========  SCR Records  ======================
	//================================================
	[Serializable]
	public class SCRRecord
	{
        /// <summary>
        /// An SCR name and seven doubles, all 0 until set. No setter validates sign or range.
        /// </summary>
        private string scrName;
        private double vto;           
        private double rt;            
        private double rthjc;         
        private double rthch;         
        private double maxRMSCurrent;
        private double maxAVCurrent; 
        private double tj;            

		//=======================================
		public SCRRecord(
		)
		//=======================================
		{
		}//end of SCRRecord constructor

		//======================================================
		public string SCRName
		//======================================================
		{
			get
			{
				return this.scrName;
			}
			set
			{
				this.scrName = value;
			}
		}

		//======================================================
		public double VTO
		//======================================================
		{
			get
			{
				return this.vto;
			}
			set
			{
				this.vto = value;
			}
		}

		//======================================================
		public double RT
		//======================================================
		{
			get
			{
				return this.rt;
			}
			set
			{
				this.rt = value;
			}
		}

		//======================================================
		public double Rthjc
		//======================================================
		{
			get
			{
				return this.rthjc;
			}
			set
			{
				this.rthjc = value;
			}
		}

		//======================================================
		public double Rthch
		//======================================================
		{
			get
			{
				return this.rthch;
			}
			set
			{
				this.rthch = value;
			}
		}

		//======================================================
		public double MaxRMSCurrent
		//======================================================
		{
			get
			{
				return this.maxRMSCurrent;
			}
			set
			{
				this.maxRMSCurrent = value;
			}
		}

		//======================================================
		public double MaxAVCurrent
		//======================================================
		{
			get
			{
				return this.maxAVCurrent;
			}
			set
			{
				this.maxAVCurrent = value;
			}
		}

		//======================================================
		public double TJ
		//======================================================
		{
			get
			{
				return this.tj;
			}
			set
			{
				this.tj = value;
			}
		}
	}//end of SCRRecord class

	//================================================
	//===========  CalcMaxFLC Records  ===============
	//================================================
	[Serializable]
	public class CalcMaxFLCRecord
	{
        /// <summary>
        /// Inputs for the MaxFLC calculation, all 0, null or false until set. Nothing here checks
        /// that DutyCycle or the times are consistent with each other.
        /// </summary>
        private string name;
        private double startsPerHour;
        private double startCurrent;
        private double startTime;
        private double stopTime;
        private double dutyCycle;
        private double ambientTemp;
        private double altitude;
        private bool bypassed;
        private bool insideDelta; 

		//=======================================
		public CalcMaxFLCRecord(
		)
		//=======================================
		{
		}//end of CalcMaxFLCRecord constructor

		//======================================================
		public string Name
		//======================================================
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		//======================================================
		public double StartsPerHour
		//======================================================
		{
			get
			{
				return this.startsPerHour;
			}
			set
			{
				this.startsPerHour = value;
			}
		}

		//======================================================
		public double StartCurrent
		//======================================================
		{
			get
			{
				return this.startCurrent;
			}
			set
			{
				this.startCurrent = value;
			}
		}

		//======================================================
		public double StartTime
		//======================================================
		{
			get
			{
				return this.startTime;
			}
			set
			{
				this.startTime = value;
			}
		}

		//======================================================
		public double StopTime
		//======================================================
		{
			get
			{
				return this.stopTime;
			}
			set
			{
				this.stopTime = value;
			}
		}

		//======================================================
		public double DutyCycle
		//======================================================
		{
			get
			{
				return this.dutyCycle;
			}
			set
			{
				this.dutyCycle = value;
			}
		}

		//======================================================
		public double AmbientTemp
		//======================================================
		{
			get
			{
				return this.ambientTemp;
			}
			set
			{
				this.ambientTemp = value;
			}
		}

		//======================================================
		public double Altitude
		//======================================================
		{
			get
			{
				return this.altitude;
			}
			set
			{
				this.altitude = value;
			}
		}

		//======================================================
		public bool Bypassed
		//======================================================
		{
			get
			{
				return this.bypassed;
			}
			set
			{
				this.bypassed = value;
			}
		}

		//======================================================
		public bool InsideDelta
		//======================================================
		{
			get
			{
				return this.insideDelta;
			}
			set
			{
				this.insideDelta = value;
			}
		}
	}//end of CalcMaxFLCRecord class

	//================================================
	//===========  MaxFLC Records  ===================
	//================================================
	[Serializable]
	public class MaxFLCScrHsRecord
	{
        /// <summary>
        /// Holds SCR and heatsink names as plain strings, not references to SCRRecord or
        /// HeatsinkRecord objects, and nothing here checks them against any list.
        /// </summary>
        private string name;
        private string scrName;
        private string heatsinkName;

		//=======================================
		public MaxFLCScrHsRecord(
		)
		//=======================================
		{
		}//end of MaxFLCScrHsRecord constructor

		//======================================================
		public string Name
		//======================================================
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		//======================================================
		public string SCRName
		//======================================================
		{
			get
			{
				return this.scrName;
			}
			set
			{
				this.scrName = value;
			}
		}

		//======================================================
		public string HeatsinkName
		//======================================================
		{
			get
			{
				return this.heatsinkName;
			}
			set
			{
				this.heatsinkName = value;
			}
		}
	}//end of MaxFLCScrHsRecord class

	//================================================================
	// Database class
	//================================================================
	[Serializable]
	public class wsDataBase
	{
		/// <summary>
		/// Untyped ArrayLists: elements come back as object and must be cast, and nothing stops an
		/// item of the wrong type from being added.
		/// </summary>
		public System.Collections.ArrayList DistributorDB;
		public System.Collections.ArrayList ProductDB;
		/// <summary>
		/// Left null by the parameterless constructor, like every field in this class.
		/// </summary>
		public DistributorRecord Distributor;
		/// <summary>
		/// All five typed lists are null after construction; a caller must assign a list through
		/// its property before calling Add on it.
		/// </summary>
		private List<LanguageRecord> languageList;
		private List<HeatsinkRecord> heatsinkDB;
		private List<SCRRecord> scrDB;
		private List<CalcMaxFLCRecord> calcMaxFLCDB;
		private List<MaxFLCScrHsRecord> maxFLCScrHsDB;

		//==========================
		public wsDataBase()
		//==========================
		{
		}

		/// <summary>
		/// Like the other list properties below, this hands out and stores the list by reference,
		/// without copying.
		/// </summary>
		public List<LanguageRecord> LanguageList
		{
			get
			{
				return this.languageList;
			}
			set
			{
				this.languageList = value;
			}
		}

		//================================================
		public List<HeatsinkRecord> HeatsinkDB
		//================================================
		{
			// The same heatsink list is shared between the database and any caller that reads it.
			get
			{
				return this.heatsinkDB;
			}
			set
			{
				this.heatsinkDB = value;
			}
		}

		//================================================
		public List<SCRRecord> ScrDB
		//================================================
		{
			// The returned SCR list is the live one, so callers can change it in place.
			get
			{
				return this.scrDB;
			}
			set
			{
				this.scrDB = value;
			}
		}

		//================================================
		public List<CalcMaxFLCRecord> CalcMaxFLCDB
		//================================================
		{
			// Replacing this list through the setter drops the database's reference to the old
			// one.
			get
			{
				return this.calcMaxFLCDB;
			}
			set
			{
				this.calcMaxFLCDB = value;
			}
		}

		//================================================
		public List<MaxFLCScrHsRecord> MaxFLCScrHsDB
		//================================================
		{
			// Returned by reference; any edit a caller makes is seen by everyone else who holds
			// the database.
			get
			{
				return this.maxFLCScrHsDB;
			}
			set
			{
				this.maxFLCScrHsDB = value;
			}
		}
	}//end of wsDataBase class

}//end of WinStartLibrary namespace
