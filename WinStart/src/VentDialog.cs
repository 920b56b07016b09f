/*
 * Modal form that collects cabinet dimensions, power and allowed temperature rise as integers, and
 * displays the surface area, temperature rise and fan flow that its owner computes. The owner
 * assigns the five public delegates. When an input box loses focus, its Validating handler sends
 * the box text, or "-1" if that text is not an int, to the matching delegate, and the owner writes
 * results back through the setter-only properties. A KeyDown filter on the same boxes limits typed
 * keys and makes Return trigger validation. Copy and Print both build one plain-text report from
 * whatever the controls currently show.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WinStartLibrary;

namespace WinStart
{
    public class VentDialog : Form
    {
        #region Constructor
        /// <summary>
        /// Labels are first loaded with the metric resource strings and then overwritten for
        /// imperial, so only the unit-dependent labels and the title change. The dispose flag stays
        /// true until every step succeeds. If any step throws, the finally block disposes the
        /// half-built form and the exception still reaches the caller.
        /// </summary>
        public VentDialog(bool Imperial, DistributorRecord activeDistributor)
        {
            bool dispose = true;
            try
            {
                InitializeComponent();

                lblCabinetWidth.Text = FileManager.GetString("dlg_vent_metric_width");
                lblCabinetHeight.Text = FileManager.GetString("dlg_vent_metric_height");
                lblCabinetDepth.Text = FileManager.GetString("dlg_vent_metric_depth");
                lblSrfcArea.Text = FileManager.GetString("dlg_vent_metric_surf");
                lblFanFlow.Text = FileManager.GetString("dlg_vent_metric_flow");
                this.Text = FileManager.GetString("menu_vent_metric");
                lblPowerD.Text = FileManager.GetString("dlg_vent_power");
                lblCbntTempRise.Text = FileManager.GetString("dlg_vent_rise");
                lblMaxTempRise.Text = FileManager.GetString("dlg_vent_maxrise");
                btnClose.Text = FileManager.GetString("dlg_close");
                btnCopy.Text = FileManager.GetString("dlg_copy");
                btnPrint.Text = FileManager.GetString("dlg_print");

                // Kept only for the report header. Copy and print read its name and version, so a
                // null distributor makes both buttons throw.
                distributor = activeDistributor;

                if (Imperial)
                {
                    lblCabinetWidth.Text = FileManager.GetString("dlg_vent_imperial_width");
                    lblCabinetHeight.Text = FileManager.GetString("dlg_vent_imperial_height");
                    lblCabinetDepth.Text = FileManager.GetString("dlg_vent_imperial_depth");
                    lblSrfcArea.Text = FileManager.GetString("dlg_vent_imperial_surf");
                    lblFanFlow.Text = FileManager.GetString("dlg_vent_imperial_flow");
                    this.Text = FileManager.GetString("menu_vent_imperial");

                    // imperialUnit is set only in this branch, so it stays false for metric and
                    // later selects the metric resource keys for the report.
                    imperialUnit = Imperial;
                }
                dispose = false;
            }
            finally
            {
                if (dispose)
                    this.Dispose(true);
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// These setters go straight to the controls and the form keeps no copy, so the report
        /// always reads values back from the controls as displayed.
        /// </summary>
        public string CabinetWidth
        {
            set { txtBxCabinetW.Text = value; }
        }
        public string CabinetHeight
        {
            set { txtBxCabinetH.Text = value; }
        }
        public string CabinetDepth
        {
            set { txtBxCabinetD.Text = value; }
        }
        public string Power
        {
            set { txtBxPower.Text = value; }
        }
        public string SurfaceArea
        {
            set { lblSrfcAreaResult.Text = value; }
        }
        public string CabinetTempRise
        {
            set { lblCbntTempRiseResult.Text = value; }
        }
        public string MaxTempRise
        {
            set { txtBxMaxTempRise.Text = value; }
        }
        public string MinFanFlow
        {
            set { lblFanFlowResult.Text = value; }
        }

        /// <summary>
        /// Set by the KeyDown filter: Return when Enter is pressed, Tab for any other non-digit
        /// key.
        /// </summary>
        public Keys ValidateKey
        {
            get { return validateKey; }
            set { validateKey = value; }
        }
        #endregion

        #region Public Delegates

        /// <summary>
        /// Each delegate receives either the raw box text or "-1". All five must be assigned before
        /// the form is shown, because the Validating handlers call them without a null check.
        /// </summary>
        public WinStartDelegates.DialogUpdateDelegate CabinetWidthUpdated;
        public WinStartDelegates.DialogUpdateDelegate CabinetHeightUpdated;
        public WinStartDelegates.DialogUpdateDelegate CabinetDepthUpdated;
        public WinStartDelegates.DialogUpdateDelegate PowerUpdated;
        public WinStartDelegates.DialogUpdateDelegate TempRiseUpdated;

        #endregion

        #region Field Variables

        private Button btnCopy;
        private Button btnPrint;
        private DistributorRecord distributor;
        private Keys validateKey;
        private Label lblCabinetWidth;
        private Label lblCabinetHeight;
        private Label lblCabinetDepth;
        private Label lblPowerD;
        private TextBox txtBxCabinetW;
        private TextBox txtBxCabinetH;
        private TextBox txtBxCabinetD;
        private TextBox txtBxPower;
        private Label lblSrfcArea;
        private Label lblCbntTempRise;
        private Label lblMaxTempRise;
        private Label lblFanFlow;
        private Label lblSrfcAreaResult;
        private Label lblCbntTempRiseResult;
        private TextBox txtBxMaxTempRise;
        private Label lblFanFlowResult;
        private Button btnClose;
        private bool imperialUnit = false;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VentDialog));
            this.lblCabinetWidth = new System.Windows.Forms.Label();
            this.lblCabinetHeight = new System.Windows.Forms.Label();
            this.lblCabinetDepth = new System.Windows.Forms.Label();
            this.lblPowerD = new System.Windows.Forms.Label();
            this.txtBxCabinetW = new System.Windows.Forms.TextBox();
            this.txtBxCabinetH = new System.Windows.Forms.TextBox();
            this.txtBxCabinetD = new System.Windows.Forms.TextBox();
            this.txtBxPower = new System.Windows.Forms.TextBox();
            this.lblSrfcArea = new System.Windows.Forms.Label();
            this.lblCbntTempRise = new System.Windows.Forms.Label();
            this.lblMaxTempRise = new System.Windows.Forms.Label();
            this.lblFanFlow = new System.Windows.Forms.Label();
            this.lblSrfcAreaResult = new System.Windows.Forms.Label();
            this.lblCbntTempRiseResult = new System.Windows.Forms.Label();
            this.txtBxMaxTempRise = new System.Windows.Forms.TextBox();
            this.lblFanFlowResult = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCabinetWidth
            // 
            resources.ApplyResources(this.lblCabinetWidth, "lblCabinetWidth");
            this.lblCabinetWidth.Name = "lblCabinetWidth";
            // 
            // lblCabinetHeight
            // 
            resources.ApplyResources(this.lblCabinetHeight, "lblCabinetHeight");
            this.lblCabinetHeight.Name = "lblCabinetHeight";
            // 
            // lblCabinetDepth
            // 
            resources.ApplyResources(this.lblCabinetDepth, "lblCabinetDepth");
            this.lblCabinetDepth.Name = "lblCabinetDepth";
            // 
            // lblPowerD
            // 
            resources.ApplyResources(this.lblPowerD, "lblPowerD");
            this.lblPowerD.Name = "lblPowerD";
            // 
            // txtBxCabinetW
            // 
            resources.ApplyResources(this.txtBxCabinetW, "txtBxCabinetW");
            this.txtBxCabinetW.Name = "txtBxCabinetW";
            this.txtBxCabinetW.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxCabinetW.Validating += new System.ComponentModel.CancelEventHandler(this.txtBxCabinetW_Validating);
            // 
            // txtBxCabinetH
            // 
            resources.ApplyResources(this.txtBxCabinetH, "txtBxCabinetH");
            this.txtBxCabinetH.Name = "txtBxCabinetH";
            this.txtBxCabinetH.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxCabinetH.Validating += new System.ComponentModel.CancelEventHandler(this.txtBxCabinetH_Validating);
            // 
            // txtBxCabinetD
            // 
            resources.ApplyResources(this.txtBxCabinetD, "txtBxCabinetD");
            this.txtBxCabinetD.Name = "txtBxCabinetD";
            this.txtBxCabinetD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxCabinetD.Validating += new System.ComponentModel.CancelEventHandler(this.txtBxCabinetD_Validating);
            // 
            // txtBxPower
            // 
            resources.ApplyResources(this.txtBxPower, "txtBxPower");
            this.txtBxPower.Name = "txtBxPower";
            this.txtBxPower.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxPower.Validating += new System.ComponentModel.CancelEventHandler(this.txtBxPower_Validating);
            // 
            // lblSrfcArea
            // 
            resources.ApplyResources(this.lblSrfcArea, "lblSrfcArea");
            this.lblSrfcArea.Name = "lblSrfcArea";
            // 
            // lblCbntTempRise
            // 
            resources.ApplyResources(this.lblCbntTempRise, "lblCbntTempRise");
            this.lblCbntTempRise.Name = "lblCbntTempRise";
            // 
            // lblMaxTempRise
            // 
            resources.ApplyResources(this.lblMaxTempRise, "lblMaxTempRise");
            this.lblMaxTempRise.Name = "lblMaxTempRise";
            // 
            // lblFanFlow
            // 
            resources.ApplyResources(this.lblFanFlow, "lblFanFlow");
            this.lblFanFlow.Name = "lblFanFlow";
            // 
            // lblSrfcAreaResult
            // 
            this.lblSrfcAreaResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblSrfcAreaResult, "lblSrfcAreaResult");
            this.lblSrfcAreaResult.Name = "lblSrfcAreaResult";
            // 
            // lblCbntTempRiseResult
            // 
            this.lblCbntTempRiseResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblCbntTempRiseResult, "lblCbntTempRiseResult");
            this.lblCbntTempRiseResult.Name = "lblCbntTempRiseResult";
            // 
            // txtBxMaxTempRise
            // 
            resources.ApplyResources(this.txtBxMaxTempRise, "txtBxMaxTempRise");
            this.txtBxMaxTempRise.Name = "txtBxMaxTempRise";
            this.txtBxMaxTempRise.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDownValidation);
            this.txtBxMaxTempRise.Validating += new System.ComponentModel.CancelEventHandler(this.txtBxMaxTempRise_Validating);
            // 
            // lblFanFlowResult
            // 
            this.lblFanFlowResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblFanFlowResult, "lblFanFlowResult");
            this.lblFanFlowResult.Name = "lblFanFlowResult";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // VentDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblFanFlowResult);
            this.Controls.Add(this.txtBxMaxTempRise);
            this.Controls.Add(this.lblCbntTempRiseResult);
            this.Controls.Add(this.lblSrfcAreaResult);
            this.Controls.Add(this.lblFanFlow);
            this.Controls.Add(this.lblMaxTempRise);
            this.Controls.Add(this.lblCbntTempRise);
            this.Controls.Add(this.lblSrfcArea);
            this.Controls.Add(this.txtBxPower);
            this.Controls.Add(this.txtBxCabinetD);
            this.Controls.Add(this.txtBxCabinetH);
            this.Controls.Add(this.txtBxCabinetW);
            this.Controls.Add(this.lblPowerD);
            this.Controls.Add(this.lblCabinetDepth);
            this.Controls.Add(this.lblCabinetHeight);
            this.Controls.Add(this.lblCabinetWidth);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "VentDialog";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #region Event Handlers

        // close button click - close window
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Abort is reported as the result, but CalculateVent discards the return value of
            // ShowDialog.
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }

        // set up editboxes to only allow numeric stuff to be entered by the user
        private void TextBox_KeyDownValidation(object sender, KeyEventArgs e)
        {
            // Moving focus to the next control and straight back makes the box lose focus, which
            // raises its Validating event and recalculates while the cursor stays in the same box.
            // SuppressKeyPress keeps the Return character out of the text box.
            if (e.KeyCode == Keys.Return)
            {
                ValidateKey = Keys.Return;
                SelectNextControl(ActiveControl, true, true, false, true);
                SelectNextControl(ActiveControl, false, true, false, true);
                e.SuppressKeyPress = true;
            }
            else if ((e.KeyCode >= Keys.D0) && (e.KeyCode <= Keys.D9))
            {
                // digit keys are accepted
            }
            else
            {
                // Numpad digits, Backspace, the four arrow keys (Left through Down are consecutive
                // Keys values) and Delete pass through. Every other key is suppressed, so letters,
                // a minus sign or a decimal point cannot be typed.
                ValidateKey = Keys.Tab;

                // accept numpad digits, backspace, arrow keys and delete
                if (((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.NumPad9)) ||
                    (e.KeyCode == Keys.Back) || ((e.KeyCode >= Keys.Left) && (e.KeyCode <= Keys.Down)) ||
                    (e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Return))
                {
                    // do nothing - ok to proceed
                }
                else
                {
                    e.SuppressKeyPress = true;
                }
            }
        }

        private void txtBxCabinetW_Validating(object sender, CancelEventArgs e)
        {
            // Validating never sets e.Cancel, so focus always moves on. An empty box, or a number
            // beyond the Int32 range, fails the parse and is sent as "-1", which the owner's range
            // check rejects and replaces with the last good value. The other four handlers work
            // the same way.
            if (ValidateNumericText(txtBxCabinetW.Text) == false)
            {
                CabinetWidthUpdated("-1");
            }
            else
                CabinetWidthUpdated(txtBxCabinetW.Text);
        }

        private void txtBxCabinetH_Validating(object sender, CancelEventArgs e)
        {
            if (ValidateNumericText(txtBxCabinetH.Text) == false)
            {
                CabinetHeightUpdated("-1");
            }
            else
                CabinetHeightUpdated(txtBxCabinetH.Text);
        }

        private void txtBxCabinetD_Validating(object sender, CancelEventArgs e)
        {
            if (ValidateNumericText(txtBxCabinetD.Text) == false)
            {
                CabinetDepthUpdated("-1");
            }
            else
                CabinetDepthUpdated(txtBxCabinetD.Text);
        }

        private void txtBxPower_Validating(object sender, CancelEventArgs e)
        {
            if (ValidateNumericText(txtBxPower.Text) == false)
            {
                PowerUpdated("-1");
            }
            else
                PowerUpdated(txtBxPower.Text);
        }

        private void txtBxMaxTempRise_Validating(object sender, CancelEventArgs e)
        {
            if (ValidateNumericText(txtBxMaxTempRise.Text) == false)
            {
                TempRiseUpdated("-1");
            }
            else
                TempRiseUpdated(txtBxMaxTempRise.Text);
        }

        /// <summary>
        /// Int32.TryParse with the current culture accepts surrounding whitespace and a leading
        /// sign, and returns false for text above 2147483647.
        /// </summary>
        private bool ValidateNumericText(string value)
        {
            int resultant;
            if (Int32.TryParse(value, out resultant))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the report shared by Copy and Print. It starts with the distributor and selection
        /// heading, the application name and version, the date and time and the dialog title. It
        /// then adds one "label: value" line per input and result. The label texts use the same
        /// resource keys the constructor chose, picked by imperialUnit. The values are read from
        /// the controls, so an empty fan flow line means no fan was required.
        /// </summary>
        private string GetEnclosureVentilationCopyPrintText()
        {
            // get starter size calc deails
            string text = distributor.DistributorName + " " + FileManager.GetString("clip_starter_selection") + "\n";

            // get software version and date
            text += FileManager.ApplicationName + ": " + FileManager.GetString("clip_version") + " " + distributor.ApplicationVersionString + "\n";

            // The date and time are taken when the button is pressed, not when the values were
            // calculated.
            text += FileManager.GetString("clip_date_time") + ": " + DateTime.Now.ToLongDateString() + ", " + DateTime.Now.ToShortTimeString() + "\n\n";

            text += this.Text + "\n";

            if (imperialUnit)
            {
                text += FileManager.GetString("dlg_vent_imperial_width") + ": " + txtBxCabinetW.Text + "\n";
                text += FileManager.GetString("dlg_vent_imperial_height") + ": " + txtBxCabinetH.Text + "\n";
                text += FileManager.GetString("dlg_vent_imperial_depth") + ": " + txtBxCabinetD.Text + "\n";
                text += FileManager.GetString("dlg_vent_power") + ": " + txtBxPower.Text + "\n";
                text += FileManager.GetString("dlg_vent_imperial_surf") + ": " + lblSrfcAreaResult.Text + "\n";
                text += FileManager.GetString("dlg_vent_rise") + ": " + lblCbntTempRiseResult.Text + "\n";
                text += FileManager.GetString("dlg_vent_maxrise") + ": " + txtBxMaxTempRise.Text + "\n";
                text += FileManager.GetString("dlg_vent_imperial_flow") + ": " + lblFanFlowResult.Text + "\n";
            }
            else
            {
                text += FileManager.GetString("dlg_vent_metric_width") + ": " + txtBxCabinetW.Text + "\n";
                text += FileManager.GetString("dlg_vent_metric_height") + ": " + txtBxCabinetH.Text + "\n";
                text += FileManager.GetString("dlg_vent_metric_depth") + ": " + txtBxCabinetD.Text + "\n";
                text += FileManager.GetString("dlg_vent_power") + ": " + txtBxPower.Text + "\n";
                text += FileManager.GetString("dlg_vent_metric_surf") + ": " + lblSrfcAreaResult.Text + "\n";
                text += FileManager.GetString("dlg_vent_rise") + ": " + lblCbntTempRiseResult.Text + "\n";
                text += FileManager.GetString("dlg_vent_maxrise") + ": " + txtBxMaxTempRise.Text + "\n";
                text += FileManager.GetString("dlg_vent_metric_flow") + ": " + lblFanFlowResult.Text + "\n";
            }
            return text;
        }

        // copy text to clipboard and show mssg message
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // The report is rebuilt on every click, so it always matches the current contents of
            // the boxes and result labels.
            Clipboard.SetDataObject(GetEnclosureVentilationCopyPrintText());

            // Display notification mssg
            WinStartMessage.ShowInfo(FileManager.GetString("dlg_clipboard_mssg"));
        }

        // print text dialogue panel
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The print job title joins the application name with the selection heading, and the
            // body is the same text that Copy places on the clipboard.
            PrintManager pManager = new PrintManager();
            pManager.PrintPage(FileManager.ApplicationName + " " + FileManager.GetString("clip_starter_selection"), GetEnclosureVentilationCopyPrintText());
        }
        #endregion
        #region Protected methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs in a finally block, so the form's own resources are released even
            // if disposing the designer components throws. On the finalizer path only the base
            // class is called.
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
        #endregion
    }
}
