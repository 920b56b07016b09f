/*
 * Stand-in for the maker's database tool, which is not part of this project: it builds a
 * distributor database (a BinaryFormatter-serialized WinStartLibrary.wsDataBase) from the readable
 * text under data/ and writes it as WinStart.wdb into the folder given, beside WinStart.exe.
 * All images are placeholders drawn here: plain filled bitmaps and a plain icon.
 *
 *   DatabaseWriter.exe FOLDER [--code DISTRIBUTORCODE] [--branded]
 *
 * --branded adds the splash and background images, the product buttons and the web link's look.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using WinStartLibrary;

namespace DatabaseWriter
{
    public static class Program
    {
        public const string DefaultCode = "ws100200";
        const string OtherCode = "ws900900";

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: DatabaseWriter.exe FOLDER [--code DISTRIBUTORCODE] [--branded]");
                return 2;
            }
            int codeAt = Array.IndexOf(args, "--code");
            string code = codeAt >= 0 ? args[codeAt + 1] : DefaultCode;
            string path = Write(args[0], code, Array.IndexOf(args, "--branded") >= 0);
            Console.WriteLine("wrote " + path);
            return 0;
        }

        public static string Write(string folder, string code, bool branded)
        {
            string data = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "data");
            wsDataBase db = new wsDataBase();
            db.Distributor = ReadDistributor(Path.Combine(data, "distributor.txt"), code, branded);
            db.LanguageList = new List<LanguageRecord>();
            db.Distributor.LanguageResourceManager = new WinStartResourceManager();
            db.Distributor.supportedCultures = new List<CultureInfo>();
            string[] languageFiles = Directory.GetFiles(data, "strings.*.txt");
            Array.Sort(languageFiles);
            foreach (string file in languageFiles)
            {
                CultureInfo culture = new CultureInfo(Path.GetFileNameWithoutExtension(file).Substring("strings.".Length));
                LanguageResource resource = new LanguageResource(culture);
                foreach (string line in File.ReadAllLines(file))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                        resource.SaveString(line.Substring(0, equals), line.Substring(equals + 1));
                }
                db.Distributor.LanguageResourceManager.LanguageResources.Add(resource);
                db.Distributor.supportedCultures.Add(culture);
                LanguageRecord language = new LanguageRecord(culture);
                language.Distributors = new List<string> { code };
                db.LanguageList.Add(language);
            }
            PlatformRecord platform = new PlatformRecord("Sample");
            platform.ProductList = ReadProducts(Path.Combine(data, "products.txt"), code, branded).ToArray();
            db.ProductDB = new ArrayList { platform };
            db.DistributorDB = new ArrayList { db.Distributor };
            db.HeatsinkDB = new List<HeatsinkRecord>();
            db.ScrDB = new List<SCRRecord>();
            db.CalcMaxFLCDB = new List<CalcMaxFLCRecord>();
            db.MaxFLCScrHsDB = new List<MaxFLCScrHsRecord>();

            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "WinStart.wdb");
            using (FileStream stream = File.Create(path))
                new BinaryFormatter().Serialize(stream, db);
            return path;
        }

        static DistributorRecord ReadDistributor(string file, string code, bool branded)
        {
            DistributorRecord distributor = new DistributorRecord();
            foreach (string line in File.ReadAllLines(file))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                    typeof(DistributorRecord).GetField(line.Substring(0, equals)).SetValue(distributor, line.Substring(equals + 1));
            }
            distributor.DistributorCode = code;
            distributor.DateSaved = DateTime.Now;
            using (Bitmap bitmap = Placeholder(32, 32, Color.SteelBlue))
            using (Icon icon = Icon.FromHandle(bitmap.GetHicon()))
            using (MemoryStream stream = new MemoryStream())
            {
                icon.Save(stream);
                distributor.IconBytes = stream.ToArray();
            }
            if (branded)
            {
                distributor.SplashImage = Placeholder(550, 360, Color.FromArgb(230, 30, 60, 110));
                distributor.BackgroundImage = Placeholder(800, 600, Color.LightSteelBlue);
                distributor.WebLocationMainForm = new Point(300, 540);
                distributor.WebLocationAboutDlg = new Point(40, 300);
                distributor.FontSizeLinkMainForm = 12f;
                distributor.FontSizeLinkAboutDlg = 10f;
                distributor.FormLinkBackColour = Color.LightSteelBlue;
                distributor.FormLinkTextColour = Color.DarkBlue;
                distributor.DialogLinkBackColour = Color.FromArgb(30, 60, 110);
                distributor.DialogLinkTextColour = Color.White;
            }
            return distributor;
        }

        static List<ProductRecord> ReadProducts(string file, string code, bool branded)
        {
            List<ProductRecord> products = new List<ProductRecord>();
            List<ModelRecord> models = null;
            ProductRecord product = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                switch (f[0])
                {
                    case "product":
                        string name = line.Substring(line.IndexOf(f[1]) + f[1].Length).Trim();
                        product = new ProductRecord(f[1] == "own" ? code : OtherCode, name);
                        product.MaxFLCDialogValues = new DialogValuesRecord();
                        models = new List<ModelRecord>();
                        products.Add(product);
                        if (branded)
                        {
                            product.ProductImages = new ProductImageRecord();
                            product.ProductImages.DefaultButtonImage = Placeholder(220, 66, Color.SteelBlue);
                            product.ProductImages.MouseOverButtonImage = Placeholder(220, 66, Color.CornflowerBlue);
                            product.ProductImages.PressedButtonImage = Placeholder(220, 66, Color.Navy);
                        }
                        break;
                    case "dialog":
                        DialogValuesRecord.DlgItemValues values;
                        values.Default = int.Parse(f[2]);
                        values.Min = int.Parse(f[3]);
                        values.Max = int.Parse(f[4]);
                        typeof(DialogValuesRecord).GetField(f[1]).SetValue(product.MaxFLCDialogValues, values);
                        product.SelectModelDialogValues = new DialogValuesRecord(product.MaxFLCDialogValues);
                        break;
                    case "model":
                        double[] v = Array.ConvertAll(f, s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0.0);
                        models.Add(new ModelRecord
                        {
                            ModelName = f[1], DstrbtrProductName = product.ProductName, ParentProductName = product.ProductName,
                            InternalBypass = f[2] == "bypass", SixWire = f[3] == "sixwire",
                            vto = v[4], rt = v[5], rthjc = v[6], rthch = v[7], av_current = v[8], rms_current = v[9],
                            rthha = v[10], mass = v[11], max_current = v[12], flc = v[13], tj = v[14], pd = v[15], adjust_ratio = v[16]
                        });
                        product.ModelList = models.ToArray();
                        product.NumModels = models.Count;
                        break;
                    case "cultures":
                        product.ApplicationCultures = new List<CultureInfo>();
                        for (int i = 1; i < f.Length; i++)
                            product.ApplicationCultures.Add(new CultureInfo(f[i]));
                        product.Applications = new List<ApplicationRecord>();
                        break;
                    case "application":
                        product.Applications.Add(new ApplicationRecord
                        {
                            StartCurrentValues = Array.ConvertAll(f[1].Split(','), double.Parse),
                            StartTimeValues = Array.ConvertAll(f[2].Split(','), int.Parse),
                            StopTimeValues = Array.ConvertAll(f[3].Split(','), int.Parse),
                            NameTranslations = new List<string>(line.Substring(line.IndexOf(f[4])).Split('|'))
                        });
                        break;
                    case "voltages":
                        product.ProductVoltages = new List<ProductVoltageRange>();
                        for (int i = 1; i < f.Length; i++)
                        {
                            string[] range = f[i].Split('-');
                            product.ProductVoltages.Add(new ProductVoltageRange { VoltageMin = int.Parse(range[0]), VoltageMax = int.Parse(range[1]) });
                        }
                        break;
                    case "image":
                        if (product.ProductImages == null)
                            product.ProductImages = new ProductImageRecord();
                        product.ProductImages.ProductImage = Placeholder(320, 200, Color.Gainsboro);
                        break;
                    case "taborder":
                        product.CalcTabOrderList = new List<string>(line.Substring(line.IndexOf(f[1])).Split('|'));
                        break;
                    case "buttonpos":
                        if (branded)
                        {
                            product.ProductImages.ManualBtnPos = true;
                            product.ProductImages.ButtonPos = new Point(int.Parse(f[1]), int.Parse(f[2]));
                        }
                        break;
                }
            }
            return products;
        }

        // A blank placeholder where the art is missing: a bitmap filled with one colour.
        static Bitmap Placeholder(int width, int height, Color colour)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(colour);
            return bitmap;
        }
    }
}
