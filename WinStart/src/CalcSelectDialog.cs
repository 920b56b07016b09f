namespace WinStart
{
    using StarterCalculations;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using WinStartLibrary;

    public class CalcSelectDialog : Form
    {
        /// <summary>
        /// Computes the maximum FLC, IEC rating text and power text for the Max FLC page;
        /// CalculateMaxFLCResults sets its inputs before each calc_max_flc call.
        /// </summary>
        private MaxFlcCalculator flcCalculator;
        /// <summary>
        /// Created on the first successful wizard launch and disposed when the form closes; it
        /// stays null until then, and that null test is what keeps a second launch from adding
        /// another watcher.
        /// </summary>
        private FileSystemWatcher watcher;
        private ProductRecord product;
        /// <summary>
        /// False until the Shown event; both application-value methods do nothing while it is
        /// false, so combo box events raised during construction don't load application values.
        /// </summary>
        private bool dialogDisplayed;
        /// <summary>
        /// Application records in the same order as the items of both application combo boxes, so a
        /// combo SelectedIndex indexes this list directly.
        /// </summary>
        private List<ApplicationRecord> applications;
        /// <summary>
        /// Static, so shared by every open instance of the dialog; the constructor resets it to
        /// null, choosing an application sets it, and the report omits the application line while
        /// it is null.
        /// </summary>
        private static string selectModelApplicationName;
        /// <summary>
        /// Same role as the select-model name, for the Max FLC page's application combo box.
        /// </summary>
        private static string maxFLCApplicationName;
        /// <summary>
        /// False when the product lists no voltage ranges; the voltage combo boxes are then hidden,
        /// the wizard's voltage is ignored and no voltage line is printed.
        /// </summary>
        private bool voltageRangeSupported;
        /// <summary>
        /// Product name with any bracketed suffix removed; the tab Enter handlers build the window
        /// title from it.
        /// </summary>
        private string ProductName;
        private DistributorRecord distributor;
        /// <summary>
        /// Connection used by the last Max FLC calculation: true when the selected model has
        /// internal bypass or the bypass box is checked; the report reads it for the connection
        /// wording and to decide whether to list duty cycle.
        /// </summary>
        private bool maxFLCStarterBypassed;
        /// <summary>
        /// Set around code that changes chkBxModelBypassed.Checked, so the CheckedChanged handler
        /// treats the change as programmatic and neither overwrites the user's choice nor starts
        /// another search.
        /// </summary>
        private bool ignoreModelBypassEvent;
        /// <summary>
        /// The last* fields hold the last accepted text of each parameter box; a rejected entry is
        /// replaced by this text, and the select-model handlers compare against it to skip a search
        /// when nothing changed.
        /// </summary>
        private string lastAltitude;
        private string lastAmbientTemp;
        private string lastDC;
        private string lastStartCrrnt;
        private string lastStartTime;
        private string lastStartsPerHr;
        private string lastStopTime;
        private string lastModelFLC;
        private string lastModelAltitude;
        private string lastModelAmbientTemp;
        private string lastModelDC;
        private string lastModelStartCrrnt;
        private string lastModelStartTime;
        private string lastModelStartsPerHr;
        private string lastModelStopTime;
        /// <summary>
        /// The bypass choice the user last made on the select-model page; FindModel applies it in
        /// its second search.
        /// </summary>
        private bool userBypassFlagChecked;
        private ModelFinder modelFinder;
        /// <summary>
        /// True when at least one model has no internal bypass; only then is the select-model
        /// bypass box shown and re-enabled.
        /// </summary>
        private bool bypassedModelAvailable;
        /// <summary>
        /// Application combo index captured on Click, before the user picks a new item, so a choice
        /// whose values fail validation can be put back.
        /// </summary>
        private int preIndexApplication;
        /// <summary>
        /// Cleared by a Validating handler that rejects its value and set true again at the start
        /// of the next one; SetModelApplicationValues reads it right after forcing validation to
        /// learn whether the application's value was accepted.
        /// </summary>
        private bool checkModelStartTimeApplication;
        private bool checkModelStartCrrntApplication;
        private bool checkModelStopTimeApplication;
        private int preIndexApplication_maxflc;
        /// <summary>
        /// The _maxflc fields play the same part for the Max FLC page and
        /// SetMaxFLCApplicationValues.
        /// </summary>
        private bool checkModelStartTimeApplication_maxflc;
        private bool checkModelStartCrrntApplication_maxflc;
        private bool checkModelStopTimeApplication_maxflc;
        private ComboBox comboBoxApplications;
        private Label lblSelectApplication;
        private PictureBox pictureBoxProductImage;
        private Label lblSelectAppMaxFLC;
        private ComboBox comboBoxMaxFLCApplications;
        private Label lblVoltage;
        private ComboBox comboBoxVoltages;
        private Label lblVoltageSelectModel;
        private ComboBox comboBoxVoltagesSelectModel;
        private Button btnClose;
        private TabControl tabCntrlStarter;
        private TabPage tabAbout;
        private TabPage tabCalcMaxFLC;
        private TabPage tabSelectModel;
        private GroupBox grpBxResults;
        private GroupBox grpBxAppParams;
        private GroupBox grpBxModel;
        private Label lblModel;
        private Label lblStopTime;
        private Label lblStartTime;
        private Label lblStartsPerHr;
        private ComboBox cmbBxStarterModel;
        private TextBox txtBxStartsPerHr;
        private Label lblAmbTemp;
        private TextBox txtBxAltitude;
        private TextBox txtBxDutyCycle;
        private TextBox txtBxStartCurrent;
        private Label lblAltitude;
        private Label lblDutyCycle;
        private Label lblStartCurrent;
        private TextBox txtBxAmbTemp;
        private TextBox txtBxStopTime;
        private TextBox txtBxStartTime;
        private Label lblInsideDelta;
        private Label lblInline;
        private Label lblIEC947;
        private Label lblInlineFLCResult;
        private Label lblIEC947Result;
        private Label lblInsideDeltaFLC;
        private CheckBox chkBxInsideDelta;
        private CheckBox chkBxBypassed;
        private Label lblPowerResult;
        private Label lblPower;
        private Label lblM;
        private Label lblPerc2;
        private Label lblPerc;
        private Label lblDegC;
        private Label lblSec2;
        private Label lblSec;
        private Label lblWatts;
        private Label lblAmps2;
        private Label lblAmps;
        private GroupBox grpBxParameters;
        private GroupBox grpBxModelResult;
        private TextBox txtBxModelStartsPerHr;
        private Label lblAmps3;
        private TextBox txtBxModelFLC;
        private Label lblMotorFLC;
        private TextBox txtBxModelAmbientTemp;
        private Label lblModelStopTime;
        private TextBox txtBxModelStopTime;
        private Label lblModelStartTime;
        private TextBox txtBxModelStartTime;
        private Label lblModelStartsPerHr;
        private Label lblModelAltitude;
        private TextBox txtBxModelAltitude;
        private Label lblModelDC;
        private TextBox txtBxModelDC;
        private Label lblModelStartCrrnt;
        private TextBox txtBxModelStartCrrnt;
        private Label lblAmbientTemp;
        private Label lblModelType;
        private Label lblModelMeters;
        private Label lblModelPerc2;
        private Label lblModelPerc;
        private Label lblModelDegC;
        private Label lblModelSeconds2;
        private Label lblModelSeconds;
        private Label lblModelResult;
        private Label lblMotor;
        private CheckBox chkBxModelInsideDelta;
        private CheckBox chkBxModelBypassed;
        private IContainer components;
        private Button btnPrint;
        private Button btnCopy;
        private ToolTip toolTipButtons;
        /// <summary>
        /// Records how the last validation was triggered: Return for the Enter key or a click, Tab
        /// for any other non-digit key; rejected entries step focus back only in the Tab case.
        /// </summary>
        private Keys validateKey;

        /// <summary>
        /// Builds the dialog from the selected product and distributor. The order matters: text
        /// boxes get their defaults before cmbBxStarterModel.SelectedIndex is set to 0, because
        /// that assignment raises SelectedIndexChanged, which runs CalculateMaxFLCResults against
        /// those boxes. Application values are not loaded here because dialogDisplayed is still
        /// false.
        /// </summary>
        public CalcSelectDialog(ProductRecord selectedProduct, DistributorRecord activeDistributor)
        {
            this.InitializeComponent();
            this.flcCalculator = new MaxFlcCalculator();
            this.modelFinder = new ModelFinder(selectedProduct);
            this.dialogDisplayed = false;
            this.product = selectedProduct;
            this.distributor = activeDistributor;
            // The names are static, so without this reset a previous dialog's application would
            // appear in this dialog's report.
            selectModelApplicationName = null;
            maxFLCApplicationName = null;
            // Model combo items follow ModelList order, so the combo index is used as an index
            // into ModelList throughout.
            foreach (ModelRecord model in this.product.ModelList)
            {
                this.cmbBxStarterModel.Items.Add(model.ModelName);
            }
            // Applications are offered only when the product has both the records and their
            // translation cultures; otherwise the selectors are hidden.
            if ((this.product.Applications != null) && (this.product.ApplicationCultures != null))
            {
                CultureInfo currentUICulture = Thread.CurrentThread.CurrentUICulture;
                CultureInfo applicationCulture = null;
                // The translation culture is the last entry whose full name equals the UI culture;
                // failing that, the last entry with the same two-letter language. For UI culture
                // fr-CA and cultures en-US, fr-FR there is no exact match, fr-FR matches by
                // language and cultureIndex becomes 1.
                foreach (CultureInfo culture in this.product.ApplicationCultures)
                {
                    if (culture.Name == currentUICulture.Name)
                    {
                        applicationCulture = culture;
                    }
                }
                if (applicationCulture == null)
                {
                    foreach (CultureInfo culture in this.product.ApplicationCultures)
                    {
                        if (culture.TwoLetterISOLanguageName == currentUICulture.TwoLetterISOLanguageName)
                        {
                            applicationCulture = culture;
                        }
                    }
                }
                // With no match at all, the first culture's translations are used.
                int cultureIndex = 0;
                if (applicationCulture != null)
                {
                    cultureIndex = this.product.ApplicationCultures.IndexOf(applicationCulture);
                }
                List<string> list = new List<string>();
                // The first application keeps the top place and the rest are sorted by translated
                // name; this assumes Applications has at least one entry, since Applications[0] is
                // read afterwards.
                for (int i = 1; i < this.product.Applications.Count; i++)
                {
                    list.Add(this.product.Applications[i].NameTranslations[cultureIndex]);
                }
                list.Sort();
                list.Insert(0, this.product.Applications[0].NameTranslations[cultureIndex]);
                // Rebuilds the records in list order by matching translated names, so
                // this.applications lines up with the combo items; the alignment holds while
                // translated names are unique, since a repeated name adds every matching record
                // for every occurrence.
                this.applications = new List<ApplicationRecord>();
                foreach (string applicationName in list)
                {
                    foreach (ApplicationRecord application in this.product.Applications)
                    {
                        if (application.NameTranslations[cultureIndex] == applicationName)
                        {
                            this.applications.Add(application);
                        }
                    }
                }
                foreach (string applicationName in list)
                {
                    this.comboBoxApplications.Items.Add(applicationName);
                    this.comboBoxMaxFLCApplications.Items.Add(applicationName);
                }
                // No selection yet; the Shown handler selects the first item once dialogDisplayed
                // is true.
                this.comboBoxApplications.SelectedIndex = -1;
                this.comboBoxMaxFLCApplications.SelectedIndex = -1;
            }
            else
            {
                this.lblSelectApplication.Hide();
                this.comboBoxApplications.Hide();
                this.lblSelectAppMaxFLC.Hide();
                this.comboBoxMaxFLCApplications.Hide();
                // Without the selectors, the remaining parameter controls in both groups move up
                // 20 pixels to close the gap.
                foreach (Control control in this.grpBxParameters.Controls)
                {
                    control.Location = new Point(control.Location.X, control.Location.Y - 20);
                }
                foreach (Control control in this.grpBxAppParams.Controls)
                {
                    control.Location = new Point(control.Location.X, control.Location.Y - 20);
                }
            }
            this.voltageRangeSupported = true;
            if (selectedProduct.ProductVoltages != null)
            {
                if (selectedProduct.ProductVoltages.Count > 0)
                {
                    // Each range becomes an item such as "200 to 480 Vac", with the middle word
                    // from the dlg_to translation; both voltage combos get the same list, so an
                    // index means the same range in either combo and in ProductVoltages.
                    foreach (ProductVoltageRange range in selectedProduct.ProductVoltages)
                    {
                        string item = range.VoltageMin.ToString() + " " + FileManager.GetString("dlg_to") + " " + range.VoltageMax.ToString() + " Vac";
                        this.comboBoxVoltages.Items.Add(item);
                        this.comboBoxVoltagesSelectModel.Items.Add(item);
                    }
                    this.comboBoxVoltages.SelectedIndex = 0;
                    this.comboBoxVoltagesSelectModel.SelectedIndex = 0;
                }
                else
                {
                    this.voltageRangeSupported = false;
                }
            }
            else
            {
                this.voltageRangeSupported = false;
            }
            // Hiding the voltage selectors shifts the model selector down 16 pixels and the
            // application selector down 34.
            if (!this.voltageRangeSupported)
            {
                this.comboBoxVoltages.Hide();
                this.lblVoltage.Hide();
                this.cmbBxStarterModel.Location = new Point(this.cmbBxStarterModel.Location.X, this.cmbBxStarterModel.Location.Y + 16);
                this.lblModel.Location = new Point(this.lblModel.Location.X, this.lblModel.Location.Y + 16);
                this.comboBoxVoltagesSelectModel.Hide();
                this.lblVoltageSelectModel.Hide();
                this.lblSelectApplication.Location = new Point(this.lblSelectApplication.Location.X, this.lblSelectApplication.Location.Y + 34);
                this.comboBoxApplications.Location = new Point(this.comboBoxApplications.Location.X, this.comboBoxApplications.Location.Y + 34);
            }
            // Drops everything from the first [ on and trims, so "Starter 3 [X]" becomes "Starter
            // 3".
            string productName = selectedProduct.ProductName;
            int bracketIndex = productName.IndexOf("[");
            if (bracketIndex >= 0)
            {
                productName = productName.Remove(bracketIndex);
            }
            productName = productName.Trim();
            base.Text = productName;
            this.ProductName = productName;
            // Reorders tabs before the About tab may be removed below.
            this.SetTabOrder(selectedProduct.CalcTabOrderList);
            ProductImageRecord productImages = selectedProduct.ProductImages;
            // The About tab stays only when the product supplies an image.
            if (productImages != null)
            {
                if (productImages.ProductImage != null)
                {
                    this.pictureBoxProductImage.Image = productImages.ProductImage;
                }
                else
                {
                    this.tabCntrlStarter.TabPages.Remove(this.tabAbout);
                }
            }
            else
            {
                this.tabCntrlStarter.TabPages.Remove(this.tabAbout);
            }
            this.LoadTranslationText();
            // Only this distributor code gets the enlarged layout with the motor wizard button and
            // the motor result label.
            if (distributor.DistributorCode == "ws761124") FormatForLS();
            // The initial values must be in place before the model combo is set to 0 below, which
            // triggers the first Max FLC calculation.
            this.SetInitialMaxFLCValues(selectedProduct);
            this.SetInitialSelectModelValues(selectedProduct);
            this.SetMaxFLCTextboxCharLimit(selectedProduct);
            this.SetSelectModelTextboxChars(selectedProduct);
            // Raises SelectedIndexChanged: SetMaxFLCApplicationValues returns at once because the
            // dialog is not shown yet, and CalculateMaxFLCResults runs with the default values.
            this.cmbBxStarterModel.SelectedIndex = 0;
            // InitMaxFLCTab runs after that calculation and resets the inside-delta box visibility
            // from the first model.
            this.InitMaxFLCTab(selectedProduct);
            this.InitModelTab(selectedProduct);
            // The revert indexes start at the first item and the check flags start true, so no
            // application is reverted before a validation has failed.
            this.preIndexApplication = 0;
            this.checkModelStartTimeApplication = true;
            this.checkModelStartCrrntApplication = true;
            this.checkModelStopTimeApplication = true;
            this.preIndexApplication_maxflc = 0;
            this.checkModelStartTimeApplication_maxflc = true;
            this.checkModelStartCrrntApplication_maxflc = true;
            this.checkModelStopTimeApplication_maxflc = true;
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip component.
        /// </summary>
        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Enlarges the dialog by 80 pixels and the select-model parameter group by 40, moves the
        /// buttons and the select-model fields down to make room, and adds three controls created
        /// here: a motor caption and the lblMotor label in the result group, and a button in the
        /// parameter group that launches the motor wizard. lblMotor is not created by
        /// InitializeComponent, so it exists only after this method; its readers are the wizard
        /// handler, reachable only through the button made here, and the report line gated on the
        /// same distributor code.
        /// </summary>
        private void FormatForLS()
        {
            Height = Height + 80;

            btnClose.Location = new Point(btnClose.Location.X, btnClose.Location.Y + 80);
            btnCopy.Location = new Point(btnCopy.Location.X, btnCopy.Location.Y + 80);
            btnPrint.Location = new Point(btnPrint.Location.X, btnPrint.Location.Y + 80);

            tabCntrlStarter.Height = tabCntrlStarter.Height + 80;

            grpBxModelResult.Location = new Point(grpBxModelResult.Location.X, grpBxModelResult.Location.Y + 40);
            grpBxParameters.Height = grpBxParameters.Height + 40;
            lblSelectApplication.Location = new Point(lblSelectApplication.Location.X, lblSelectApplication.Location.Y + 40);
            comboBoxApplications.Location = new Point(comboBoxApplications.Location.X, comboBoxApplications.Location.Y + 40);
            lblVoltageSelectModel.Location = new Point(lblVoltageSelectModel.Location.X, lblVoltageSelectModel.Location.Y + 40);
            comboBoxVoltagesSelectModel.Location = new Point(comboBoxVoltagesSelectModel.Location.X, comboBoxVoltagesSelectModel.Location.Y + 40);
            lblMotorFLC.Location = new Point(lblMotorFLC.Location.X, lblMotorFLC.Location.Y + 40);
            txtBxModelFLC.Location = new Point(txtBxModelFLC.Location.X, txtBxModelFLC.Location.Y + 40);
            lblAmps3.Location = new Point(lblAmps3.Location.X, lblAmps3.Location.Y + 40);
            lblModelStartsPerHr.Location = new Point(lblModelStartsPerHr.Location.X, lblModelStartsPerHr.Location.Y + 40);
            txtBxModelStartsPerHr.Location = new Point(txtBxModelStartsPerHr.Location.X, txtBxModelStartsPerHr.Location.Y + 40);
            lblModelStartCrrnt.Location = new Point(lblModelStartCrrnt.Location.X, lblModelStartCrrnt.Location.Y + 40);
            txtBxModelStartCrrnt.Location = new Point(txtBxModelStartCrrnt.Location.X, txtBxModelStartCrrnt.Location.Y + 40);
            lblModelPerc.Location = new Point(lblModelPerc.Location.X, lblModelPerc.Location.Y + 40);
            lblModelStartTime.Location = new Point(lblModelStartTime.Location.X, lblModelStartTime.Location.Y + 40);
            txtBxModelStartTime.Location = new Point(txtBxModelStartTime.Location.X, txtBxModelStartTime.Location.Y + 40);
            lblModelSeconds.Location = new Point(lblModelSeconds.Location.X, lblModelSeconds.Location.Y + 40);
            lblModelStopTime.Location = new Point(lblModelStopTime.Location.X, lblModelStopTime.Location.Y + 40);
            txtBxModelStopTime.Location = new Point(txtBxModelStopTime.Location.X, txtBxModelStopTime.Location.Y + 40);
            lblModelSeconds2.Location = new Point(lblModelSeconds2.Location.X, lblModelSeconds2.Location.Y + 40);
            lblModelDC.Location = new Point(lblModelDC.Location.X, lblModelDC.Location.Y + 40);
            txtBxModelDC.Location = new Point(txtBxModelDC.Location.X, txtBxModelDC.Location.Y + 40);
            lblModelPerc2.Location = new Point(lblModelPerc2.Location.X, lblModelPerc2.Location.Y + 40);
            lblAmbientTemp.Location = new Point(lblAmbientTemp.Location.X, lblAmbientTemp.Location.Y + 40);
            txtBxModelAmbientTemp.Location = new Point(txtBxModelAmbientTemp.Location.X, txtBxModelAmbientTemp.Location.Y + 40);
            lblModelDegC.Location = new Point(lblModelDegC.Location.X, lblModelDegC.Location.Y + 40);
            lblModelAltitude.Location = new Point(lblModelAltitude.Location.X, lblModelAltitude.Location.Y + 40);
            txtBxModelAltitude.Location = new Point(txtBxModelAltitude.Location.X, txtBxModelAltitude.Location.Y + 40);
            lblModelMeters.Location = new Point(lblModelMeters.Location.X, lblModelMeters.Location.Y + 40);
            chkBxModelBypassed.Location = new Point(chkBxModelBypassed.Location.X, chkBxModelBypassed.Location.Y + 40);
            chkBxModelInsideDelta.Location = new Point(chkBxModelInsideDelta.Location.X, chkBxModelInsideDelta.Location.Y + 40);

            // Caption placed at a fixed x of 88, right-aligned within 120 pixels, on the row below
            // the model result.
            Label motorCaption = new Label();
            motorCaption.AutoSize = false;
            motorCaption.Parent = grpBxModelResult;
            motorCaption.TextAlign = ContentAlignment.TopRight;
            motorCaption.Width = 120;
            motorCaption.Location = new Point(88, lblModelResult.Location.Y + 40);
            motorCaption.Text = FileManager.GetString("dlg_motor");
            this.grpBxModelResult.Height = grpBxModelResult.Height + 40;
            this.grpBxModelResult.Text = FileManager.GetString("dlg_rec_model_motor");

            // Shows the motor type the wizard returns; it starts with the translated not-selected
            // text and shares Mouse_Click, so clicking it validates the focused box.
            lblMotor = new Label();
            lblMotor.BorderStyle = BorderStyle.Fixed3D;
            lblMotor.Click += new EventHandler(Mouse_Click);
            lblMotor.Parent = grpBxModelResult;
            lblMotor.Location = new Point(lblModelResult.Location.X, lblModelResult.Location.Y + 36);
            lblMotor.Height = lblModelResult.Height;
            lblMotor.Width = 200;
            lblMotor.TextAlign = ContentAlignment.MiddleLeft;
            lblMotor.Text = FileManager.GetString("dlg_not_selected");

            // Widens the model result label to match the motor label.
            this.lblModelResult.Width = lblMotor.Width;

            // Parented to grpBxParameters at (28, 30), the space freed by shifting that group's
            // fields down 40 pixels.
            Button selectMotorButton = new Button();
            selectMotorButton.Parent = grpBxParameters;
            selectMotorButton.Text = FileManager.GetString("dlg_select_motor");
            selectMotorButton.Width = 168;
            selectMotorButton.Height = btnClose.Height;
            selectMotorButton.Location = new Point(28, 30);
            selectMotorButton.Click += new EventHandler(this.OnSelectMtrClick);
        }

        /// <summary>
        /// Launches the motor wizard. Its folder is the running assembly's folder plus the wizard
        /// subfolder, found by cutting the path at the application's exe name; a path without that
        /// name is used unchanged. For English or French current cultures the wizard's parameter
        /// file is rewritten first, and after a successful launch a watcher is created to pick up
        /// the wizard's results.
        /// </summary>
        private void OnSelectMtrClick(object sender, EventArgs e)
        {
            string wizardFolder = Assembly.GetExecutingAssembly().Location;
            if (wizardFolder.Contains(FileManager.ApplicationName + ".exe"))
            {
                int index = wizardFolder.IndexOf(FileManager.ApplicationName + ".exe");
                wizardFolder = wizardFolder.Remove(index);
                wizardFolder = wizardFolder + "WizardMotor";
            }

            bool wizardStarted = false;
            CultureInfo uiLang = Thread.CurrentThread.CurrentUICulture;
            // The parameter file is rewritten only when the current culture's language is en or
            // fr; other languages launch the wizard with the file as it is.
            if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "en" || CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "fr")
            {

                string wizardPrmPath = wizardFolder + @"\Wizard.prm";
                string content = "";
                if (File.Exists(wizardPrmPath))
                {
                    FileStream fileStream = null;
                    StreamReader strmRdr = null;
                    StreamWriter wizardFileWtr = null;
                    try
                    {
                        fileStream = new FileStream(wizardPrmPath, FileMode.OpenOrCreate);
                        strmRdr = new StreamReader(fileStream, Encoding.Default);

                        // Copies the file line by line: a line containing Langue becomes Langue=
                        // plus the upper-case UI language, e.g. Langue=FR, and a line containing
                        // Validation becomes Validation=0, so a Validation=1 later read by
                        // WizardPrmChanged comes from this run of the wizard. Other lines pass
                        // through unchanged.
                        while (!strmRdr.EndOfStream)
                        {
                            string line = strmRdr.ReadLine();
                            if (line.Contains("Langue"))
                            {

                                line = "Langue=" + uiLang.TwoLetterISOLanguageName.ToUpper();

                            }
                            else if (line.Contains("Validation"))
                            {
                                line = "Validation=0";
                            }

                            content = content + line;
                            // Lines are joined with CR LF and no line break is added after the
                            // last line.
                            if (!strmRdr.EndOfStream)
                            {
                                content = content + "\r\n";
                            }
                        }
                        // The reader is closed before the writer reopens the same path with
                        // overwrite; an empty file is left untouched.
                        if (content.Length > 0)
                        {
                            strmRdr.Close();
                            wizardFileWtr = new StreamWriter(wizardPrmPath, false, Encoding.Default);
                            wizardFileWtr.Write(content);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        if (strmRdr != null) strmRdr.Close();
                        if (fileStream != null) fileStream.Close();
                        if (wizardFileWtr != null) wizardFileWtr.Close();
                    }
                }
            }
            try
            {
                // A missing executable or a failed start is reported in a message box and leaves
                // wizardStarted false, so no watcher is created.
                if (File.Exists(wizardFolder + @"\WizardMotor.exe"))
                {
                    Process.Start(wizardFolder + @"\WizardMotor");
                    wizardStarted = true;
                }
                else
                {
                    MessageBox.Show("WizardMotor.exe was not found!");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // The watcher is created once per dialog; it watches last-write changes of
            // Validation.prm in the wizard subfolder of the executable's directory, and the
            // FormClosed handler disposes it.
            if (wizardStarted && this.watcher == null)
            {
                this.watcher = new FileSystemWatcher();
                this.watcher.Path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "WizardMotor");
                this.watcher.NotifyFilter = NotifyFilters.LastWrite;
                this.watcher.Changed += new FileSystemEventHandler(this.WizardPrmChanged);
                this.watcher.SynchronizingObject = this;    // handle the changes on the dialog's thread, one at a time
                this.watcher.Filter = "Validation.prm";
                this.watcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Runs when the watched file changes and reads the results from Wizard.prm in the wizard
        /// subfolder. Lines are key=value pairs read in order, and the motor current, type and
        /// voltage lines are used only after a Validation=1 line has been seen, so the Validation
        /// line must come before them in the file. When validated and a current was found, the
        /// motor label and FLC box are updated and FindModel runs.
        /// </summary>
        private void WizardPrmChanged(object sender, FileSystemEventArgs e)
        {
            string motorCurrent = null;
            bool validated = false;
            string path = Path.GetDirectoryName(Application.ExecutablePath) + @"\WizardMotor\Wizard.prm";
            if (File.Exists(path))
            {
                FileStream baseStream = null;
                StreamReader reader = null;
                string line = null;
                string motorType = null;
                validated = false;
                try
                {
                    baseStream = new FileStream(path, FileMode.Open, FileAccess.Read);
                    reader = new StreamReader(baseStream, Encoding.Default);
                    while (!reader.EndOfStream)
                    {
                        line = reader.ReadLine();
                        if (line != null)
                        {
                            int index;
                            if (line.Contains("Validation"))
                            {
                                index = line.IndexOf("=");

                                // The text after the first equals sign must be exactly 1;
                                // "Validation= 1" with a space is not accepted.
                                if (index > 0 && line.Remove(0, index + 1) == "1")
                                {
                                    validated = true;
                                }
                            }
                            else if (line.Contains("MotorRatedCurrent") && validated)
                            {
                                index = line.IndexOf("=");
                                if (index > 0)
                                {
                                    motorCurrent = line.Remove(0, index + 1);
                                    motorCurrent = motorCurrent.Replace(" ", "");
                                    // The wizard may write a comma as decimal separator; it is
                                    // converted to the separator this dialog uses. For an English
                                    // culture " 12,34" loses its space, becomes 12.34, parses, and
                                    // is stored as 12.3 by the F1 format.
                                    if (motorCurrent.Contains(",") && GetDecimalSeparator() != ",")
                                    {
                                        motorCurrent = motorCurrent.Replace(",", GetDecimalSeparator());
                                    }
                                    NumberFormatInfo provider = new NumberFormatInfo();
                                    provider.NumberDecimalSeparator = GetDecimalSeparator();
                                    try
                                    {
                                        double current = double.Parse(motorCurrent, provider);
                                        motorCurrent = current.ToString("F1");
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show("Error parsing FLC - " + ex.Message);
                                    }
                                }
                            }
                            else if (line.Contains("MotorType") && validated)
                            {
                                index = line.IndexOf("=");
                                if (index > 0)
                                {
                                    motorType = line.Remove(0, index + 1);
                                }
                            }
                            else if (line.Contains("RatedVoltage") && validated && this.voltageRangeSupported)
                            {
                                index = line.IndexOf("=");
                                if (index > 0)
                                {
                                    string s = line.Remove(0, index + 1);
                                    s = s.Replace(" ", "");
                                    // If the voltage fails to parse it stays 0. The first range
                                    // containing the voltage is selected in the select-model
                                    // voltage combo; e.g. 400 with ranges 200–480 and 380–690
                                    // picks the first.
                                    int voltage = 0;
                                    try
                                    {
                                        voltage = int.Parse(s);
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show("Error parsing Voltage - " + ex.Message);
                                    }
                                    for (int i = 0; i < this.product.ProductVoltages.Count; i++)
                                    {
                                        int voltageMin = this.product.ProductVoltages[i].VoltageMin;
                                        int voltageMax = this.product.ProductVoltages[i].VoltageMax;
                                        if ((voltage >= voltageMin) && (voltage <= voltageMax))
                                        {
                                            this.comboBoxVoltagesSelectModel.SelectedIndex = i;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.ToString());
                }
                finally
                {
                    if (baseStream != null) baseStream.Close();
                    if (reader != null) reader.Close();
                }
                // The motor label changes only when a non-empty type was read. FindModel runs on
                // the new FLC without going through the FLC box's Validating handler, so
                // lastModelFLC and the application values are not updated here.
                if (validated && (motorCurrent != null))
                {
                    if ((motorType != null) && (motorType.Length > 0))
                    {
                        this.lblMotor.Text = motorType;
                    }
                    if (motorCurrent.Length > 0)
                    {
                        try
                        {
                            this.txtBxModelFLC.Text = motorCurrent;
                            this.FindModel();
                        }
                        catch (Exception exception2)
                        {
                            MessageBox.Show("Error setting parsed FLC value - " + exception2.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves each named page to the position of its name in tabOrderList; pages whose names are
        /// absent keep their place. For ["Select Model Tab", "About Tab", "Max FLC Tab"] the pages
        /// end in that order. A null list leaves the designer order.
        /// </summary>
        private void SetTabOrder(List<string> tabOrderList)
        {
            if (tabOrderList != null)
            {
                // Reading Handle makes the native tab control exist before pages are removed and
                // reinserted; the value itself is not used.
                IntPtr handle = this.tabCntrlStarter.Handle;
                if (tabOrderList.Contains("About Tab"))
                {
                    this.tabCntrlStarter.TabPages.Remove(this.tabAbout);
                    this.tabCntrlStarter.TabPages.Insert(tabOrderList.IndexOf("About Tab"), this.tabAbout);
                }
                if (tabOrderList.Contains("Max FLC Tab"))
                {
                    this.tabCntrlStarter.TabPages.Remove(this.tabCalcMaxFLC);
                    this.tabCntrlStarter.TabPages.Insert(tabOrderList.IndexOf("Max FLC Tab"), this.tabCalcMaxFLC);
                }
                if (tabOrderList.Contains("Select Model Tab"))
                {
                    this.tabCntrlStarter.TabPages.Remove(this.tabSelectModel);
                    this.tabCntrlStarter.TabPages.Insert(tabOrderList.IndexOf("Select Model Tab"), this.tabSelectModel);
                }
                this.tabCntrlStarter.SelectedIndex = -1;  // Mono shows a reinserted first page only when the index changes
                // Selects whichever page is now first.
                this.tabCntrlStarter.SelectedIndex = 0;
                this.tabCntrlStarter.SelectedTab = this.tabCntrlStarter.TabPages[0];
            }
        }

        /// <summary>
        /// Sets up the Max FLC page from the product's models: the inside-delta box is hidden when
        /// no model is six-wire, and the bypass box is hidden with the duty cycle disabled when
        /// every model has internal bypass. The bypass box and the inside-delta visibility are then
        /// set for the first model, which the constructor selects in the model combo.
        /// </summary>
        private void InitMaxFLCTab(ProductRecord productRecord)
        {
            bool sixWireAvailable = false;
            bool nonBypassedAvailable = false;
            foreach (ModelRecord record in productRecord.ModelList)
            {
                if (!record.InternalBypass)
                {
                    nonBypassedAvailable = true;
                }
                if (record.SixWire)
                {
                    sixWireAvailable = true;
                }
            }
            if (!sixWireAvailable)
            {
                this.chkBxInsideDelta.Hide();
            }
            if (!nonBypassedAvailable)
            {
                this.chkBxBypassed.Hide();
                this.txtBxDutyCycle.Enabled = false;
                this.lblDutyCycle.Enabled = false;
                this.lblPerc2.Enabled = false;
            }
            // MaxFLCBypassCheckBoxEnabled also makes the duty cycle box editable only while the
            // bypass box is unchecked.
            if (!productRecord.ModelList[0].InternalBypass)
            {
                this.MaxFLCBypassCheckBoxEnabled = true;
            }
            else
            {
                this.MaxFLCBypassCheckBoxEnabled = false;
            }
            if (productRecord.ModelList[0].SixWire)
            {
                this.chkBxInsideDelta.Visible = true;
            }
            else
            {
                this.chkBxInsideDelta.Visible = false;
            }
        }

        /// <summary>
        /// Loads the product's select-model defaults into the model finder, computes its off time
        /// and runs a first search. bypassedModelAvailable becomes true when any model lacks
        /// internal bypass; when none does, the finder starts in bypassed mode and the bypass box
        /// and duty cycle are hidden or disabled.
        /// </summary>
        private void InitModelTab(ProductRecord productRecord)
        {
            bool sixWire = false;
            this.bypassedModelAvailable = false;
            this.ignoreModelBypassEvent = false;
            foreach (ModelRecord record in productRecord.ModelList)
            {
                if (record.SixWire)
                {
                    sixWire = true;
                }
                if (!record.InternalBypass)
                {
                    this.bypassedModelAvailable = true;
                }
            }
            if (!sixWire)
            {
                this.chkBxModelInsideDelta.Hide();
            }
            if (!this.bypassedModelAvailable)
            {
                this.chkBxModelBypassed.Hide();
                this.txtBxModelDC.Enabled = false;
                this.lblModelDC.Enabled = false;
                this.lblModelPerc2.Enabled = false;
            }
            this.modelFinder.Altitude = productRecord.SelectModelDialogValues.Altitude.Default;
            this.modelFinder.AmbientTemp = productRecord.SelectModelDialogValues.AmbientTemp.Default;
            this.modelFinder.DutyCycle = productRecord.SelectModelDialogValues.DutyCycle.Default;
            this.modelFinder.StartCurrent = productRecord.SelectModelDialogValues.StartCurrent.Default;
            this.modelFinder.StartTime = productRecord.SelectModelDialogValues.StartTime.Default;
            this.modelFinder.StartsPerHour = productRecord.SelectModelDialogValues.StartsPerHour.Default;
            this.modelFinder.StopTime = productRecord.SelectModelDialogValues.StopTime.Default;
            this.modelFinder.FLC = productRecord.SelectModelDialogValues.MotorFLC.Default;
            // Off time is the non-duty part of the hour split across the starts, with the
            // subtraction truncated to an integer first: duty cycle 50 and 10 starts per hour give
            // (3600 - 1800) / 10 = 180.
            this.modelFinder.OffTime = (int)(3600.0 - ((this.modelFinder.DutyCycle / 100.0) * 3600.0)) / this.modelFinder.StartsPerHour;
            this.modelFinder.SixWire = false;
            if (this.bypassedModelAvailable)
            {
                this.modelFinder.Bypassed = false;
            }
            else
            {
                this.modelFinder.Bypassed = true;
            }
            NumberFormatInfo provider = new NumberFormatInfo();
            provider.NumberDecimalSeparator = GetDecimalSeparator();
            // The FLC box shows the default with one decimal in the dialog's separator, e.g. a
            // default of 25 gives 25.0, or 25,0 for a French culture; lastModelFLC matches it, so
            // a first validation without an edit skips the search.
            this.txtBxModelFLC.Text = productRecord.SelectModelDialogValues.MotorFLC.Default.ToString() + provider.NumberDecimalSeparator + "0";
            this.lastModelFLC = this.txtBxModelFLC.Text;
            // The result of this first search is discarded; the Shown handler runs FindModel again
            // to fill the result label.
            this.modelFinder.FindModel();
            this.userBypassFlagChecked = false;
        }

        /// <summary>
        /// Builds the plain-text report of the select-model page for the clipboard or printer: a
        /// header with distributor, application version and current date and time, the application
        /// if one was chosen, the entered parameters, and the finder's model, rating and power.
        /// Duty cycle is listed only when the finder is not bypassed, the voltage only when voltage
        /// ranges are supported, and the selected motor only for the distributor code that has the
        /// wizard. The text ends with three line feeds.
        /// </summary>
        private string GetSelectModelCopyPrintText()
        {
            string result = distributor.DistributorName + " " + FileManager.GetString("clip_starter_selection") + "\n\n";
            result += FileManager.ApplicationName + ": " + FileManager.GetString("clip_version") + " " + distributor.ApplicationVersionString + "\n";
            result += FileManager.GetString("clip_date_time") + ": " + DateTime.Now.ToLongDateString() + ", " + DateTime.Now.ToShortTimeString() + "\n\n";
            if (selectModelApplicationName != null)
            {
                result += FileManager.GetString("clip_application") + ": " + selectModelApplicationName + "\n";
            }
            result += FileManager.GetString("dlg_motor_flc") + ": " + this.txtBxModelFLC.Text + " " + FileManager.GetString("dlg_amperes") + "\n";
            result += FileManager.GetString("clip_connect_method") + ": ";
            if (this.modelFinder.Bypassed)
            {
                result += FileManager.GetString("dlg_bypassed") + ", ";
            }
            else
            {
                result += FileManager.GetString("clip_non_bypassed") + ", ";
            }
            if (this.modelFinder.SixWire)
            {
                result += FileManager.GetString("dlg_inside_delta") + "\n";
            }
            else
            {
                result += FileManager.GetString("clip_inline") + "\n";
            }
            result += FileManager.GetString("clip_start_frequency") + ": " + this.txtBxModelStartsPerHr.Text + " " + FileManager.GetString("dlg_starts_per_hour") + "\n";
            result += FileManager.GetString("dlg_start_current") + ": " + this.txtBxModelStartCrrnt.Text + " " + FileManager.GetString("clip_percent") + "\n";
            result += FileManager.GetString("dlg_start_time") + ": " + this.txtBxModelStartTime.Text + " " + FileManager.GetString("dlg_seconds") + "\n";
            result += FileManager.GetString("dlg_stop_time") + ": " + this.txtBxModelStopTime.Text + " " + FileManager.GetString("dlg_seconds") + "\n";
            if (!this.modelFinder.Bypassed)
            {
                result += FileManager.GetString("dlg_duty_cycle") + ": " + this.txtBxModelDC.Text + " " + FileManager.GetString("clip_percent") + "\n";
            }
            result += FileManager.GetString("dlg_amb_temp") + ": " + this.txtBxModelAmbientTemp.Text + " " + FileManager.GetString("dlg_degrees_c") + "\n";
            result += FileManager.GetString("dlg_altitude") + ": " + this.txtBxModelAltitude.Text + " " + FileManager.GetString("dlg_meters") + "\n\n";
            // The model is taken from the result label, so it reads the translated no-model text
            // when the last search found nothing.
            result += FileManager.GetString("clip_starter_model") + ": " + this.lblModelResult.Text + "\n";
            if (this.GetSelectModelVoltageRangeText() != null)
            {
                result += FileManager.GetString("dlg_voltage") + ": " + this.GetSelectModelVoltageRangeText() + "\n";
            }
            if (distributor.DistributorCode == "ws761124") result += FileManager.GetString("clip_selected_motor") + ": " + this.lblMotor.Text + "\n";
            result += FileManager.GetString("dlg_iec_60947") + ": " + this.modelFinder.RatingText + "\n";
            return (result + FileManager.GetString("dlg_power_dis") + ": " + this.modelFinder.PowerText + " " + FileManager.GetString("dlg_watts") + "\n\n\n");
        }

        /// <summary>
        /// Builds the same kind of report for the Max FLC page. The FLC line comes from the
        /// calculator's FLCResult, the connection from maxFLCStarterBypassed and from the
        /// inside-delta box, which counts only when enabled, visible and checked; the results come
        /// from the result labels, so both the in-line and inside-delta lines appear, one of them
        /// as N/A.
        /// </summary>
        private string GetMaxFLCCopyPrintText()
        {
            string result = distributor.DistributorName + " " + FileManager.GetString("clip_starter_selection") + "\n\n";
            result += FileManager.ApplicationName + ": " + FileManager.GetString("clip_version") + " " + distributor.ApplicationVersionString + "\n";
            result += FileManager.GetString("clip_date_time") + ": " + DateTime.Now.ToLongDateString() + ", " + DateTime.Now.ToShortTimeString() + "\n\n";
            if (maxFLCApplicationName != null)
            {
                result += FileManager.GetString("clip_application") + ": " + maxFLCApplicationName + "\n";
            }
            result += FileManager.GetString("dlg_motor_flc") + ": " + this.flcCalculator.FLCResult.ToString("F1") + " " + FileManager.GetString("dlg_amperes") + "\n";
            if (this.maxFLCStarterBypassed)
            {
                result += FileManager.GetString("clip_connect_method") + ": " + FileManager.GetString("dlg_bypassed") + ", ";
            }
            else
            {
                result += FileManager.GetString("clip_connect_method") + ": " + FileManager.GetString("clip_non_bypassed") + ", ";
            }
            if (this.chkBxInsideDelta.Enabled && (this.chkBxInsideDelta.Visible && this.chkBxInsideDelta.Checked))
            {
                result += FileManager.GetString("dlg_inside_delta") + "\n";
            }
            else
            {
                result += FileManager.GetString("clip_inline") + "\n";
            }
            result += FileManager.GetString("clip_start_frequency") + ": " + this.txtBxStartsPerHr.Text + " " + FileManager.GetString("dlg_starts_per_hour") + "\n";
            result += FileManager.GetString("dlg_start_current") + ": " + this.txtBxStartCurrent.Text + " " + FileManager.GetString("clip_percent") + "\n";
            result += FileManager.GetString("dlg_start_time") + ": " + this.txtBxStartTime.Text + " " + FileManager.GetString("dlg_seconds") + "\n";
            result += FileManager.GetString("dlg_stop_time") + ": " + this.txtBxStopTime.Text + " " + FileManager.GetString("dlg_seconds") + "\n";
            if (!this.maxFLCStarterBypassed)
            {
                result += FileManager.GetString("dlg_duty_cycle") + ": " + this.txtBxDutyCycle.Text + " " + FileManager.GetString("clip_percent") + "\n";
            }
            result += FileManager.GetString("dlg_amb_temp") + ": " + this.txtBxAmbTemp.Text + " " + FileManager.GetString("dlg_degrees_c") + "\n";
            result += FileManager.GetString("dlg_altitude") + ": " + this.txtBxAltitude.Text + " " + FileManager.GetString("dlg_meters") + "\n\n";
            // The model combo index is used directly as an index into ModelList.
            result += FileManager.GetString("clip_starter_model") + ": " + this.product.ModelList[this.cmbBxStarterModel.SelectedIndex].ModelName + "\n";
            result += FileManager.GetString("dlg_inline_max") + ": " + this.lblInlineFLCResult.Text + " " + FileManager.GetString("dlg_amperes") + "\n";
            result += FileManager.GetString("dlg_inside_delta_max") + ": " + this.lblInsideDeltaFLC.Text + " " + FileManager.GetString("dlg_amperes") + "\n";
            if (this.GetMaxFLCVoltageRangeText() != null)
            {
                result += FileManager.GetString("dlg_voltage") + ": " + this.GetMaxFLCVoltageRangeText() + "\n";
            }
            result += FileManager.GetString("dlg_iec_60947") + ": " + this.lblIEC947Result.Text + "\n";
            return (result + FileManager.GetString("dlg_power_dis") + ": " + this.lblPowerResult.Text + " " + FileManager.GetString("dlg_watts") + "\n\n\n");
        }

        /// <summary>
        /// Sets every caption and the two button tooltips from the translation table; FormatForLS
        /// runs after this and sets its own captions.
        /// </summary>
        private void LoadTranslationText()
        {
            this.btnClose.Text = FileManager.GetString("dlg_close");
            this.btnPrint.Text = FileManager.GetString("dlg_print");
            this.btnCopy.Text = FileManager.GetString("dlg_copy");
            this.tabAbout.Text = FileManager.GetString("dlg_calc_about");
            this.tabCalcMaxFLC.Text = FileManager.GetString("dlg_calc_max_flc");
            this.grpBxModel.Text = FileManager.GetString("dlg_starter_model_calc");
            this.lblModel.Text = FileManager.GetString("dlg_model_name");
            this.lblSelectAppMaxFLC.Text = FileManager.GetString("dlg_select_application");
            this.grpBxAppParams.Text = FileManager.GetString("dlg_app_params");
            this.lblStartsPerHr.Text = FileManager.GetString("dlg_starts_per_hour");
            this.lblStartCurrent.Text = FileManager.GetString("dlg_start_current");
            this.lblStartTime.Text = FileManager.GetString("dlg_start_time");
            this.lblStopTime.Text = FileManager.GetString("dlg_stop_time");
            this.chkBxBypassed.Text = FileManager.GetString("dlg_bypassed");
            this.lblDutyCycle.Text = FileManager.GetString("dlg_duty_cycle");
            this.lblAmbTemp.Text = FileManager.GetString("dlg_amb_temp");
            this.lblAltitude.Text = FileManager.GetString("dlg_altitude");
            this.lblM.Text = FileManager.GetString("dlg_meters");
            this.lblSec.Text = FileManager.GetString("dlg_seconds");
            this.lblSec2.Text = FileManager.GetString("dlg_seconds");
            this.lblDegC.Text = FileManager.GetString("dlg_degrees_c");
            this.chkBxInsideDelta.Text = FileManager.GetString("dlg_inside_delta");
            this.grpBxResults.Text = FileManager.GetString("dlg_max_flc_results");
            this.lblInline.Text = FileManager.GetString("dlg_inline_max");
            this.lblInsideDelta.Text = FileManager.GetString("dlg_inside_delta_max");
            this.lblIEC947.Text = FileManager.GetString("dlg_iec_60947");
            this.lblPower.Text = FileManager.GetString("dlg_power_dis");
            this.lblAmps.Text = FileManager.GetString("dlg_amperes");
            this.lblAmps2.Text = FileManager.GetString("dlg_amperes");
            this.lblWatts.Text = FileManager.GetString("dlg_watts");
            this.lblVoltage.Text = FileManager.GetString("dlg_voltage");
            this.tabSelectModel.Text = FileManager.GetString("dlg_select_model");
            this.grpBxParameters.Text = FileManager.GetString("dlg_app_params");
            this.lblSelectApplication.Text = FileManager.GetString("dlg_select_application");
            this.lblMotorFLC.Text = FileManager.GetString("dlg_motor_flc");
            this.lblModelStartsPerHr.Text = FileManager.GetString("dlg_starts_per_hour");
            this.lblModelStartCrrnt.Text = FileManager.GetString("dlg_start_current");
            this.lblModelStartTime.Text = FileManager.GetString("dlg_start_time");
            this.lblModelStopTime.Text = FileManager.GetString("dlg_stop_time");
            this.lblModelDC.Text = FileManager.GetString("dlg_duty_cycle");
            this.lblAmbientTemp.Text = FileManager.GetString("dlg_amb_temp");
            this.lblModelAltitude.Text = FileManager.GetString("dlg_altitude");
            this.lblModelAltitude.Text = FileManager.GetString("dlg_altitude");
            this.chkBxModelBypassed.Text = FileManager.GetString("dlg_bypassed");
            this.lblAmps3.Text = FileManager.GetString("dlg_amperes");
            this.lblModelSeconds.Text = FileManager.GetString("dlg_seconds");
            this.lblModelSeconds2.Text = FileManager.GetString("dlg_seconds");
            this.lblModelMeters.Text = FileManager.GetString("dlg_meters");
            this.chkBxModelInsideDelta.Text = FileManager.GetString("dlg_inside_delta");
            this.grpBxModelResult.Text = FileManager.GetString("dlg_rec_model");
            this.lblModelType.Text = FileManager.GetString("dlg_model_name2");
            this.lblVoltageSelectModel.Text = FileManager.GetString("dlg_voltage");

            this.toolTipButtons.SetToolTip(btnPrint, FileManager.GetString("tip_print_calc"));
            this.toolTipButtons.SetToolTip(btnCopy, FileManager.GetString("tip_copy_calc_clipboard"));
        }

        /// <summary>
        /// Copies each Max FLC default into its box and into the matching last* field, so a
        /// rejected first edit restores the default.
        /// </summary>
        private void SetInitialMaxFLCValues(ProductRecord selectedProduct)
        {
            this.txtBxAltitude.Text = selectedProduct.MaxFLCDialogValues.Altitude.Default.ToString();
            this.lastAltitude = this.txtBxAltitude.Text;
            this.txtBxAmbTemp.Text = selectedProduct.MaxFLCDialogValues.AmbientTemp.Default.ToString();
            this.lastAmbientTemp = this.txtBxAmbTemp.Text;
            this.txtBxDutyCycle.Text = selectedProduct.MaxFLCDialogValues.DutyCycle.Default.ToString();
            this.lastDC = this.txtBxDutyCycle.Text;
            this.txtBxStartCurrent.Text = selectedProduct.MaxFLCDialogValues.StartCurrent.Default.ToString();
            this.lastStartCrrnt = this.txtBxStartCurrent.Text;
            this.txtBxStartTime.Text = selectedProduct.MaxFLCDialogValues.StartTime.Default.ToString();
            this.lastStartTime = this.txtBxStartTime.Text;
            this.txtBxStartsPerHr.Text = selectedProduct.MaxFLCDialogValues.StartsPerHour.Default.ToString();
            this.lastStartsPerHr = this.txtBxStartsPerHr.Text;
            this.txtBxStopTime.Text = selectedProduct.MaxFLCDialogValues.StopTime.Default.ToString();
            this.lastStopTime = this.txtBxStopTime.Text;
        }

        /// <summary>
        /// Limits each box to the number of characters in the parameter's maximum, e.g. a maximum
        /// of 1000 allows 4 characters.
        /// </summary>
        private void SetMaxFLCTextboxCharLimit(ProductRecord selectedProduct)
        {
            this.txtBxAltitude.MaxLength = selectedProduct.MaxFLCDialogValues.Altitude.Max.ToString().Length;
            this.txtBxAmbTemp.MaxLength = selectedProduct.MaxFLCDialogValues.AmbientTemp.Max.ToString().Length;
            this.txtBxDutyCycle.MaxLength = selectedProduct.MaxFLCDialogValues.DutyCycle.Max.ToString().Length;
            this.txtBxStartCurrent.MaxLength = selectedProduct.MaxFLCDialogValues.StartCurrent.Max.ToString().Length;
            this.txtBxStartTime.MaxLength = selectedProduct.MaxFLCDialogValues.StartTime.Max.ToString().Length;
            this.txtBxStartsPerHr.MaxLength = selectedProduct.MaxFLCDialogValues.StartsPerHour.Max.ToString().Length;
            this.txtBxStopTime.MaxLength = selectedProduct.MaxFLCDialogValues.StopTime.Max.ToString().Length;
        }

        /// <summary>
        /// Same as SetInitialMaxFLCValues for the select-model page; InitModelTab fills the FLC box
        /// instead.
        /// </summary>
        private void SetInitialSelectModelValues(ProductRecord selectedProduct)
        {
            this.txtBxModelAltitude.Text = selectedProduct.SelectModelDialogValues.Altitude.Default.ToString();
            this.lastModelAltitude = this.txtBxModelAltitude.Text;
            this.txtBxModelAmbientTemp.Text = selectedProduct.SelectModelDialogValues.AmbientTemp.Default.ToString();
            this.lastModelAmbientTemp = this.txtBxModelAmbientTemp.Text;
            this.txtBxModelDC.Text = selectedProduct.SelectModelDialogValues.DutyCycle.Default.ToString();
            this.lastModelDC = this.txtBxModelDC.Text;
            this.txtBxModelStartCrrnt.Text = selectedProduct.SelectModelDialogValues.StartCurrent.Default.ToString();
            this.lastModelStartCrrnt = this.txtBxModelStartCrrnt.Text;
            this.txtBxModelStartTime.Text = selectedProduct.SelectModelDialogValues.StartTime.Default.ToString();
            this.lastModelStartTime = this.txtBxModelStartTime.Text;
            this.txtBxModelStartsPerHr.Text = selectedProduct.SelectModelDialogValues.StartsPerHour.Default.ToString();
            this.lastModelStartsPerHr = this.txtBxModelStartsPerHr.Text;
            this.txtBxModelStopTime.Text = selectedProduct.SelectModelDialogValues.StopTime.Default.ToString();
            this.lastModelStopTime = this.txtBxModelStopTime.Text;
        }

        /// <summary>
        /// Same character limits for the select-model boxes; the FLC box is not limited here.
        /// </summary>
        private void SetSelectModelTextboxChars(ProductRecord selectedProduct)
        {
            this.txtBxModelAltitude.MaxLength = selectedProduct.SelectModelDialogValues.Altitude.Max.ToString().Length;
            this.txtBxModelAmbientTemp.MaxLength = selectedProduct.SelectModelDialogValues.AmbientTemp.Max.ToString().Length;
            this.txtBxModelDC.MaxLength = selectedProduct.SelectModelDialogValues.DutyCycle.Max.ToString().Length;
            this.txtBxModelStartCrrnt.MaxLength = selectedProduct.SelectModelDialogValues.StartCurrent.Max.ToString().Length;
            this.txtBxModelStartTime.MaxLength = selectedProduct.SelectModelDialogValues.StartTime.Max.ToString().Length;
            this.txtBxModelStartsPerHr.MaxLength = selectedProduct.SelectModelDialogValues.StartsPerHour.Max.ToString().Length;
            this.txtBxModelStopTime.MaxLength = selectedProduct.SelectModelDialogValues.StopTime.Max.ToString().Length;
        }

        /// <summary>
        /// Recomputes the Max FLC results for the selected model from the page's text boxes. The
        /// model decides bypass: internal bypass forces it and hides the bypass box, otherwise the
        /// box decides. Start frequency and then duty cycle are corrected if the hour cannot hold
        /// the cycle, corrected values are written back to their boxes, and the calculator is
        /// loaded, run and read for the in-line or inside-delta FLC, IEC rating and power. The
        /// boxes are parsed with int.Parse and double.Parse, so they must hold integers.
        /// </summary>
        private void CalculateMaxFLCResults()
        {
            ModelRecord record = this.product.ModelList[this.cmbBxStarterModel.SelectedIndex];
            if (record.InternalBypass)
            {
                this.maxFLCStarterBypassed = true;
                this.MaxFLCBypassCheckBoxEnabled = false;
            }
            else
            {
                this.chkBxBypassed.Visible = true;
                this.maxFLCStarterBypassed = this.chkBxBypassed.Checked;
                this.MaxFLCBypassCheckBoxEnabled = true;
            }
            int startsPerHour = int.Parse(this.txtBxStartsPerHr.Text);
            int dutyCycle = int.Parse(this.txtBxDutyCycle.Text);
            int startCurrentPercent = int.Parse(this.txtBxStartCurrent.Text);
            double ambientTemp = double.Parse(this.txtBxAmbTemp.Text);
            double startTime = double.Parse(this.txtBxStartTime.Text);
            double altitude = double.Parse(this.txtBxAltitude.Text);
            this.flcCalculator.Altitude = altitude;
            double stopTime = double.Parse(this.txtBxStopTime.Text);
            double startFrequency = startsPerHour;
            // This first off time is recomputed after the start frequency check below.
            double offTime = this.flcCalculator.CalculateOffTime(dutyCycle, startFrequency);
            double startCurrent = startCurrentPercent;
            double startRatio = startCurrent / 100.0;
            bool tooManyStarts = false;
            // One cycle is start plus stop time; e.g. start 10 s and stop 5 s give 15 s, and at
            // 250 starts per hour the total is 3750 s, more than the hour.
            double cycleTime = stopTime + startTime;
            double totalCycleTime = cycleTime * startFrequency;
            if (totalCycleTime >= 3600.0)
            {
                tooManyStarts = true;
            }
            // The frequency is also rejected when the time left in the hour is no more than one
            // second per start. After the warning it becomes one less than the cycles that fit in
            // an hour, at least 1: for the 15 s cycle, (int)(3600 / 15) - 1 = 239.
            if (((3600.0 - totalCycleTime) <= startFrequency) || tooManyStarts)
            {
                WinStartMessage.ShowWarning(FileManager.GetString("dlg_invalid_params") + Environment.NewLine + FileManager.GetString("dlg_starts_perhour_change"));
                startsPerHour = Math.Max(1, (int)(3600.0 / cycleTime) - 1);
                this.txtBxStartsPerHr.Text = startsPerHour.ToString();
            }
            startFrequency = startsPerHour;
            offTime = this.flcCalculator.CalculateOffTime(dutyCycle, startFrequency);
            // 3600 / startsPerHour is integer division, so the period is whole seconds, e.g. 360 s
            // at 10 starts; maxOffTime is what remains after start and stop, 345 s with the 15 s
            // cycle.
            double period = 3600 / startsPerHour;
            double maxOffTime = period - cycleTime;
            if (offTime > maxOffTime)
            {
                WinStartMessage.ShowWarning(FileManager.GetString("dlg_invalid_params") + Environment.NewLine + FileManager.GetString("dlg_duty_cycle_change"));
                // The duty cycle is reset to the share of the period taken by start and stop,
                // truncated: (360 - 345) * 100 / 360 = 4.16 gives 4. It is capped at 99, and
                // raised by one point, once, if the off time still exceeds the limit.
                dutyCycle = (int)(((period - ((int)(period - startTime - stopTime))) * 100.0) / period);
                if (dutyCycle >= 100)
                {
                    dutyCycle = 99;
                }
                this.txtBxDutyCycle.Text = dutyCycle.ToString();
                offTime = this.flcCalculator.CalculateOffTime(dutyCycle, startFrequency);
                if ((offTime > maxOffTime) && (dutyCycle < 99))
                {
                    dutyCycle++;
                    this.txtBxDutyCycle.Text = dutyCycle.ToString();
                    offTime = this.flcCalculator.CalculateOffTime(dutyCycle, startFrequency);
                }
            }
            // Run time is what remains of the period after start, stop and off time; anything
            // under one second counts as zero.
            double runTime = (3600 / startsPerHour) - startTime - stopTime - offTime;
            if (runTime < 1.0)
            {
                runTime = 0.0;
            }
            this.flcCalculator.StartFrequency = startFrequency;
            this.flcCalculator.AmbientTemp = ambientTemp;
            this.flcCalculator.Altitude = altitude;
            this.flcCalculator.Bypassed = this.maxFLCStarterBypassed;
            this.flcCalculator.StartCurrent = startCurrent;
            this.flcCalculator.StartRatio = startRatio;
            this.flcCalculator.StartTime = startTime;
            this.flcCalculator.StopTime = stopTime;
            this.flcCalculator.OffTime = offTime;
            this.flcCalculator.RunTime = runTime;
            // The calculator properties set above must be in place before this call; the remaining
            // arguments come from the selected model's record.
            double maxFlc = this.flcCalculator.calc_max_flc(0.0, record.vto, record.rt, record.rthjc, record.rthch, record.av_current, record.rms_current, record.rthha, record.mass, record.tj, record.max_current, true, record.adjust_ratio);
            // Inside delta applies only when the box is checked and the model is six-wire; the FLC
            // is then multiplied by 1.5, e.g. 100 A in-line gives 150.0 A, and the in-line result
            // shows N/A. Otherwise the inside-delta result shows N/A.
            if (this.chkBxInsideDelta.Checked && record.SixWire)
            {
                this.lblInlineFLCResult.Text = "N/A";
                this.lblInlineFLCResult.Enabled = false;
                this.lblInsideDeltaFLC.Enabled = true;
                double insideDeltaFlc = (maxFlc * 3.0) * 0.5;
                this.lblInsideDeltaFLC.Text = insideDeltaFlc.ToString("F1");
                this.flcCalculator.SixWire = true;
            }
            else
            {
                this.lblInsideDeltaFLC.Text = "N/A";
                this.lblInlineFLCResult.Enabled = true;
                this.lblInsideDeltaFLC.Enabled = false;
                this.lblInlineFLCResult.Text = maxFlc.ToString("F1");
                this.flcCalculator.SixWire = false;
            }
            this.lblIEC947Result.Text = this.flcCalculator.GetIECResult(maxFlc);
            this.lblPowerResult.Text = this.flcCalculator.GetPowerResult(record.pd);
        }

        /// <summary>
        /// Runs the model search from the select-model boxes and shows the result. A first search
        /// is always made in bypassed mode and passed to CheckModelResult, which may check or
        /// disable the bypass box; if a model was found and the box is still enabled, the search
        /// repeats with the user's last bypass choice. The finder's starts per hour and duty cycle
        /// are then written back to their boxes and the model name, or the translated no-model
        /// text, is shown.
        /// </summary>
        private void FindModel()
        {
            this.modelFinder.Bypassed = true;
            this.modelFinder.SixWire = this.chkBxModelInsideDelta.Checked;
            this.modelFinder.Altitude = Convert.ToInt32(this.txtBxModelAltitude.Text);
            this.modelFinder.AmbientTemp = Convert.ToInt32(this.txtBxModelAmbientTemp.Text);
            this.modelFinder.DutyCycle = Convert.ToInt32(this.txtBxModelDC.Text);
            NumberFormatInfo provider = new NumberFormatInfo();
            provider.NumberDecimalSeparator = GetDecimalSeparator();
            // 0.05 is taken from the entered FLC before the search, so 12.3 is searched as 12.25.
            // Parsing uses the dialog's separator, so the text must use it.
            this.modelFinder.FLC = double.Parse(this.txtBxModelFLC.Text, provider) - 0.05;
            this.modelFinder.StartCurrent = Convert.ToInt32(this.txtBxModelStartCrrnt.Text);
            this.modelFinder.StartsPerHour = Convert.ToInt32(this.txtBxModelStartsPerHr.Text);
            this.modelFinder.StartTime = Convert.ToInt32(this.txtBxModelStartTime.Text);
            this.modelFinder.StopTime = Convert.ToInt32(this.txtBxModelStopTime.Text);
            ModelRecord record = this.modelFinder.FindModel();
            this.CheckModelResult(record);
            if ((record != null) && this.chkBxModelBypassed.Enabled)
            {
                // The flag stops the CheckedChanged handler from recording this programmatic
                // change as a user choice or starting a nested search.
                this.ignoreModelBypassEvent = true;
                this.chkBxModelBypassed.Checked = this.userBypassFlagChecked;
                this.ignoreModelBypassEvent = false;
                this.modelFinder.Bypassed = this.userBypassFlagChecked;
                record = this.modelFinder.FindModel();
                this.CheckModelResult(record);
            }
            // The finder's values are written back so the boxes show what the search used; the
            // last* fields are not updated here.
            this.txtBxModelStartsPerHr.Text = this.modelFinder.StartsPerHour.ToString();
            this.txtBxModelDC.Text = this.modelFinder.DutyCycle.ToString();
            if (record != null)
            {
                this.lblModelResult.Text = record.ModelName;
            }
            else
            {
                this.lblModelResult.Text = FileManager.GetString("dlg_no_model");
            }
        }

        /// <summary>
        /// Syncs the select-model bypass box with a search result; a null result changes nothing.
        /// After a bypassed search, a model with internal bypass checks the box and disables it;
        /// after a non-bypassed search the box is unchecked. Otherwise the box is enabled when some
        /// model lacks internal bypass. Checked changes are wrapped in ignoreModelBypassEvent.
        /// </summary>
        private void CheckModelResult(ModelRecord modelResult)
        {
            if (modelResult != null)
            {
                if (this.modelFinder.Bypassed)
                {
                    if (modelResult.InternalBypass)
                    {
                        this.ignoreModelBypassEvent = true;
                        this.chkBxModelBypassed.Checked = true;
                        this.ignoreModelBypassEvent = false;
                    }
                }
                else
                {
                    this.ignoreModelBypassEvent = true;
                    this.chkBxModelBypassed.Checked = false;
                    this.ignoreModelBypassEvent = false;
                }
                if (modelResult.InternalBypass && this.modelFinder.Bypassed)
                {
                    this.chkBxModelBypassed.Enabled = false;
                }
                else if (this.bypassedModelAvailable)
                {
                    this.chkBxModelBypassed.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Write-only switch for the Max FLC bypass box: true shows it and enables the duty cycle
        /// labels, with the duty cycle box editable only while the box is unchecked; false hides it
        /// and disables the duty cycle box and labels.
        /// </summary>
        private bool MaxFLCBypassCheckBoxEnabled
        {
            set
            {
                if (value)
                {
                    this.chkBxBypassed.Visible = true;
                    if (this.chkBxBypassed.Checked)
                    {
                        this.txtBxDutyCycle.Enabled = false;
                    }
                    else
                    {
                        this.txtBxDutyCycle.Enabled = true;
                    }
                    this.lblDutyCycle.Enabled = true;
                    this.lblPerc2.Enabled = true;
                }
                else
                {
                    this.chkBxBypassed.Visible = false;
                    this.txtBxDutyCycle.Enabled = false;
                    this.lblDutyCycle.Enabled = false;
                    this.lblPerc2.Enabled = false;
                }
            }
        }

        private Keys ValidateKey
        {
            get
            {
                return this.validateKey;
            }
            set
            {
                this.validateKey = value;
            }
        }

        /// <summary>
        /// Creates the controls, applies their localized layout from the form's resources and wires
        /// the handlers: a KeyDown and a Validating handler on each parameter text box, Mouse_Click
        /// on labels, tab pages and the form, and MouseCaptureChanged on group boxes. The dialog is
        /// a fixed, non-maximizable, top-most window not shown in the taskbar. lblMotor is not
        /// created here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(CalcSelectDialog));
            this.btnClose = new Button();
            this.tabCntrlStarter = new TabControl();
            this.tabAbout = new TabPage();
            this.pictureBoxProductImage = new PictureBox();
            this.tabCalcMaxFLC = new TabPage();
            this.grpBxResults = new GroupBox();
            this.lblWatts = new Label();
            this.lblAmps2 = new Label();
            this.lblAmps = new Label();
            this.lblPowerResult = new Label();
            this.lblPower = new Label();
            this.lblIEC947Result = new Label();
            this.lblInsideDeltaFLC = new Label();
            this.lblInlineFLCResult = new Label();
            this.lblIEC947 = new Label();
            this.lblInsideDelta = new Label();
            this.lblInline = new Label();
            this.grpBxAppParams = new GroupBox();
            this.lblSelectAppMaxFLC = new Label();
            this.comboBoxMaxFLCApplications = new ComboBox();
            this.lblM = new Label();
            this.lblPerc2 = new Label();
            this.lblPerc = new Label();
            this.lblDegC = new Label();
            this.lblSec2 = new Label();
            this.lblSec = new Label();
            this.chkBxInsideDelta = new CheckBox();
            this.chkBxBypassed = new CheckBox();
            this.txtBxAltitude = new TextBox();
            this.txtBxDutyCycle = new TextBox();
            this.txtBxStartCurrent = new TextBox();
            this.lblAltitude = new Label();
            this.lblDutyCycle = new Label();
            this.lblStartCurrent = new Label();
            this.txtBxAmbTemp = new TextBox();
            this.txtBxStopTime = new TextBox();
            this.txtBxStartTime = new TextBox();
            this.txtBxStartsPerHr = new TextBox();
            this.lblAmbTemp = new Label();
            this.lblStopTime = new Label();
            this.lblStartTime = new Label();
            this.lblStartsPerHr = new Label();
            this.grpBxModel = new GroupBox();
            this.lblVoltage = new Label();
            this.comboBoxVoltages = new ComboBox();
            this.cmbBxStarterModel = new ComboBox();
            this.lblModel = new Label();
            this.tabSelectModel = new TabPage();
            this.grpBxModelResult = new GroupBox();
            this.lblModelResult = new Label();
            this.lblModelType = new Label();
            this.grpBxParameters = new GroupBox();
            this.lblVoltageSelectModel = new Label();
            this.comboBoxVoltagesSelectModel = new ComboBox();
            this.comboBoxApplications = new ComboBox();
            this.lblSelectApplication = new Label();
            this.chkBxModelInsideDelta = new CheckBox();
            this.chkBxModelBypassed = new CheckBox();
            this.lblModelMeters = new Label();
            this.lblModelPerc2 = new Label();
            this.lblModelPerc = new Label();
            this.lblModelDegC = new Label();
            this.lblModelSeconds2 = new Label();
            this.lblModelSeconds = new Label();
            this.lblModelAltitude = new Label();
            this.txtBxModelAltitude = new TextBox();
            this.lblModelDC = new Label();
            this.txtBxModelDC = new TextBox();
            this.lblModelStartCrrnt = new Label();
            this.txtBxModelStartCrrnt = new TextBox();
            this.lblAmbientTemp = new Label();
            this.txtBxModelAmbientTemp = new TextBox();
            this.lblModelStopTime = new Label();
            this.txtBxModelStopTime = new TextBox();
            this.lblModelStartTime = new Label();
            this.txtBxModelStartTime = new TextBox();
            this.lblModelStartsPerHr = new Label();
            this.txtBxModelStartsPerHr = new TextBox();
            this.lblAmps3 = new Label();
            this.txtBxModelFLC = new TextBox();
            this.lblMotorFLC = new Label();
            this.btnPrint = new Button();
            this.btnCopy = new Button();
            this.toolTipButtons = new ToolTip(this.components);
            this.tabCntrlStarter.SuspendLayout();
            this.tabAbout.SuspendLayout();
            ((ISupportInitialize)this.pictureBoxProductImage).BeginInit();
            this.tabCalcMaxFLC.SuspendLayout();
            this.grpBxResults.SuspendLayout();
            this.grpBxAppParams.SuspendLayout();
            this.grpBxModel.SuspendLayout();
            this.tabSelectModel.SuspendLayout();
            this.grpBxModelResult.SuspendLayout();
            this.grpBxParameters.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.tabCntrlStarter.Controls.Add(this.tabAbout);
            this.tabCntrlStarter.Controls.Add(this.tabCalcMaxFLC);
            this.tabCntrlStarter.Controls.Add(this.tabSelectModel);
            manager.ApplyResources(this.tabCntrlStarter, "tabCntrlStarter");
            this.tabCntrlStarter.Name = "tabCntrlStarter";
            this.tabCntrlStarter.SelectedIndex = 0;
            this.tabCntrlStarter.Click += new EventHandler(this.Mouse_Click);
            this.tabAbout.BackColor = Color.White;
            this.tabAbout.Controls.Add(this.pictureBoxProductImage);
            manager.ApplyResources(this.tabAbout, "tabAbout");
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.Enter += new EventHandler(this.tabAbout_Enter);
            manager.ApplyResources(this.pictureBoxProductImage, "pictureBoxProductImage");
            this.pictureBoxProductImage.Name = "pictureBoxProductImage";
            this.pictureBoxProductImage.TabStop = false;
            this.tabCalcMaxFLC.BackColor = SystemColors.Control;
            this.tabCalcMaxFLC.Controls.Add(this.grpBxResults);
            this.tabCalcMaxFLC.Controls.Add(this.grpBxAppParams);
            this.tabCalcMaxFLC.Controls.Add(this.grpBxModel);
            manager.ApplyResources(this.tabCalcMaxFLC, "tabCalcMaxFLC");
            this.tabCalcMaxFLC.Name = "tabCalcMaxFLC";
            this.tabCalcMaxFLC.Click += new EventHandler(this.Mouse_Click);
            this.tabCalcMaxFLC.Enter += new EventHandler(this.tabCalcMaxFLC_Enter);
            this.grpBxResults.Controls.Add(this.lblWatts);
            this.grpBxResults.Controls.Add(this.lblAmps2);
            this.grpBxResults.Controls.Add(this.lblAmps);
            this.grpBxResults.Controls.Add(this.lblPowerResult);
            this.grpBxResults.Controls.Add(this.lblPower);
            this.grpBxResults.Controls.Add(this.lblIEC947Result);
            this.grpBxResults.Controls.Add(this.lblInsideDeltaFLC);
            this.grpBxResults.Controls.Add(this.lblInlineFLCResult);
            this.grpBxResults.Controls.Add(this.lblIEC947);
            this.grpBxResults.Controls.Add(this.lblInsideDelta);
            this.grpBxResults.Controls.Add(this.lblInline);
            manager.ApplyResources(this.grpBxResults, "grpBxResults");
            this.grpBxResults.Name = "grpBxResults";
            this.grpBxResults.TabStop = false;
            this.grpBxResults.MouseCaptureChanged += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblWatts, "lblWatts");
            this.lblWatts.Name = "lblWatts";
            this.lblWatts.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblAmps2, "lblAmps2");
            this.lblAmps2.Name = "lblAmps2";
            manager.ApplyResources(this.lblAmps, "lblAmps");
            this.lblAmps.Name = "lblAmps";
            this.lblPowerResult.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.lblPowerResult, "lblPowerResult");
            this.lblPowerResult.Name = "lblPowerResult";
            this.lblPowerResult.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblPower, "lblPower");
            this.lblPower.Name = "lblPower";
            this.lblPower.Click += new EventHandler(this.Mouse_Click);
            this.lblIEC947Result.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.lblIEC947Result, "lblIEC947Result");
            this.lblIEC947Result.Name = "lblIEC947Result";
            this.lblIEC947Result.Click += new EventHandler(this.Mouse_Click);
            this.lblInsideDeltaFLC.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.lblInsideDeltaFLC, "lblInsideDeltaFLC");
            this.lblInsideDeltaFLC.Name = "lblInsideDeltaFLC";
            this.lblInsideDeltaFLC.Click += new EventHandler(this.Mouse_Click);
            this.lblInlineFLCResult.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.lblInlineFLCResult, "lblInlineFLCResult");
            this.lblInlineFLCResult.Name = "lblInlineFLCResult";
            this.lblInlineFLCResult.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblIEC947, "lblIEC947");
            this.lblIEC947.Name = "lblIEC947";
            this.lblIEC947.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblInsideDelta, "lblInsideDelta");
            this.lblInsideDelta.Name = "lblInsideDelta";
            this.lblInsideDelta.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblInline, "lblInline");
            this.lblInline.Name = "lblInline";
            this.lblInline.Click += new EventHandler(this.Mouse_Click);
            this.grpBxAppParams.Controls.Add(this.lblSelectAppMaxFLC);
            this.grpBxAppParams.Controls.Add(this.comboBoxMaxFLCApplications);
            this.grpBxAppParams.Controls.Add(this.lblM);
            this.grpBxAppParams.Controls.Add(this.lblPerc2);
            this.grpBxAppParams.Controls.Add(this.lblPerc);
            this.grpBxAppParams.Controls.Add(this.lblDegC);
            this.grpBxAppParams.Controls.Add(this.lblSec2);
            this.grpBxAppParams.Controls.Add(this.lblSec);
            this.grpBxAppParams.Controls.Add(this.chkBxInsideDelta);
            this.grpBxAppParams.Controls.Add(this.chkBxBypassed);
            this.grpBxAppParams.Controls.Add(this.txtBxAltitude);
            this.grpBxAppParams.Controls.Add(this.txtBxDutyCycle);
            this.grpBxAppParams.Controls.Add(this.txtBxStartCurrent);
            this.grpBxAppParams.Controls.Add(this.lblAltitude);
            this.grpBxAppParams.Controls.Add(this.lblDutyCycle);
            this.grpBxAppParams.Controls.Add(this.lblStartCurrent);
            this.grpBxAppParams.Controls.Add(this.txtBxAmbTemp);
            this.grpBxAppParams.Controls.Add(this.txtBxStopTime);
            this.grpBxAppParams.Controls.Add(this.txtBxStartTime);
            this.grpBxAppParams.Controls.Add(this.txtBxStartsPerHr);
            this.grpBxAppParams.Controls.Add(this.lblAmbTemp);
            this.grpBxAppParams.Controls.Add(this.lblStopTime);
            this.grpBxAppParams.Controls.Add(this.lblStartTime);
            this.grpBxAppParams.Controls.Add(this.lblStartsPerHr);
            manager.ApplyResources(this.grpBxAppParams, "grpBxAppParams");
            this.grpBxAppParams.Name = "grpBxAppParams";
            this.grpBxAppParams.TabStop = false;
            this.grpBxAppParams.MouseCaptureChanged += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblSelectAppMaxFLC, "lblSelectAppMaxFLC");
            this.lblSelectAppMaxFLC.Name = "lblSelectAppMaxFLC";
            this.comboBoxMaxFLCApplications.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMaxFLCApplications.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxMaxFLCApplications, "comboBoxMaxFLCApplications");
            this.comboBoxMaxFLCApplications.Name = "comboBoxMaxFLCApplications";
            this.comboBoxMaxFLCApplications.SelectedIndexChanged += new EventHandler(this.comboBoxMaxFLCApplications_SelectedIndexChanged);
            this.comboBoxMaxFLCApplications.Click += new EventHandler(this.comboBoxMaxFLCApplications_Click);
            manager.ApplyResources(this.lblM, "lblM");
            this.lblM.Name = "lblM";
            this.lblM.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblPerc2, "lblPerc2");
            this.lblPerc2.Name = "lblPerc2";
            this.lblPerc2.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblPerc, "lblPerc");
            this.lblPerc.Name = "lblPerc";
            this.lblPerc.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblDegC, "lblDegC");
            this.lblDegC.Name = "lblDegC";
            this.lblDegC.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblSec2, "lblSec2");
            this.lblSec2.Name = "lblSec2";
            this.lblSec2.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblSec, "lblSec");
            this.lblSec.Name = "lblSec";
            this.lblSec.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.chkBxInsideDelta, "chkBxInsideDelta");
            this.chkBxInsideDelta.Name = "chkBxInsideDelta";
            this.chkBxInsideDelta.UseVisualStyleBackColor = true;
            this.chkBxInsideDelta.CheckedChanged += new EventHandler(this.chkBxInsideDelta_CheckedChanged);
            manager.ApplyResources(this.chkBxBypassed, "chkBxBypassed");
            this.chkBxBypassed.Name = "chkBxBypassed";
            this.chkBxBypassed.UseVisualStyleBackColor = true;
            this.chkBxBypassed.CheckedChanged += new EventHandler(this.chkBxBypassed_CheckedChanged);
            manager.ApplyResources(this.txtBxAltitude, "txtBxAltitude");
            this.txtBxAltitude.Name = "txtBxAltitude";
            this.txtBxAltitude.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxAltitude.Validating += new CancelEventHandler(this.txtBxAltitude_Validating);
            manager.ApplyResources(this.txtBxDutyCycle, "txtBxDutyCycle");
            this.txtBxDutyCycle.Name = "txtBxDutyCycle";
            this.txtBxDutyCycle.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxDutyCycle.Validating += new CancelEventHandler(this.txtBxDC_Validating);
            manager.ApplyResources(this.txtBxStartCurrent, "txtBxStartCurrent");
            this.txtBxStartCurrent.Name = "txtBxStartCurrent";
            this.txtBxStartCurrent.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxStartCurrent.Validating += new CancelEventHandler(this.txtBxStartCurrent_Validating);
            manager.ApplyResources(this.lblAltitude, "lblAltitude");
            this.lblAltitude.Name = "lblAltitude";
            this.lblAltitude.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblDutyCycle, "lblDutyCycle");
            this.lblDutyCycle.Name = "lblDutyCycle";
            this.lblDutyCycle.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblStartCurrent, "lblStartCurrent");
            this.lblStartCurrent.Name = "lblStartCurrent";
            this.lblStartCurrent.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.txtBxAmbTemp, "txtBxAmbTemp");
            this.txtBxAmbTemp.Name = "txtBxAmbTemp";
            this.txtBxAmbTemp.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxAmbTemp.Validating += new CancelEventHandler(this.txtBxAmbTemp_Validating);
            manager.ApplyResources(this.txtBxStopTime, "txtBxStopTime");
            this.txtBxStopTime.Name = "txtBxStopTime";
            this.txtBxStopTime.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxStopTime.Validating += new CancelEventHandler(this.txtBxStopTime_Validating);
            manager.ApplyResources(this.txtBxStartTime, "txtBxStartTime");
            this.txtBxStartTime.Name = "txtBxStartTime";
            this.txtBxStartTime.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxStartTime.Validating += new CancelEventHandler(this.txtBxStartTime_Validating);
            manager.ApplyResources(this.txtBxStartsPerHr, "txtBxStartsPerHr");
            this.txtBxStartsPerHr.Name = "txtBxStartsPerHr";
            this.txtBxStartsPerHr.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxStartsPerHr.Validating += new CancelEventHandler(this.txtBxStartsPerHr_Validating);
            manager.ApplyResources(this.lblAmbTemp, "lblAmbTemp");
            this.lblAmbTemp.Name = "lblAmbTemp";
            this.lblAmbTemp.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblStopTime, "lblStopTime");
            this.lblStopTime.Name = "lblStopTime";
            this.lblStopTime.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblStartTime, "lblStartTime");
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblStartsPerHr, "lblStartsPerHr");
            this.lblStartsPerHr.Name = "lblStartsPerHr";
            this.lblStartsPerHr.Click += new EventHandler(this.Mouse_Click);
            this.grpBxModel.Controls.Add(this.lblVoltage);
            this.grpBxModel.Controls.Add(this.comboBoxVoltages);
            this.grpBxModel.Controls.Add(this.cmbBxStarterModel);
            this.grpBxModel.Controls.Add(this.lblModel);
            manager.ApplyResources(this.grpBxModel, "grpBxModel");
            this.grpBxModel.Name = "grpBxModel";
            this.grpBxModel.TabStop = false;
            this.grpBxModel.MouseCaptureChanged += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblVoltage, "lblVoltage");
            this.lblVoltage.Name = "lblVoltage";
            this.comboBoxVoltages.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxVoltages.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxVoltages, "comboBoxVoltages");
            this.comboBoxVoltages.Name = "comboBoxVoltages";
            this.cmbBxStarterModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBxStarterModel.FormattingEnabled = true;
            manager.ApplyResources(this.cmbBxStarterModel, "cmbBxStarterModel");
            this.cmbBxStarterModel.Name = "cmbBxStarterModel";
            this.cmbBxStarterModel.SelectedIndexChanged += new EventHandler(this.cmbBxStarterModel_SelectedIndexChanged_1);
            manager.ApplyResources(this.lblModel, "lblModel");
            this.lblModel.Name = "lblModel";
            this.tabSelectModel.BackColor = SystemColors.Control;
            this.tabSelectModel.Controls.Add(this.grpBxModelResult);
            this.tabSelectModel.Controls.Add(this.grpBxParameters);
            manager.ApplyResources(this.tabSelectModel, "tabSelectModel");
            this.tabSelectModel.Name = "tabSelectModel";
            this.tabSelectModel.Click += new EventHandler(this.Mouse_Click);
            this.tabSelectModel.Enter += new EventHandler(this.tabSelectModel_Enter);
            this.grpBxModelResult.Controls.Add(this.lblModelResult);
            this.grpBxModelResult.Controls.Add(this.lblModelType);
            manager.ApplyResources(this.grpBxModelResult, "grpBxModelResult");
            this.grpBxModelResult.Name = "grpBxModelResult";
            this.grpBxModelResult.TabStop = false;
            this.grpBxModelResult.MouseCaptureChanged += new EventHandler(this.Mouse_Click);
            this.lblModelResult.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.lblModelResult, "lblModelResult");
            this.lblModelResult.Name = "lblModelResult";
            this.lblModelResult.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblModelType, "lblModelType");
            this.lblModelType.Name = "lblModelType";
            this.lblModelType.Click += new EventHandler(this.Mouse_Click);
            this.grpBxParameters.Controls.Add(this.lblVoltageSelectModel);
            this.grpBxParameters.Controls.Add(this.comboBoxVoltagesSelectModel);
            this.grpBxParameters.Controls.Add(this.comboBoxApplications);
            this.grpBxParameters.Controls.Add(this.lblSelectApplication);
            this.grpBxParameters.Controls.Add(this.chkBxModelInsideDelta);
            this.grpBxParameters.Controls.Add(this.chkBxModelBypassed);
            this.grpBxParameters.Controls.Add(this.lblModelMeters);
            this.grpBxParameters.Controls.Add(this.lblModelPerc2);
            this.grpBxParameters.Controls.Add(this.lblModelPerc);
            this.grpBxParameters.Controls.Add(this.lblModelDegC);
            this.grpBxParameters.Controls.Add(this.lblModelSeconds2);
            this.grpBxParameters.Controls.Add(this.lblModelSeconds);
            this.grpBxParameters.Controls.Add(this.lblModelAltitude);
            this.grpBxParameters.Controls.Add(this.txtBxModelAltitude);
            this.grpBxParameters.Controls.Add(this.lblModelDC);
            this.grpBxParameters.Controls.Add(this.txtBxModelDC);
            this.grpBxParameters.Controls.Add(this.lblModelStartCrrnt);
            this.grpBxParameters.Controls.Add(this.txtBxModelStartCrrnt);
            this.grpBxParameters.Controls.Add(this.lblAmbientTemp);
            this.grpBxParameters.Controls.Add(this.txtBxModelAmbientTemp);
            this.grpBxParameters.Controls.Add(this.lblModelStopTime);
            this.grpBxParameters.Controls.Add(this.txtBxModelStopTime);
            this.grpBxParameters.Controls.Add(this.lblModelStartTime);
            this.grpBxParameters.Controls.Add(this.txtBxModelStartTime);
            this.grpBxParameters.Controls.Add(this.lblModelStartsPerHr);
            this.grpBxParameters.Controls.Add(this.txtBxModelStartsPerHr);
            this.grpBxParameters.Controls.Add(this.lblAmps3);
            this.grpBxParameters.Controls.Add(this.txtBxModelFLC);
            this.grpBxParameters.Controls.Add(this.lblMotorFLC);
            manager.ApplyResources(this.grpBxParameters, "grpBxParameters");
            this.grpBxParameters.Name = "grpBxParameters";
            this.grpBxParameters.TabStop = false;
            this.grpBxParameters.MouseCaptureChanged += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblVoltageSelectModel, "lblVoltageSelectModel");
            this.lblVoltageSelectModel.Name = "lblVoltageSelectModel";
            this.comboBoxVoltagesSelectModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxVoltagesSelectModel.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxVoltagesSelectModel, "comboBoxVoltagesSelectModel");
            this.comboBoxVoltagesSelectModel.Name = "comboBoxVoltagesSelectModel";
            this.comboBoxApplications.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxApplications.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxApplications, "comboBoxApplications");
            this.comboBoxApplications.Name = "comboBoxApplications";
            this.comboBoxApplications.SelectedIndexChanged += new EventHandler(this.comboBoxApplications_SelectedIndexChanged);
            this.comboBoxApplications.Click += new EventHandler(this.comboBoxApplications_Click);
            manager.ApplyResources(this.lblSelectApplication, "lblSelectApplication");
            this.lblSelectApplication.Name = "lblSelectApplication";
            manager.ApplyResources(this.chkBxModelInsideDelta, "chkBxModelInsideDelta");
            this.chkBxModelInsideDelta.Name = "chkBxModelInsideDelta";
            this.chkBxModelInsideDelta.UseVisualStyleBackColor = true;
            this.chkBxModelInsideDelta.CheckedChanged += new EventHandler(this.chkBxModelInsideDelta_CheckedChanged);
            manager.ApplyResources(this.chkBxModelBypassed, "chkBxModelBypassed");
            this.chkBxModelBypassed.Name = "chkBxModelBypassed";
            this.chkBxModelBypassed.UseVisualStyleBackColor = true;
            this.chkBxModelBypassed.CheckedChanged += new EventHandler(this.chkBxModelBypassed_CheckedChanged);
            manager.ApplyResources(this.lblModelMeters, "lblModelMeters");
            this.lblModelMeters.Name = "lblModelMeters";
            this.lblModelMeters.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblModelPerc2, "lblModelPerc2");
            this.lblModelPerc2.Name = "lblModelPerc2";
            this.lblModelPerc2.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblModelPerc, "lblModelPerc");
            this.lblModelPerc.Name = "lblModelPerc";
            this.lblModelPerc.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblModelDegC, "lblModelDegC");
            this.lblModelDegC.Name = "lblModelDegC";
            this.lblModelDegC.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblModelSeconds2, "lblModelSeconds2");
            this.lblModelSeconds2.Name = "lblModelSeconds2";
            this.lblModelSeconds2.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblModelSeconds, "lblModelSeconds");
            this.lblModelSeconds.Name = "lblModelSeconds";
            this.lblModelSeconds.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.lblModelAltitude, "lblModelAltitude");
            this.lblModelAltitude.Name = "lblModelAltitude";
            this.lblModelAltitude.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.txtBxModelAltitude, "txtBxModelAltitude");
            this.txtBxModelAltitude.Name = "txtBxModelAltitude";
            this.txtBxModelAltitude.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxModelAltitude.Validating += new CancelEventHandler(this.txtBxModelAltitude_Validating);
            manager.ApplyResources(this.lblModelDC, "lblModelDC");
            this.lblModelDC.Name = "lblModelDC";
            this.lblModelDC.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.txtBxModelDC, "txtBxModelDC");
            this.txtBxModelDC.Name = "txtBxModelDC";
            this.txtBxModelDC.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxModelDC.Validating += new CancelEventHandler(this.txtBxModelDC_Validating);
            manager.ApplyResources(this.lblModelStartCrrnt, "lblModelStartCrrnt");
            this.lblModelStartCrrnt.Name = "lblModelStartCrrnt";
            this.lblModelStartCrrnt.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.txtBxModelStartCrrnt, "txtBxModelStartCrrnt");
            this.txtBxModelStartCrrnt.Name = "txtBxModelStartCrrnt";
            this.txtBxModelStartCrrnt.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxModelStartCrrnt.Validating += new CancelEventHandler(this.txtBxModelStrtCrrnt_Validating);
            manager.ApplyResources(this.lblAmbientTemp, "lblAmbientTemp");
            this.lblAmbientTemp.Name = "lblAmbientTemp";
            this.lblAmbientTemp.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.txtBxModelAmbientTemp, "txtBxModelAmbientTemp");
            this.txtBxModelAmbientTemp.Name = "txtBxModelAmbientTemp";
            this.txtBxModelAmbientTemp.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxModelAmbientTemp.Validating += new CancelEventHandler(this.txtBxModelAmbTemp_Validating);
            manager.ApplyResources(this.lblModelStopTime, "lblModelStopTime");
            this.lblModelStopTime.Name = "lblModelStopTime";
            this.lblModelStopTime.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.txtBxModelStopTime, "txtBxModelStopTime");
            this.txtBxModelStopTime.Name = "txtBxModelStopTime";
            this.txtBxModelStopTime.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxModelStopTime.Validating += new CancelEventHandler(this.txtBxModelStopTime_Validating);
            manager.ApplyResources(this.lblModelStartTime, "lblModelStartTime");
            this.lblModelStartTime.Name = "lblModelStartTime";
            this.lblModelStartTime.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.txtBxModelStartTime, "txtBxModelStartTime");
            this.txtBxModelStartTime.Name = "txtBxModelStartTime";
            this.txtBxModelStartTime.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxModelStartTime.Validating += new CancelEventHandler(this.txtBxModelStartTime_Validating);
            manager.ApplyResources(this.lblModelStartsPerHr, "lblModelStartsPerHr");
            this.lblModelStartsPerHr.Name = "lblModelStartsPerHr";
            this.lblModelStartsPerHr.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.txtBxModelStartsPerHr, "txtBxModelStartsPerHr");
            this.txtBxModelStartsPerHr.Name = "txtBxModelStartsPerHr";
            this.txtBxModelStartsPerHr.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxModelStartsPerHr.Validating += new CancelEventHandler(this.txtBxModelStrtsPerHr_Validating);
            manager.ApplyResources(this.lblAmps3, "lblAmps3");
            this.lblAmps3.Name = "lblAmps3";
            this.lblAmps3.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.txtBxModelFLC, "txtBxModelFLC");
            this.txtBxModelFLC.Name = "txtBxModelFLC";
            this.txtBxModelFLC.KeyDown += new KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxModelFLC.Validating += new CancelEventHandler(this.txtBxModelFLC_Validating);
            manager.ApplyResources(this.lblMotorFLC, "lblMotorFLC");
            this.lblMotorFLC.Name = "lblMotorFLC";
            this.lblMotorFLC.Click += new EventHandler(this.Mouse_Click);
            manager.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            manager.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.Controls.Add(this.btnCopy);
            base.Controls.Add(this.btnPrint);
            base.Controls.Add(this.tabCntrlStarter);
            base.Controls.Add(this.btnClose);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "CalcSelectDialog";
            base.ShowInTaskbar = false;
            base.TopMost = true;
            base.FormClosed += new FormClosedEventHandler(this.CalcSelectDialog_FormClosed);
            base.Shown += new EventHandler(this.CalcSelectDialog_Shown);
            this.Click += new EventHandler(this.Mouse_Click);
            this.tabCntrlStarter.ResumeLayout(false);
            this.tabAbout.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBoxProductImage).EndInit();
            this.tabCalcMaxFLC.ResumeLayout(false);
            this.grpBxResults.ResumeLayout(false);
            this.grpBxResults.PerformLayout();
            this.grpBxAppParams.ResumeLayout(false);
            this.grpBxAppParams.PerformLayout();
            this.grpBxModel.ResumeLayout(false);
            this.tabSelectModel.ResumeLayout(false);
            this.grpBxModelResult.ResumeLayout(false);
            this.grpBxParameters.ResumeLayout(false);
            this.grpBxParameters.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Filters keys for the parameter boxes. Return validates at once: on the select-model page
        /// by raising the box's Validating event directly, on other pages by moving focus forward
        /// and back, which makes the box lose focus and validate. Other non-digit keys are
        /// suppressed unless they are keypad digits, Backspace, an arrow or Delete; in the FLC box
        /// the dialog's decimal separator is also allowed once.
        /// </summary>
        private void TextBox_KeyDownValidation(object sender, KeyEventArgs e)
        {
            TextBox box = sender as TextBox;
            // Refreshes cached culture data so a regional-settings change made while the program
            // runs is seen by the culture checks below.
            CultureInfo.CurrentCulture.ClearCachedData();
            if (e.KeyCode == Keys.Return)
            {
                this.ValidateKey = Keys.Return;
                if (this.tabCntrlStarter.SelectedTab == this.tabSelectModel)
                {
                    if (box != null)
                    {
                        this.ValidateTextBox(box);
                    }
                }
                else
                {
                    base.SelectNextControl(base.ActiveControl, true, true, true, true);
                    base.SelectNextControl(base.ActiveControl, false, true, true, true);
                }
                // Suppressing the key keeps Return from reaching the text box.
                e.SuppressKeyPress = true;
            }
            else if ((e.KeyCode < Keys.D0) || (e.KeyCode > Keys.D9))
            {
                // ValidateKey becomes Tab for any key that is not a main-row digit, including Tab
                // itself, so a rejection caused by leaving the box steps focus back.
                this.ValidateKey = Keys.Tab;
                if (((e.KeyCode < Keys.NumPad0) || (e.KeyCode > Keys.NumPad9)) && (e.KeyCode != Keys.Back) && ((e.KeyCode < Keys.Left) || (e.KeyCode > Keys.Down)) && ((e.KeyCode != Keys.Delete) && (e.KeyCode != Keys.Return)))
                {
                    if (!this.txtBxModelFLC.Focused)
                    {
                        e.SuppressKeyPress = true;
                    }
                    else if (GetDecimalSeparator() == ".")
                    {
                        if (((e.KeyCode != Keys.Decimal) && (e.KeyCode != Keys.OemPeriod)) || this.txtBxModelFLC.Text.Contains("."))
                        {
                            e.SuppressKeyPress = true;
                        }
                    }
                    else if (GetDecimalSeparator() == ",")
                    {
                        if (e.KeyCode == Keys.Oemcomma)
                        {
                            if (this.txtBxModelFLC.Text.Contains(","))
                            {
                                e.SuppressKeyPress = true;
                            }
                        }
                        else
                        {
                            e.SuppressKeyPress = true;
                        }
                    }
                }
            }
            // Limits the FLC box to one decimal digit when typing at the end: once a separator and
            // a digit after it exist, keys with the caret at or past the last character are
            // suppressed. For 12.3 the last index is 3, so typing with the caret at 3 or 4 is
            // blocked, while typing before the separator still works.
            if (!e.SuppressKeyPress && this.txtBxModelFLC.Focused)
            {
                Keys keyCode = e.KeyCode;
                if ((keyCode != Keys.Back) && (((keyCode < Keys.Left) || (keyCode > Keys.Down)) && ((e.KeyCode != Keys.Delete) && (e.KeyCode != Keys.Return))) && this.txtBxModelFLC.Text.Contains(GetDecimalSeparator()))
                {
                    int separatorIndex = this.txtBxModelFLC.Text.LastIndexOf(GetDecimalSeparator());
                    if (this.txtBxModelFLC.Text.Length - 1 > separatorIndex)
                    {
                        int lastIndex = this.txtBxModelFLC.Text.Length - 1;
                        if (this.txtBxModelFLC.SelectionStart >= lastIndex)
                        {
                            e.SuppressKeyPress = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the translated range warning with the placeholders X and Y replaced by the minimum
        /// and maximum, e.g. 1 and 60.
        /// </summary>
        private void ShowIntegerWarning(int value1, int value2)
        {
            string message = FileManager.GetString("dlg_please_enter_int");
            message = message.Replace("X", value1.ToString());
            message = message.Replace("Y", value2.ToString());
            WinStartMessage.ShowWarning(message);
        }

        /// <summary>
        /// Validating pattern shared by the parameter boxes: text that parses as a number and, as
        /// an integer, lies within the product's Min and Max is stored as the last good text and
        /// the page is recomputed. Anything else shows the range warning and restores the last good
        /// text. e.Cancel stays false, so the focus change goes ahead; when validation came from a
        /// non-Return key, focus is then stepped back one control.
        /// </summary>
        private void txtBxStartsPerHr_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxStartsPerHr.Text);
            DialogValuesRecord maxFLCDialogValues = this.product.MaxFLCDialogValues;
            int min = maxFLCDialogValues.StartsPerHour.Min;
            int max = maxFLCDialogValues.StartsPerHour.Max;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxStartsPerHr.Text);
                if ((value >= min) && (value <= max))
                {
                    this.lastStartsPerHr = this.txtBxStartsPerHr.Text;
                    this.CalculateMaxFLCResults();
                    return;
                }
            }
            this.ShowIntegerWarning(min, max);
            this.txtBxStartsPerHr.Text = this.lastStartsPerHr;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxStartCurrent_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxStartCurrent.Text);
            DialogValuesRecord maxFLCDialogValues = this.product.MaxFLCDialogValues;
            int min = maxFLCDialogValues.StartCurrent.Min;
            int max = maxFLCDialogValues.StartCurrent.Max;
            // The check flag reports the outcome to SetMaxFLCApplicationValues, which forces this
            // validation and reads the flag straight after; it is set true first and cleared only
            // on rejection.
            this.checkModelStartCrrntApplication_maxflc = true;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxStartCurrent.Text);
                if ((value >= min) && (value <= max))
                {
                    this.lastStartCrrnt = this.txtBxStartCurrent.Text;
                    this.CalculateMaxFLCResults();
                    return;
                }
            }
            this.checkModelStartCrrntApplication_maxflc = false;
            this.ShowIntegerWarning(min, max);
            this.txtBxStartCurrent.Text = this.lastStartCrrnt;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxStartTime_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxStartTime.Text);
            DialogValuesRecord maxFLCDialogValues = this.product.MaxFLCDialogValues;
            int min = maxFLCDialogValues.StartTime.Min;
            int max = maxFLCDialogValues.StartTime.Max;
            // Same check flag handling as the start current box.
            this.checkModelStartTimeApplication_maxflc = true;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxStartTime.Text);
                if ((value >= min) && (value <= max))
                {
                    this.lastStartTime = this.txtBxStartTime.Text;
                    this.CalculateMaxFLCResults();
                    return;
                }
            }
            this.checkModelStartTimeApplication_maxflc = false;
            this.ShowIntegerWarning(min, max);
            this.txtBxStartTime.Text = this.lastStartTime;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxDC_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxDutyCycle.Text);
            DialogValuesRecord maxFLCDialogValues = this.product.MaxFLCDialogValues;
            int min = maxFLCDialogValues.DutyCycle.Min;
            int max = maxFLCDialogValues.DutyCycle.Max;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxDutyCycle.Text);
                if ((value >= min) && (value <= max))
                {
                    this.lastDC = this.txtBxDutyCycle.Text;
                    this.CalculateMaxFLCResults();
                    return;
                }
            }
            this.ShowIntegerWarning(min, max);
            this.txtBxDutyCycle.Text = this.lastDC;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxStopTime_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxStopTime.Text);
            DialogValuesRecord maxFLCDialogValues = this.product.MaxFLCDialogValues;
            int min = maxFLCDialogValues.StopTime.Min;
            int max = maxFLCDialogValues.StopTime.Max;
            // Same check flag handling as the start current box.
            this.checkModelStopTimeApplication_maxflc = true;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxStopTime.Text);
                if ((value >= min) && (value <= max))
                {
                    this.lastStopTime = this.txtBxStopTime.Text;
                    this.CalculateMaxFLCResults();
                    return;
                }
            }
            this.checkModelStopTimeApplication_maxflc = false;
            this.ShowIntegerWarning(min, max);
            this.txtBxStopTime.Text = this.lastStopTime;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxAltitude_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxAltitude.Text);
            DialogValuesRecord maxFLCDialogValues = this.product.MaxFLCDialogValues;
            int min = maxFLCDialogValues.Altitude.Min;
            int max = maxFLCDialogValues.Altitude.Max;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxAltitude.Text);
                if ((value >= min) && (value <= max))
                {
                    this.lastAltitude = this.txtBxAltitude.Text;
                    this.CalculateMaxFLCResults();
                    return;
                }
            }
            this.ShowIntegerWarning(min, max);
            this.txtBxAltitude.Text = this.lastAltitude;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxAmbTemp_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxAmbTemp.Text);
            DialogValuesRecord maxFLCDialogValues = this.product.MaxFLCDialogValues;
            int min = maxFLCDialogValues.AmbientTemp.Min;
            int max = maxFLCDialogValues.AmbientTemp.Max;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxAmbTemp.Text);
                if ((value >= min) && (value <= max))
                {
                    this.lastAmbientTemp = this.txtBxAmbTemp.Text;
                    this.CalculateMaxFLCResults();
                    return;
                }
            }
            this.ShowIntegerWarning(min, max);
            this.txtBxAmbTemp.Text = this.lastAmbientTemp;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        /// <summary>
        /// Recomputes first, which also sets duty cycle enablement through
        /// MaxFLCBypassCheckBoxEnabled; the lines after then enable or disable the duty cycle box
        /// and its labels from the box state.
        /// </summary>
        private void chkBxBypassed_CheckedChanged(object sender, EventArgs e)
        {
            this.CalculateMaxFLCResults();
            if (this.chkBxBypassed.CheckState == CheckState.Checked)
            {
                this.txtBxDutyCycle.Enabled = false;
                this.lblDutyCycle.Enabled = false;
                this.lblPerc2.Enabled = false;
            }
            else
            {
                this.txtBxDutyCycle.Enabled = true;
                this.lblDutyCycle.Enabled = true;
                this.lblPerc2.Enabled = true;
            }
        }

        /// <summary>
        /// Only recomputes; CalculateMaxFLCResults reads the inside-delta choice from the box.
        /// </summary>
        private void chkBxInsideDelta_CheckedChanged(object sender, EventArgs e)
        {
            this.CalculateMaxFLCResults();
        }

        /// <summary>
        /// Accepts a decimal FLC parsed with the dialog's separator and checked against MotorFLC
        /// Min and Max. A changed value first reloads the application values, whose set depends on
        /// the FLC band, and then searches; an unchanged value does neither. The warning shows the
        /// range as integers.
        /// </summary>
        private void txtBxModelFLC_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxModelFLC.Text);
            DialogValuesRecord selectModelDialogValues = this.product.SelectModelDialogValues;
            int min = selectModelDialogValues.MotorFLC.Min;
            int max = selectModelDialogValues.MotorFLC.Max;
            if (isNumeric)
            {
                NumberFormatInfo provider = new NumberFormatInfo();
                provider.NumberDecimalSeparator = GetDecimalSeparator();
                double value = double.Parse(this.txtBxModelFLC.Text, provider);
                if ((value >= min) && (value <= max))
                {
                    if (this.lastModelFLC != this.txtBxModelFLC.Text)
                    {
                        this.SetModelApplicationValues();
                        this.FindModel();
                    }
                    this.lastModelFLC = this.txtBxModelFLC.Text;
                    return;
                }
            }
            this.ShowIntegerWarning(min, max);
            this.txtBxModelFLC.Text = this.lastModelFLC;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxModelStrtCrrnt_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxModelStartCrrnt.Text);
            DialogValuesRecord selectModelDialogValues = this.product.SelectModelDialogValues;
            int min = selectModelDialogValues.StartCurrent.Min;
            int max = selectModelDialogValues.StartCurrent.Max;
            // Same check flag scheme as the Max FLC page, read by SetModelApplicationValues.
            this.checkModelStartCrrntApplication = true;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxModelStartCrrnt.Text);
                if ((value >= min) && (value <= max))
                {
                    // The search runs only when the text differs from the last accepted value, so
                    // leaving an unedited box does not search again.
                    if (this.lastModelStartCrrnt != this.txtBxModelStartCrrnt.Text)
                    {
                        this.FindModel();
                    }
                    this.lastModelStartCrrnt = this.txtBxModelStartCrrnt.Text;
                    return;
                }
            }
            this.checkModelStartCrrntApplication = false;
            this.ShowIntegerWarning(min, max);
            this.txtBxModelStartCrrnt.Text = this.lastModelStartCrrnt;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxModelStrtsPerHr_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxModelStartsPerHr.Text);
            DialogValuesRecord selectModelDialogValues = this.product.SelectModelDialogValues;
            int min = selectModelDialogValues.StartsPerHour.Min;
            int max = selectModelDialogValues.StartsPerHour.Max;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxModelStartsPerHr.Text);
                if ((value >= min) && (value <= max))
                {
                    if (this.lastModelStartsPerHr != this.txtBxModelStartsPerHr.Text)
                    {
                        this.FindModel();
                    }
                    this.lastModelStartsPerHr = this.txtBxModelStartsPerHr.Text;
                    return;
                }
            }
            this.ShowIntegerWarning(min, max);
            this.txtBxModelStartsPerHr.Text = this.lastModelStartsPerHr;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxModelStartTime_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxModelStartTime.Text);
            DialogValuesRecord selectModelDialogValues = this.product.SelectModelDialogValues;
            int min = selectModelDialogValues.StartTime.Min;
            int max = selectModelDialogValues.StartTime.Max;
            this.checkModelStartTimeApplication = true;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxModelStartTime.Text);
                if ((value >= min) && (value <= max))
                {
                    if (this.lastModelStartTime != this.txtBxModelStartTime.Text)
                    {
                        this.FindModel();
                    }
                    this.lastModelStartTime = this.txtBxModelStartTime.Text;
                    return;
                }
            }
            this.checkModelStartTimeApplication = false;
            this.ShowIntegerWarning(min, max);
            this.txtBxModelStartTime.Text = this.lastModelStartTime;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxModelDC_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxModelDC.Text);
            DialogValuesRecord selectModelDialogValues = this.product.SelectModelDialogValues;
            int min = selectModelDialogValues.DutyCycle.Min;
            int max = selectModelDialogValues.DutyCycle.Max;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxModelDC.Text);
                if ((value >= min) && (value <= max))
                {
                    if (this.lastModelDC != this.txtBxModelDC.Text)
                    {
                        this.FindModel();
                    }
                    this.lastModelDC = this.txtBxModelDC.Text;
                    return;
                }
            }
            this.ShowIntegerWarning(min, max);
            this.txtBxModelDC.Text = this.lastModelDC;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxModelStopTime_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxModelStopTime.Text);
            DialogValuesRecord selectModelDialogValues = this.product.SelectModelDialogValues;
            int min = selectModelDialogValues.StopTime.Min;
            int max = selectModelDialogValues.StopTime.Max;
            this.checkModelStopTimeApplication = true;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxModelStopTime.Text);
                if ((value >= min) && (value <= max))
                {
                    // Unlike the other select-model boxes, stop time searches even when its value
                    // is unchanged.
                    this.lastModelStopTime = this.txtBxModelStopTime.Text;
                    this.FindModel();
                    return;
                }
            }
            this.checkModelStopTimeApplication = false;
            this.ShowIntegerWarning(min, max);
            this.txtBxModelStopTime.Text = this.lastModelStopTime;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxModelAltitude_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxModelAltitude.Text);
            DialogValuesRecord selectModelDialogValues = this.product.SelectModelDialogValues;
            int min = selectModelDialogValues.Altitude.Min;
            int max = selectModelDialogValues.Altitude.Max;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxModelAltitude.Text);
                if ((value >= min) && (value <= max))
                {
                    if (this.lastModelAltitude != this.txtBxModelAltitude.Text)
                    {
                        this.FindModel();
                    }
                    this.lastModelAltitude = this.txtBxModelAltitude.Text;
                    return;
                }
            }
            this.ShowIntegerWarning(min, max);
            this.txtBxModelAltitude.Text = this.lastModelAltitude;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        private void txtBxModelAmbTemp_Validating(object sender, CancelEventArgs e)
        {
            bool isNumeric = this.ValidateNumericText(this.txtBxModelAmbientTemp.Text);
            DialogValuesRecord selectModelDialogValues = this.product.SelectModelDialogValues;
            int min = selectModelDialogValues.AmbientTemp.Min;
            int max = selectModelDialogValues.AmbientTemp.Max;
            if (isNumeric)
            {
                int value = int.Parse(this.txtBxModelAmbientTemp.Text);
                if ((value >= min) && (value <= max))
                {
                    if (this.lastModelAmbientTemp != this.txtBxModelAmbientTemp.Text)
                    {
                        this.FindModel();
                    }
                    this.lastModelAmbientTemp = this.txtBxModelAmbientTemp.Text;
                    return;
                }
            }
            this.ShowIntegerWarning(min, max);
            this.txtBxModelAmbientTemp.Text = this.lastModelAmbientTemp;
            if (this.ValidateKey == Keys.Tab)
            {
                base.SelectNextControl(base.ActiveControl, false, true, false, true);
            }
        }

        /// <summary>
        /// Disables the duty cycle when bypass is checked and enables it otherwise. A change made
        /// outside ignoreModelBypassEvent records the choice in userBypassFlagChecked and searches
        /// again; the flag is cleared at the end in every case.
        /// </summary>
        private void chkBxModelBypassed_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkBxModelBypassed.CheckState == CheckState.Checked)
            {
                this.txtBxModelDC.Enabled = false;
                this.lblModelDC.Enabled = false;
                this.lblModelPerc2.Enabled = false;
                if (!this.ignoreModelBypassEvent)
                {
                    this.userBypassFlagChecked = true;
                    this.FindModel();
                }
            }
            else
            {
                this.txtBxModelDC.Enabled = true;
                this.lblModelDC.Enabled = true;
                this.lblModelPerc2.Enabled = true;
                if (!this.ignoreModelBypassEvent)
                {
                    this.userBypassFlagChecked = false;
                    this.FindModel();
                }
            }
            this.ignoreModelBypassEvent = false;
        }

        private void chkBxModelInsideDelta_CheckedChanged(object sender, EventArgs e)
        {
            this.FindModel();
        }

        /// <summary>
        /// Checks only that the text parses as a double in the current culture; the range check
        /// comes after.
        /// </summary>
        private bool ValidateNumericText(string value)
        {
            double number;
            return double.TryParse(value, out number);
        }

        /// <summary>
        /// The window title names the product and the page; copy and print are shown on both
        /// calculation pages.
        /// </summary>
        private void tabCalcMaxFLC_Enter(object sender, EventArgs e)
        {
            base.Text = this.ProductName + " - " + FileManager.GetString("dlg_calc_max_flc");
            this.btnCopy.Visible = true;
            this.btnPrint.Visible = true;
        }

        private void tabSelectModel_Enter(object sender, EventArgs e)
        {
            base.Text = this.ProductName + " - " + FileManager.GetString("dlg_select_model");
            this.btnCopy.Visible = true;
            this.btnPrint.Visible = true;
        }

        /// <summary>
        /// The About page has nothing to copy or print, so the buttons are hidden.
        /// </summary>
        private void tabAbout_Enter(object sender, EventArgs e)
        {
            base.Text = this.ProductName;
            this.btnCopy.Visible = false;
            this.btnPrint.Visible = false;
        }

        /// <summary>
        /// A new model can change the application band, since the band follows the model's
        /// max_current, so application values are reapplied before recomputing.
        /// </summary>
        private void cmbBxStarterModel_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            this.SetMaxFLCApplicationValues();
            this.CalculateMaxFLCResults();
        }

        /// <summary>
        /// Copies the report of the page shown; the confirmation message appears in either case.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (this.tabCntrlStarter.SelectedTab == this.tabCalcMaxFLC)
            {
                Clipboard.SetDataObject(this.GetMaxFLCCopyPrintText());
            }
            else if (this.tabCntrlStarter.SelectedTab == this.tabSelectModel)
            {
                Clipboard.SetDataObject(this.GetSelectModelCopyPrintText());
            }
            WinStartMessage.ShowInfo(FileManager.GetString("dlg_clipboard_mssg"));
        }

        /// <summary>
        /// Prints the shown page's report under the application name and translated title; nothing
        /// is printed from the About page.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintManager printManager = new PrintManager();
            if (this.tabCntrlStarter.SelectedTab == this.tabCalcMaxFLC)
            {
                printManager.PrintPage(FileManager.ApplicationName + " " + FileManager.GetString("clip_starter_selection"), this.GetMaxFLCCopyPrintText());
            }
            else if (this.tabCntrlStarter.SelectedTab == this.tabSelectModel)
            {
                printManager.PrintPage(FileManager.ApplicationName + " " + FileManager.GetString("clip_starter_selection"), this.GetSelectModelCopyPrintText());
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Handler for clicks on labels, tab pages, group boxes and the form: moving focus forward
        /// then back makes the focused box lose focus and run its Validating handler, with the
        /// source set to Return so a rejected value does not step focus back.
        /// </summary>
        private void Mouse_Click(object sender, EventArgs e)
        {
            this.ValidateKey = Keys.Return;
            base.SelectNextControl(base.ActiveControl, true, true, true, true);
            base.SelectNextControl(base.ActiveControl, false, true, true, true);
        }

        /// <summary>
        /// Marks the dialog as shown, which unlocks the application-value methods, then selects the
        /// first application on both pages, loading its values through SelectedIndexChanged, and
        /// runs both calculations so the result labels are filled.
        /// </summary>
        private void CalcSelectDialog_Shown(object sender, EventArgs e)
        {
            this.dialogDisplayed = true;
            if ((this.product.Applications != null) && (this.product.ApplicationCultures != null))
            {
                this.comboBoxApplications.SelectedIndex = 0;
                this.comboBoxMaxFLCApplications.SelectedIndex = 0;
            }
            this.CalculateMaxFLCResults();
            this.FindModel();
        }

        /// <summary>
        /// Detaches and disposes the wizard watcher so no change events arrive for a closed form.
        /// </summary>
        private void CalcSelectDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.watcher != null)
            {
                this.watcher.Changed -= new FileSystemEventHandler(this.WizardPrmChanged);
                this.watcher.Dispose();
            }
            this.watcher = null;
        }

        /// <summary>
        /// Captures the index before the user's new pick so SetModelApplicationValues can revert to
        /// it.
        /// </summary>
        private void comboBoxApplications_Click(object sender, EventArgs e)
        {
            this.preIndexApplication = this.comboBoxApplications.SelectedIndex;
        }

        private void comboBoxApplications_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetModelApplicationValues();
        }

        /// <summary>
        /// Raises the box's Validating event in place by invoking the protected
        /// Control.OnValidating through reflection, so the handler runs at once without a focus
        /// change; the CancelEventArgs result is ignored.
        /// </summary>
        private void ValidateTextBox(TextBox textBox)
        {
            typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(textBox, new object[] { new CancelEventArgs() });
        }

        /// <summary>
        /// Returns the selected Max FLC range text, or null when the product has no voltage ranges,
        /// which makes the report skip the voltage line.
        /// </summary>
        public string GetMaxFLCVoltageRangeText()
        {
            string item = null;
            if (this.voltageRangeSupported)
            {
                item = this.comboBoxVoltages.Items[this.comboBoxVoltages.SelectedIndex].ToString();
            }
            return item;
        }

        public string GetSelectModelVoltageRangeText()
        {
            string item = null;
            if (this.voltageRangeSupported)
            {
                item = this.comboBoxVoltagesSelectModel.Items[this.comboBoxVoltagesSelectModel.SelectedIndex].ToString();
            }
            return item;
        }

        /// <summary>
        /// Copies the chosen application's start time, start current and stop time into the
        /// select-model boxes and validates each changed box. The value set is picked by the
        /// entered motor FLC band. If a Validating handler rejects a value, the combo is set back
        /// to the index saved on Click, which raises SelectedIndexChanged and reapplies the earlier
        /// application, and a warning names it. Runs only after Shown and when the product has
        /// applications.
        /// </summary>
        public void SetModelApplicationValues()
        {
            if (this.dialogDisplayed && (this.product.Applications != null))
            {
                selectModelApplicationName = this.comboBoxApplications.Items[this.comboBoxApplications.SelectedIndex].ToString();
                ApplicationRecord record = this.applications[this.comboBoxApplications.SelectedIndex];
                NumberFormatInfo provider = new NumberFormatInfo();
                provider.NumberDecimalSeparator = GetDecimalSeparator();
                double motorFlc = double.Parse(this.txtBxModelFLC.Text, provider);
                int currentApplicationIndex = 0;
                // Bands: under 60 A, 60 to 199 A, 200 to 584 A and above 584 A; e.g. 75.0 uses the
                // 60–199 set. A value between 199 and 200, such as 199.5, matches no branch and
                // keeps index 0.
                if (motorFlc < 60.0)
                {
                    currentApplicationIndex = ApplicationRecord.APP_VALUES_60A;
                }
                else if ((motorFlc >= 60.0) && (motorFlc <= 199.0))
                {
                    currentApplicationIndex = ApplicationRecord.APP_VALUES_60_199A;
                }
                else if ((motorFlc >= 200.0) && (motorFlc <= 584.0))
                {
                    currentApplicationIndex = ApplicationRecord.APP_VALUES_200_584A;
                }
                else if (motorFlc > 584.0)
                {
                    currentApplicationIndex = ApplicationRecord.APP_VALUES_584A;
                }
                // The box is changed and validated only when the application's value differs from
                // its text, so an application with the same start time triggers no validation.
                if (this.txtBxModelStartTime.Text != record.StartTimeValues[currentApplicationIndex].ToString())
                {
                    this.txtBxModelStartTime.Text = record.StartTimeValues[currentApplicationIndex].ToString();
                    this.ValidateTextBox(this.txtBxModelStartTime);
                    if (!this.checkModelStartTimeApplication)
                    {
                        this.comboBoxApplications.SelectedIndex = this.preIndexApplication;
                        WinStartMessage.ShowWarning(FileManager.GetString("dlg_revert_to") + " " + this.comboBoxApplications.SelectedItem.ToString());
                        return;
                    }
                }
                if (this.txtBxModelStartCrrnt.Text != record.StartCurrentValues[currentApplicationIndex].ToString())
                {
                    this.txtBxModelStartCrrnt.Text = record.StartCurrentValues[currentApplicationIndex].ToString();
                    this.ValidateTextBox(this.txtBxModelStartCrrnt);
                    if (!this.checkModelStartCrrntApplication)
                    {
                        this.comboBoxApplications.SelectedIndex = this.preIndexApplication;
                        WinStartMessage.ShowWarning(FileManager.GetString("dlg_revert_to") + " " + this.comboBoxApplications.SelectedItem.ToString());
                        return;
                    }
                }
                // A stored stop time of -1 or less leaves the stop time box unchanged.
                if ((record.StopTimeValues[currentApplicationIndex] > -1) && (this.txtBxModelStopTime.Text != record.StopTimeValues[currentApplicationIndex].ToString()))
                {
                    this.txtBxModelStopTime.Text = record.StopTimeValues[currentApplicationIndex].ToString();
                    this.ValidateTextBox(this.txtBxModelStopTime);
                    if (!this.checkModelStopTimeApplication)
                    {
                        this.comboBoxApplications.SelectedIndex = this.preIndexApplication;
                        WinStartMessage.ShowWarning(FileManager.GetString("dlg_revert_to") + " " + this.comboBoxApplications.SelectedItem.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Uses a comma when the current culture's name contains fr, e.g. fr-FR or fr-CA, and a
        /// period otherwise; FLC text is typed and parsed with this separator, not the culture's
        /// own setting.
        /// </summary>
        public static string GetDecimalSeparator()
        {
            if (CultureInfo.CurrentCulture.Name.Contains("fr"))
            {
                return ",";
            }
            return ".";
        }

        /// <summary>
        /// Max FLC counterpart of SetModelApplicationValues; the band comes from the selected
        /// starter model's max_current instead of the motor FLC, and the index starts at the
        /// under-60 A set.
        /// </summary>
        public void SetMaxFLCApplicationValues()
        {
            if (this.dialogDisplayed && (this.product.Applications != null))
            {
                maxFLCApplicationName = this.comboBoxMaxFLCApplications.Items[this.comboBoxMaxFLCApplications.SelectedIndex].ToString();
                ApplicationRecord record = this.applications[this.comboBoxMaxFLCApplications.SelectedIndex];
                double maxCurrent = this.product.ModelList[this.cmbBxStarterModel.SelectedIndex].max_current;
                int currentApplicationIndex = ApplicationRecord.APP_VALUES_60A;
                if (maxCurrent < 60.0)
                {
                    currentApplicationIndex = ApplicationRecord.APP_VALUES_60A;
                }
                else if ((maxCurrent >= 60.0) && (maxCurrent <= 199.0))
                {
                    currentApplicationIndex = ApplicationRecord.APP_VALUES_60_199A;
                }
                else if ((maxCurrent >= 200.0) && (maxCurrent <= 584.0))
                {
                    currentApplicationIndex = ApplicationRecord.APP_VALUES_200_584A;
                }
                else if (maxCurrent > 584.0)
                {
                    currentApplicationIndex = ApplicationRecord.APP_VALUES_584A;
                }
                if (this.txtBxStartTime.Text != record.StartTimeValues[currentApplicationIndex].ToString())
                {
                    this.txtBxStartTime.Text = record.StartTimeValues[currentApplicationIndex].ToString();
                    this.ValidateTextBox(this.txtBxStartTime);
                    if (!this.checkModelStartTimeApplication_maxflc)
                    {
                        this.comboBoxMaxFLCApplications.SelectedIndex = this.preIndexApplication_maxflc;
                        WinStartMessage.ShowWarning(FileManager.GetString("dlg_revert_to") + " " + this.comboBoxMaxFLCApplications.SelectedItem.ToString());
                        return;
                    }
                }
                if (this.txtBxStartCurrent.Text != record.StartCurrentValues[currentApplicationIndex].ToString())
                {
                    this.txtBxStartCurrent.Text = record.StartCurrentValues[currentApplicationIndex].ToString();
                    this.ValidateTextBox(this.txtBxStartCurrent);
                    if (!this.checkModelStartCrrntApplication_maxflc)
                    {
                        this.comboBoxMaxFLCApplications.SelectedIndex = this.preIndexApplication_maxflc;
                        WinStartMessage.ShowWarning(FileManager.GetString("dlg_revert_to") + " " + this.comboBoxMaxFLCApplications.SelectedItem.ToString());
                        return;
                    }
                }
                if ((record.StopTimeValues[currentApplicationIndex] > -1) && (this.txtBxStopTime.Text != record.StopTimeValues[currentApplicationIndex].ToString()))
                {
                    this.txtBxStopTime.Text = record.StopTimeValues[currentApplicationIndex].ToString();
                    this.ValidateTextBox(this.txtBxStopTime);
                    if (!this.checkModelStopTimeApplication_maxflc)
                    {
                        this.comboBoxMaxFLCApplications.SelectedIndex = this.preIndexApplication_maxflc;
                        WinStartMessage.ShowWarning(FileManager.GetString("dlg_revert_to") + " " + this.comboBoxMaxFLCApplications.SelectedItem.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Saves the index before a new pick so SetMaxFLCApplicationValues can revert to it.
        /// </summary>
        private void comboBoxMaxFLCApplications_Click(object sender, EventArgs e)
        {
            this.preIndexApplication_maxflc = this.comboBoxMaxFLCApplications.SelectedIndex;
        }

        private void comboBoxMaxFLCApplications_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetMaxFLCApplicationValues();
        }

        /// <summary>
        /// With disposing true the designer components are released first, and the base form is
        /// disposed in finally even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
