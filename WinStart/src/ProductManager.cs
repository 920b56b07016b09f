/*
 * Holds the product records passed in at construction and serves them to callers. Callers can
 * validate every record, look one up by name, or list all names. Validation checks each product
 * and then each of its models in order. The first rule broken throws an exception, which is shown
 * as a warning dialog and turns the result to false, so only one problem is reported per call.
 * DistributorData comes from a FileManager field and is null whenever that field or its data is
 * null.
 */
using System;
using WinStartLibrary;
namespace WinStart
{
    class ProductManager
    {
        private FileManager ConfigFileMngr;
        private ProductRecord[] ProductList;
        public ProductManager( ProductRecord[] Products)
        {
            ProductList = Products;
        }

        /// <summary>
        /// The model-list check runs before the name check, so a product with both faults reports
        /// its empty list.
        /// </summary>
        public bool ValidateProductData()
        {
            bool returnOK = true;
            try
            {
                foreach (ProductRecord product in ProductList)
                {
                    // Validation rejects empty model lists because FindModel indexes into the list
                    // without a length check.
                    if (product.ModelList.Length == 0)
                        throw new Exception("Empty model list in " + product.ProductName + " product data!");
                    if (product.ProductName.Length == 0)
                        throw new Exception("Invalid product name found!");
                    foreach (ModelRecord model in product.ModelList)
                    {
                        if (model.ModelName.Length == 0)
                            throw new Exception("Model name error in " + product.ProductName + " product data!" +
                                                "Empty model name found");
                        // Every numeric parameter must be strictly positive, except tj, which is
                        // range-checked below.
                        if (model.av_current <= 0.0)
                            throw new Exception("Invalid av_current value in " + product.ProductName + " product data! \n" +
                                    "av_current = " + model.av_current.ToString());
                        if (model.mass <= 0.0)
                            throw new Exception("Invalid mass value in " + product.ProductName + " product data! \n" +
                                    "mass = " + model.mass.ToString());
                        if (model.max_current <= 0.0)
                            throw new Exception("Invalid max_current value in " + product.ProductName + " product data! \n" +
                                    "max_current = " + model.max_current.ToString());
                        if (model.rms_current <= 0.0)
                            throw new Exception("Invalid rms_current value in " + product.ProductName + " product data! \n" +
                            "rms_current = " + model.rms_current.ToString());
                        if (model.rt <= 0.0)
                            throw new Exception("Invalid rt value in " + product.ProductName + " product data! \n" +
                                    "rt = " + model.rt.ToString());
                        if (model.rthch <= 0.0)
                            throw new Exception("Invalid rthch value in " + product.ProductName + " product data! \n" +
                                    "rthch = " + model.rthch.ToString());
                        if (model.rthha <= 0.0)
                            throw new Exception("Invalid rthha value in " + product.ProductName + " product data! \n" +
                                    "rthha = " + model.rthha.ToString());
                        if (model.rthjc <= 0.0)
                            throw new Exception("Invalid rthjc value in " + product.ProductName + " product data! \n" +
                                     "rthjc = " + model.rthjc.ToString());
                        // tj must lie within 90..200 inclusive.
                        if (model.tj < 90.0 || model.tj > 200.0)
                            throw new Exception("Invalid tj value in " + product.ProductName + " product data! \n" +
                                    "tj = " + model.tj.ToString());
                        if (model.vto <= 0.0)
                            throw new Exception("Invalid vto value in " + product.ProductName + " product data! \n" +
                                    "vto = " + model.vto.ToString());
                        if (model.adjust_ratio <= 0.0)
                            throw new Exception("Invalid adjust_ratio value in " + product.ProductName + " product data! \n" +
                                    "adjust_ratio = " + model.adjust_ratio.ToString());
                    }
                }
            }
            catch(Exception e)
            {
                // Any exception raised during the scan reaches this handler, including ones not
                // thrown by the checks above, and ends in a warning and false.
                returnOK = false ;
                WinStartMessage.ShowWarning(e.Message);
            }
            return returnOK;
        }

        public ProductRecord GetProduct(string ProductName)
        {
            ProductRecord returnValue = null;
            // The scan has no early exit, so with duplicate names the last match wins. The
            // comparison is ordinal and case-sensitive, and the result is null when no name
            // matches.
            foreach (ProductRecord productRecord in this.ProductList)
            {
                if (productRecord.ProductName == ProductName)
                {
                    returnValue = productRecord;
                }
            }
            return returnValue;
        }

        public string[] GetProductNames()
        {
            string[] returnValue = new string[] { };
            foreach (ProductRecord productRecord in this.ProductList)
            {
                // The array grows by one and is copied on every product, keeping ProductList
                // order. An empty ProductList yields an empty array.
                Array.Resize<string>(ref returnValue, returnValue.Length + 1);
                returnValue[returnValue.Length - 1] = productRecord.ProductName;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns a reference to the Distributor informatiom
        /// </summary>
        public DistributorRecord DistributorData
        {
            get 
            {
                if (ConfigFileMngr != null && ConfigFileMngr.DistributorData != null)
                    return ConfigFileMngr.DistributorData;
                return null;
            }
        }

    }
}
