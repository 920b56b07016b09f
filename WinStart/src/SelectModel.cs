/*
 * Picks a starter model from the selected product's model list for the application values entered
 * in the select-model dialog, and formats that choice for the clipboard or printer.
 * InitSelectModelValues must run first. It stores the dialog, loads the product's default and
 * limit values into the public fields and the dialog, wires the dialog callbacks to the handlers
 * here, and runs the first search. Each field handler range-checks the new text and either
 * restores the old value with a warning or stores it and calls FindModel. FindModel runs
 * FindModel2 with bypass forced on, then again with the user's bypass choice when a model was
 * found and the checkbox stays enabled; FindModel2 clamps the inputs, derives off and run times,
 * walks the model list with CalculateMaxFLC and writes ModelText, RatingText and PowerText.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Globalization;
using System.Runtime.InteropServices;
using WinStartLibrary;

namespace WinStart
{
    /// <summary>
    /// Selects a starter model for the entered application values.
    /// </summary>
    internal class SelectModel
    {
        /// <summary>
        /// Product whose ModelList is searched and whose SelectModelDialogValues give the default,
        /// minimum and maximum of every entry field.
        /// </summary>
        private ProductRecord selectedProduct;
        /// <summary>
        /// Supplies the distributor name, code and version string for the output text, and is
        /// passed to each CalculateMaxFLC created in FindModel2.
        /// </summary>
        private DistributorRecord DistributorPtr;
        /// <summary>
        /// Null until InitSelectModelValues stores it; FindModel2 and every handler write to this
        /// dialog, so none of them may run before that call.
        /// </summary>
        private CalcSelectDialog SelectModDlg;

        /// <summary>
        /// True when at least one model in the list has no internal bypass; FindModel2 uses it to
        /// decide whether to re-enable the bypass checkbox.
        /// </summary>
        private bool BypassAvailable;

        private bool flcChanged;
        private bool IgnoreBypassCheckbox;
        /// <summary>
        /// Result of the latest FindModel2 run; FindModel reads it to decide whether the second
        /// pass with the user's bypass choice is needed.
        /// </summary>
        private bool ModelFound;
        /// <summary>
        /// Last state the user gave the bypass checkbox; FindModel restores it for its second pass,
        /// because its first pass always forces Bypassed to true.
        /// </summary>
        private bool userBypassFlagChecked;

        /// <summary>
        /// Current application values, kept in step with the dialog fields; they start at the
        /// product defaults and change only through the handlers or the clamping in FindModel2.
        /// </summary>
        public int Altitude;
        public int AmbientTemp;
        /// <summary>
        /// Seconds per start cycle that the motor is off, derived by UpdateOffTime from DutyCycle
        /// and StartsPerHour rather than entered by the user.
        /// </summary>
        public int OffTime;
        /// <summary>
        /// A percentage; FindModel2 divides it by 100 for the start ratio and keeps it between 200
        /// and 900.
        /// </summary>
        public int StartCurrent;
        public int StartTime;
        public int StartsPerHour;
        public int StopTime;
        public int DutyCycle;
        /// <summary>
        /// Motor full load current in amperes; after a user entry it holds the entered value minus
        /// 0.05.
        /// </summary>
        public double FLC;
        /// <summary>
        /// Outputs of the latest search: the model name and the calculator's rating and power
        /// texts, or the no-model string twice and "0" when nothing fits.
        /// </summary>
        public string ModelText;
        public string RatingText;
        public string PowerText;
        /// <summary>
        /// Connection options from the two checkboxes; SixWire makes the search divide FLC by 1.5,
        /// and both flags limit which models may match.
        /// </summary>
        public bool SixWire;
        public bool Bypassed;

        /// <summary>
        /// Constructor - Stores the selected Product.
        /// </summary>
        /// <param name="Product"></param>
        public SelectModel(ProductRecord Product, DistributorRecord Distributor)
        {
            // Only stores the two references; the dialog and all values are set later by
            // InitSelectModelValues.
            DistributorPtr = Distributor;
            selectedProduct = Product;
        }

        /// <summary>
        /// Initialize the SelectModel values based on the limit values in the file.
        /// </summary>
        public void InitSelectModelValues(CalcSelectDialog modSelectDlg)
        {
            ModelRecord Model = null;
            ModelRecord[] ModelList = null;
            NumberFormatInfo Info = null;


            // Kept for the lifetime of this object, since every handler and FindModel2 read and
            // write this dialog.
            SelectModDlg = modSelectDlg;

            bool SixWireFound;

            SixWireFound = false;
            BypassAvailable = false;
            IgnoreBypassCheckbox = false;
            // Cleared here; FindModel and FindModel2 raise it only around their own writes to
            // ModelBypassChecked.
            SelectModDlg.IgnoreModelBypassEvent = false;

            ModelList = selectedProduct.ModelList;

            // Scans every model once: SixWireFound becomes true if any model has SixWire set, and
            // BypassAvailable if any model lacks an internal bypass; both then configure the
            // dialog controls.
            for (int i = 0; i < ModelList.Length; i++)
            {
                Model = ModelList[i];
                if (Model.SixWire)
                {
                    SixWireFound = true;
                }

                if (!Model.InternalBypass)
                {
                    BypassAvailable = true;
                }
            }

            // Initialize the Select Model Dialog Ctrls
            SelectModDlg.InitModelCalc(SixWireFound, BypassAvailable);
            // Starts enabled so the first FindModel call can run its second pass; FindModel2
            // disables it again when the chosen bypassed model has an internal bypass.
            SelectModDlg.ModelBypassChkBxEnabled = true;

            /// Initialize the SelectModelDialogValue Fields
            Altitude = selectedProduct.SelectModelDialogValues.Altitude.Default;
            AmbientTemp = selectedProduct.SelectModelDialogValues.AmbientTemp.Default;
            DutyCycle = selectedProduct.SelectModelDialogValues.DutyCycle.Default;
            StartCurrent = selectedProduct.SelectModelDialogValues.StartCurrent.Default;
            StartTime = selectedProduct.SelectModelDialogValues.StartTime.Default;
            StartsPerHour = selectedProduct.SelectModelDialogValues.StartsPerHour.Default;
            StopTime = selectedProduct.SelectModelDialogValues.StopTime.Default;
            FLC = selectedProduct.SelectModelDialogValues.MotorFLC.Default;

            // Initial off time per start in whole seconds: a 50 % duty cycle and 10 starts per
            // hour give (3600 - 1800) / 10 = 180 seconds. UpdateOffTime repeats the same formula
            // later.
            double DutyCycleTmp = ((double)DutyCycle) / 100.0;
            OffTime = ((int)(3600.0 - (3600.0 * DutyCycleTmp)) / StartsPerHour);

            //initialize splitter and bypassed bool to false
            SixWire = false;

            //Modified 4/4/98, if no bypass connection is possible for ths
            //products, initialize bypassed to true, else false
            if (BypassAvailable)
            {
                Bypassed = false;
            }
            else
            {
                Bypassed = true;
            }

            /// Update the values in the Select Model Dlg
            ///
            SelectModDlg.ModelAltitudeChars = selectedProduct.SelectModelDialogValues.Altitude.Max.ToString().Length;
            // Each field width is the digit count of that field's maximum, so a maximum of 1200
            // allows 4 characters.
            SelectModDlg.ModelAmbientTempChars = selectedProduct.SelectModelDialogValues.AmbientTemp.Max.ToString().Length;
            SelectModDlg.ModelDutyCycleChars = selectedProduct.SelectModelDialogValues.DutyCycle.Max.ToString().Length;
            SelectModDlg.ModelStartCurrentChars = selectedProduct.SelectModelDialogValues.StartCurrent.Max.ToString().Length;
            SelectModDlg.ModelStartTimeChars = selectedProduct.SelectModelDialogValues.StartTime.Max.ToString().Length;
            SelectModDlg.ModelStartsPerHourChars = selectedProduct.SelectModelDialogValues.StartsPerHour.Max.ToString().Length;
            SelectModDlg.ModelStopTimeChars = selectedProduct.SelectModelDialogValues.StopTime.Max.ToString().Length;
            // The FLC field gets two extra characters for the decimal separator and one decimal
            // digit, so a maximum of 1200 gives a width of 6.
            SelectModDlg.ModelFLCChars = selectedProduct.SelectModelDialogValues.MotorFLC.Max.ToString().Length + 2;

            // The dialog shows the defaults as plain text, matching the values just stored in the
            // public fields.
            SelectModDlg.ModelAltitude = selectedProduct.SelectModelDialogValues.Altitude.Default.ToString();
            SelectModDlg.ModelAmbientTemp = selectedProduct.SelectModelDialogValues.AmbientTemp.Default.ToString();
            SelectModDlg.ModelDutyCycle = selectedProduct.SelectModelDialogValues.DutyCycle.Default.ToString();
            SelectModDlg.ModelStartCurrent = selectedProduct.SelectModelDialogValues.StartCurrent.Default.ToString();
            SelectModDlg.ModelStartTime = selectedProduct.SelectModelDialogValues.StartTime.Default.ToString();
            SelectModDlg.ModelStartsPerHour = selectedProduct.SelectModelDialogValues.StartsPerHour.Default.ToString();
            SelectModDlg.ModelStopTime = selectedProduct.SelectModelDialogValues.StopTime.Default.ToString();

            Info = new NumberFormatInfo();
            // Uses the dialog's decimal separator rather than the current culture's; OnFLCChange
            // parses with the same one.
            Info.NumberDecimalSeparator = CalcSelectDialog.GetDecimalSeparator();

            // Appends the separator and a zero so the default shows one decimal place, e.g. a
            // default of 30 with a comma separator becomes 30,0.
            SelectModDlg.ModelFLC = ((selectedProduct.SelectModelDialogValues.MotorFLC.Default).ToString()) + Info.NumberDecimalSeparator + "0";

            /// Set Callback Routines
            ///
            SelectModDlg.ModelFLCUpdated = new DialogUpdateDelegate(this.OnFLCChange);
            // From here on each dialog field and checkbox calls back into the handlers below,
            // which validate the value and rerun FindModel; the copy and print buttons call
            // SendToClipboard and SendToPrinter.
            SelectModDlg.ModelStartsPerHrUpdated = new DialogUpdateDelegate(this.OnStartsPerHourChange);
            SelectModDlg.ModelStartCrrntUpdated = new DialogUpdateDelegate(this.OnStartCurrentChange);
            SelectModDlg.ModelStartTimeUpdated = new DialogUpdateDelegate(this.OnStartTimeChange);
            SelectModDlg.ModelDutyCycleUpdated = new DialogUpdateDelegate(this.OnDutyCycleChange);
            SelectModDlg.ModelStopTimeUpdated = new DialogUpdateDelegate(this.OnStopTimeChange);
            SelectModDlg.ModelAltitudeUpdated = new DialogUpdateDelegate(this.OnAltitudeChange);
            SelectModDlg.ModelAmbTempUpdated = new DialogUpdateDelegate(this.OnAmbientTempChange);
            SelectModDlg.ModelSixWireUpdated = new DialogCheckBoxDelegate(this.OnSixWireChange);
            SelectModDlg.ModelBypassedUpdated = new DialogCheckBoxDelegate(this.OnBypassedChange);
            SelectModDlg.ModelCopyClicked = new ClipBoardDelegate(this.SendToClipboard);
            SelectModDlg.ModelPrintClicked = new PrintDelegate(this.SendToPrinter);

            /// Now that the values and limits are properly initialized, find the correct
            /// Model to show.

            FindModel();
            // Reset after the first search, so later FindModel calls restore an unchecked bypass
            // until the user ticks the box.
            userBypassFlagChecked = false;
        }

        /// <summary>
        /// FindModel - Invoking function.
        /// </summary>
        public void FindModel()
        {
            // The checkbox must still be enabled, that is equal to true, for the second pass to
            // run.
            bool TmpPreviousFlag = true;

            // The first pass always searches as if bypassed, whatever the checkbox shows.
            Bypassed = true;

            FindModel2();

            // If the bypassed search found a model and the checkbox stayed enabled, the user's
            // choice is written back to the checkbox with IgnoreModelBypassEvent raised, and a
            // second search decides the final model. If nothing was found, or FindModel2 locked
            // the checkbox, the bypassed result stands.
            if (ModelFound)
            {
                if (SelectModDlg.ModelBypassChkBxEnabled == TmpPreviousFlag)
                {
                    SelectModDlg.IgnoreModelBypassEvent = true;
                    SelectModDlg.ModelBypassChecked = userBypassFlagChecked;
                    SelectModDlg.IgnoreModelBypassEvent = false;
                    Bypassed = userBypassFlagChecked;
                    FindModel2();
                }
            }
        }

        /// <summary>
        /// FindModel2
        /// </summary>
        public void FindModel2()
        {
            CalculateMaxFLC CalcMaxFLC = null;
            // A fresh calculator is built for every search, so all of its inputs are copied in
            // below before any calc_max_flc call.
            CalcMaxFLC = new CalculateMaxFLC(selectedProduct, DistributorPtr);

            CalcMaxFLC.Bypassed = Bypassed;
            CalcMaxFLC.SixWire = SixWire;

            // A six-wire search uses the FLC divided by 1.5, e.g. 30 A becomes 20 A; FLC itself
            // keeps the entered value.
            if (SixWire == true)
            {			// if SixWire change FLC for found Model
                CalcMaxFLC.motor_flc = FLC / 1.5;
            }
            else
            {
                CalcMaxFLC.motor_flc = FLC;
            }

            //check entries for validity, start at 1 amp,
            //start ratio must be 200 to 900, add updating the entry fields
            if (CalcMaxFLC.motor_flc < 1.0)
            {
                // Below 1 A the search current is raised to 1 A, and FLC and the dialog are set to
                // 1, even when the low value came from the six-wire division.
                CalcMaxFLC.motor_flc = 1.0;
                FLC = 1.0;
                SelectModDlg.ModelFLC = "1";
            }
            CalcMaxFLC.start_freq = StartsPerHour;

            // Between 2.0 and 9.0 fixed and support range
            if ((double)StartCurrent / 100 < 2.0)
            {
                // StartCurrent is kept between 200 and 900, and the clamped value is written back
                // through the dialog's StartCurrent property, so the start ratio passed on is
                // always between 2.0 and 9.0.
                StartCurrent = 200;
                SelectModDlg.StartCurrent = "200";
            }
            else if ((double)StartCurrent / 100 > 9.0)
            {
                StartCurrent = 900;
                SelectModDlg.StartCurrent = "900";
            }

            // For example, 350 gives a start ratio of 3.5.
            CalcMaxFLC.start_ratio = ((double)StartCurrent / 100);
            CalcMaxFLC.start_time = StartTime;
            CalcMaxFLC.stop_time = StopTime;

            //Check for start time + stop time greater than cycle time, and
            // check for run number of starts less than StartsPerHour, warn user
            //  and limit user to appropriate number of starts
            bool TimeCheck = false;

            // The cycle is invalid when the start and stop times of all starts fill the hour, e.g.
            // 12 starts of 200 + 150 seconds need 4200 seconds.
            if ((StartsPerHour * (StartTime + StopTime)) >= 3600)
            {
                TimeCheck = true;
            }

            // It is also invalid when the seconds left over are no more than the number of starts,
            // that is at most one second of spare time per start.
            if ((3600 - ((StartTime + StopTime) * StartsPerHour)) <= StartsPerHour)
            {
                TimeCheck = true;
            }

            // Verify correct maximum off time required (CR-400)
            bool QuickFlag = false;
            if (TimeCheck == true)
            {
                WinStartMessage.ShowWarning(FileManager.GetString("dlg_invalid_params")
                    + Environment.NewLine + FileManager.GetString("dlg_starts_perhour_change"));
                QuickFlag = true;
                // Lowers the starts to what fits and then one less: with 350 seconds per start,
                // 3600 / 350 = 10, so 9 is shown and used.
                StartsPerHour = 3600 / (StartTime + StopTime);
                SelectModDlg.ModelStartsPerHour = (--StartsPerHour).ToString();
                CalcMaxFLC.start_freq = StartsPerHour;
            }

            // Recomputed here because StartsPerHour may have just changed.
            UpdateOffTime();

            // The off time must fit in what is left of each cycle after starting and stopping;
            // 3600 is divided by the start frequency with integer division.
            if (OffTime > (3600 / CalcMaxFLC.start_freq - CalcMaxFLC.start_time - CalcMaxFLC.stop_time))
            {
                // The warning appears at most once per search; QuickFlag means the time check
                // above already showed it.
                if (QuickFlag == false)
                {
                    WinStartMessage.ShowWarning(FileManager.GetString("dlg_invalid_params")
                        + Environment.NewLine + FileManager.GetString("dlg_starts_perhour_change"));
                }
                // Lowers StartsPerHour one at a time and recomputes OffTime until it fits. With 50
                // % duty, 10 starts, 200 s start and 150 s stop: 180 against 10, then 9 starts
                // give 200 against 50, 8 give 225 against 100, 7 give 257 against 164, 6 give 300
                // against 250, and 5 give 360 against 370, so 5 is kept.
                while (OffTime > (3600 / StartsPerHour - CalcMaxFLC.start_time - CalcMaxFLC.stop_time))
                {
                    StartsPerHour--;
                    // Never goes below one start per hour; at that floor the loop stops even if
                    // OffTime still does not fit, and OffTime keeps the value computed for one
                    // start.
                    if (StartsPerHour == 0)
                    {
                        StartsPerHour = 1;
                        break;
                    }
                    UpdateOffTime();
                }
                SelectModDlg.ModelStartsPerHour = StartsPerHour.ToString();
                CalcMaxFLC.start_freq = StartsPerHour;
            }

            CalcMaxFLC.off_time = OffTime;
            CalcMaxFLC.amb_temp = AmbientTemp;
            CalcMaxFLC.altitude = Altitude;

            //run time must not be negative
            CalcMaxFLC.run_time = (3600 / CalcMaxFLC.start_freq - CalcMaxFLC.start_time - CalcMaxFLC.stop_time - CalcMaxFLC.off_time);
            // Run time is what remains of the cycle; in the example above 720 - 350 - 360 = 10
            // seconds. Anything below one second becomes zero.
            if (CalcMaxFLC.run_time < 1)
            {
                CalcMaxFLC.run_time = 0;
            }

            // None of the search steps below moves ModelIndex past LastIndex - 1, the last model
            // in the list.
            CalcMaxFLC.ModelIndex = 0;
            int LastIndex;
            LastIndex = selectedProduct.ModelList.Length;

            if (CalcMaxFLC.ModelIndex < LastIndex - 1)
            {
                // Step 1: skip models whose max_current is below the search current.
                while ((CalcMaxFLC.ModelIndex < LastIndex - 1) && (selectedProduct.ModelList[CalcMaxFLC.ModelIndex].max_current < CalcMaxFLC.motor_flc))
                {
                    CalcMaxFLC.ModelIndex++;
                }
            }

            double MaxFLC;

            if (CalcMaxFLC.ModelIndex < LastIndex - 1)
            {
                // Step 2: keep moving up while calc_max_flc, called on the calculator holding the
                // values set above, is below the search current; a model whose maximum equals it
                // stops the climb.
                while (CalcMaxFLC.ModelIndex < LastIndex - 1)
                {
                    MaxFLC = CalcMaxFLC.calc_max_flc(CalcMaxFLC.ModelIndex); //get max update
                    if (MaxFLC < CalcMaxFLC.motor_flc)
                    {
                        CalcMaxFLC.ModelIndex++;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // Step 3: from a model strictly between the first and the last, step down until a
            // lower model's calc_max_flc is below the search current (too_large becomes false) or
            // index 0 is reached. This leaves ModelIndex on the nearest smaller model that does
            // not fit.
            CalcMaxFLC.too_large = true;
            if ((CalcMaxFLC.ModelIndex > 0) && (CalcMaxFLC.ModelIndex < LastIndex - 1))
            {
                while ((CalcMaxFLC.too_large == true) && (CalcMaxFLC.ModelIndex > 0) && (CalcMaxFLC.ModelIndex < LastIndex - 1))
                {
                    CalcMaxFLC.ModelIndex--;
                    MaxFLC = CalcMaxFLC.calc_max_flc(CalcMaxFLC.ModelIndex); //get max update
                    if (MaxFLC < CalcMaxFLC.motor_flc)
                    {
                        CalcMaxFLC.too_large = false;
                    }
                }
            }

            // Step 4: test the model now at ModelIndex, which also covers the cases where step 3
            // did not run; a result below the search current marks it as not fitting.
            MaxFLC = CalcMaxFLC.calc_max_flc(CalcMaxFLC.ModelIndex); //get max update
            if (MaxFLC < CalcMaxFLC.motor_flc)
            {
                CalcMaxFLC.too_large = false;
            }

            // Step 5: from a model that does not fit, move up until a model's calc_max_flc is
            // strictly greater than the search current. Reaching the last model without that
            // leaves too_large false, giving no model. With a single model in the list, step 5 is
            // skipped and that model is chosen only if step 4 does not find it too small.
            if ((CalcMaxFLC.too_large == false) && (CalcMaxFLC.ModelIndex < LastIndex - 1))
            {
                while ((!CalcMaxFLC.too_large) && (CalcMaxFLC.ModelIndex < LastIndex - 1))
                {
                    if (CalcMaxFLC.ModelIndex < LastIndex - 1)
                    {
                        CalcMaxFLC.ModelIndex++;
                    }
                    MaxFLC = CalcMaxFLC.calc_max_flc(CalcMaxFLC.ModelIndex); //get max update
                    if (MaxFLC > CalcMaxFLC.motor_flc)
                    {
                        CalcMaxFLC.too_large = true;
                    }
                }
            }

            // Handle selection for bypass products (CR-396)
            bool MatchFlag = true;
            // A non-bypassed search may not end on an internal-bypass model, and a six-wire search
            // may only end on a model with SixWire set; failing either gives the no-model result
            // without looking further.
            if (Bypassed == false)
            {
                //don't allow selection of Internal Bypass Models
                if (selectedProduct.ModelList[CalcMaxFLC.ModelIndex].InternalBypass == true)
                {
                    MatchFlag = false;
                }
            }

            if ((SixWire == true) && (selectedProduct.ModelList[CalcMaxFLC.ModelIndex].SixWire == false))
            {
                MatchFlag = false;
            }

            if((CalcMaxFLC.too_large == true) && (MatchFlag == true))
            {
                // A match needs too_large, meaning the model's maximum exceeds the search current,
                // and a true MatchFlag.
                ModelText = (string)selectedProduct.ModelList[CalcMaxFLC.ModelIndex].ModelName;
                ModelFound = true;

                // This will check to see if the correct value is highlighted
                if (Bypassed == true)
                {
                    // A bypassed search ticks the checkbox only for internal-bypass models and
                    // leaves it unchanged for other models; IgnoreModelBypassEvent is raised
                    // around each write.
                    if (selectedProduct.ModelList[CalcMaxFLC.ModelIndex].InternalBypass == true)
                    {
                        SelectModDlg.IgnoreModelBypassEvent = true;
                        SelectModDlg.ModelBypassChecked = true;
                        SelectModDlg.IgnoreModelBypassEvent = false;
                    }
                }

                // user chose to NOT check the bypass box
                // will do this inside the FindModel function
                else
                {
                    // A non-bypassed result always clears the checkbox.
                    SelectModDlg.IgnoreModelBypassEvent = true;
                    SelectModDlg.ModelBypassChecked = false;
                    SelectModDlg.IgnoreModelBypassEvent = false;
                }

                // If selected model has an internal bypass AND the user wants the bypass
                // option, they cannot click on the checkbox
                if (selectedProduct.ModelList[CalcMaxFLC.ModelIndex].InternalBypass && Bypassed == true)
                {
                    // An internal-bypass model chosen while bypassed locks the checkbox, which
                    // also makes FindModel skip its second pass.
                    SelectModDlg.ModelBypassChkBxEnabled = false;
                }

                // This was put here to blocK the checkbox being greyed out if the
                // model chosen has an internal bypass, but the user wants a 
                // secondary contactor bypass option.
                // The BypassAvailable flag is true, if a model with out an Internal Bypass
                // has been found in the list.
                else if (BypassAvailable == true)
                {
                    // Otherwise the checkbox is enabled only when some model in the list has no
                    // internal bypass; if none does, its enabled state is left as it was.
                    SelectModDlg.ModelBypassChkBxEnabled = true;
                }

                SelectModDlg.ModelText = ModelText;
                // Rating and power come from the calculator after the search, with its full_load_I
                // passed in for the rating text.
                RatingText = CalcMaxFLC.GetIECResult(CalcMaxFLC.full_load_I);
                PowerText = CalcMaxFLC.GetPowerResult();
            }
            else
            {
                // No fitting or matching model: the model and rating texts both show the no-model
                // string, the power text is "0", and the checkbox is not changed.
                ModelText = FileManager.GetString("dlg_no_model");
                SelectModDlg.ModelText = ModelText;
                ModelFound = false;
                RatingText = ModelText;
                PowerText = "0";
            }
        }

        /// <summary>
        /// Event Handler, called when the FLC has changed occurs (by the user).
        /// </summary>
        private void OnFLCChange(string NewValue)
        {
            double DblNewValue;
            NumberFormatInfo Info = null;


            Info = new NumberFormatInfo();
            // Parses with the dialog's decimal separator, the same one used to build the FLC text;
            // text that does not parse makes Double.Parse throw, and nothing here catches it.
            Info.NumberDecimalSeparator = CalcSelectDialog.GetDecimalSeparator();
            DblNewValue = Double.Parse(NewValue, Info);

            int min, max;
            min = selectedProduct.SelectModelDialogValues.MotorFLC.Min;
            max = selectedProduct.SelectModelDialogValues.MotorFLC.Max;
            // Bounds are the product's integer MotorFLC Min and Max, both inclusive.
            if ((DblNewValue < min) || (DblNewValue > max))
            {
                ShowDecimalWarning(selectedProduct.SelectModelDialogValues.MotorFLC.Min, selectedProduct.SelectModelDialogValues.MotorFLC.Max);
                // The field is reset to the stored FLC with one decimal, a value that is 0.05
                // below the last accepted entry.
                SelectModDlg.ModelFLC = FLC.ToString("F1");
                // When validation came from the Tab key, SelectNextControl is called with forward
                // set to false and wrap set to true, so focus moves to the previous tab stop from
                // the active control. The integer handlers below do the same.
                if (SelectModDlg.ValidateKey == Keys.Tab)
                {
                    SelectModDlg.SelectNextControl(SelectModDlg.ActiveControl, false, true, false, true);
                }
            }
            else
            {
                // Compared with the stored FLC, which is already reduced by 0.05, so typing the
                // same number again still counts as a change: a stored 29.95 against a new 30.0
                // calls SetModelApplicationValues.
                if (FLC != DblNewValue)
                {
                    SelectModDlg.SetModelApplicationValues();
                }

                FLC = DblNewValue;
                // For example, an entry of 30.0 is stored and searched as 29.95; GetMotorFLCText
                // later prints this stored value.
                FLC -= 0.05; //subtract .05 amps from FLC to eliminate round-off problems

                FindModel();
            }
        }


        /// <summary>
        /// Event Handler, called when the Altitude manages to change the (by the user).
        /// </summary>
        private void OnAltitudeChange(string NewValue)
        {
            int IntNewValue;

            // int.Parse throws FormatException on text that is not an integer, and nothing here
            // catches it; the other integer handlers parse the same way.
            IntNewValue = int.Parse(NewValue);

            // Out of the inclusive range: warn with both bounds, put the old Altitude back in the
            // field and move focus on Tab; the search is not rerun.
            if ((IntNewValue < selectedProduct.SelectModelDialogValues.Altitude.Min) || (IntNewValue > selectedProduct.SelectModelDialogValues.Altitude.Max))
            {
                ShowIntegerWarning(selectedProduct.SelectModelDialogValues.Altitude.Min, selectedProduct.SelectModelDialogValues.Altitude.Max);
                SelectModDlg.ModelAltitude = Altitude.ToString();
                if (SelectModDlg.ValidateKey == Keys.Tab)
                {
                    SelectModDlg.SelectNextControl(SelectModDlg.ActiveControl, false, true, false, true);
                }
            }
            else
            {
                // Accepted values are stored before FindModel so the search uses them.
                Altitude = IntNewValue;
                FindModel();

            }
        }

        /// <summary>
        /// Event Handler, called when the Ambient Temp has changed occurs (by the user).
        /// </summary>
        private void OnAmbientTempChange(string NewValue)
        {
            int IntNewValue;
            IntNewValue = int.Parse(NewValue);

            // Same pattern as altitude, using the AmbientTemp limits.
            if ((IntNewValue < selectedProduct.SelectModelDialogValues.AmbientTemp.Min) || (IntNewValue > selectedProduct.SelectModelDialogValues.AmbientTemp.Max))
            {
                ShowIntegerWarning(selectedProduct.SelectModelDialogValues.AmbientTemp.Min, selectedProduct.SelectModelDialogValues.AmbientTemp.Max);
                SelectModDlg.ModelAmbientTemp = AmbientTemp.ToString();
                if (SelectModDlg.ValidateKey == Keys.Tab)
                {
                    SelectModDlg.SelectNextControl(SelectModDlg.ActiveControl, false, true, false, true);
                }
            }
            else
            {
                AmbientTemp = IntNewValue;
                FindModel();

            }
        }

        /// <summary>
        /// Event Handler, called when the Duty Cycle has changed occurs (by the user).
        /// </summary>
        private void OnDutyCycleChange(string NewValue)
        {
            int IntNewValue;

            IntNewValue = int.Parse(NewValue);

            if ((IntNewValue < selectedProduct.SelectModelDialogValues.DutyCycle.Min) || (IntNewValue > selectedProduct.SelectModelDialogValues.DutyCycle.Max))
            {
                ShowIntegerWarning(selectedProduct.SelectModelDialogValues.DutyCycle.Min, selectedProduct.SelectModelDialogValues.DutyCycle.Max);
                SelectModDlg.ModelDutyCycle = DutyCycle.ToString();
                if (SelectModDlg.ValidateKey == Keys.Tab)
                {
                    SelectModDlg.SelectNextControl(SelectModDlg.ActiveControl, false, true, false, true);
                }
            }
            else
            {
                DutyCycle = IntNewValue;
                // OffTime is updated at once from the new duty cycle; FindModel2 recomputes it
                // after any change to the starts per hour.
                UpdateOffTime();
                FindModel();
            }
        }

        /// <summary>
        /// Event Handler, called when the Start Current has changed occurs (by the user).
        /// </summary>
        private void OnStartCurrentChange(string NewValue)
        {
            int IntNewValue;

            IntNewValue = int.Parse(NewValue);

            // Limits come from the product; FindModel2 then also clamps the stored value to 200 to
            // 900.
            if ((IntNewValue < selectedProduct.SelectModelDialogValues.StartCurrent.Min) || (IntNewValue > selectedProduct.SelectModelDialogValues.StartCurrent.Max))
            {
                ShowIntegerWarning(selectedProduct.SelectModelDialogValues.StartCurrent.Min, selectedProduct.SelectModelDialogValues.StartCurrent.Max);
                SelectModDlg.ModelStartCurrent = StartCurrent.ToString();
                if (SelectModDlg.ValidateKey == Keys.Tab)
                {
                    SelectModDlg.SelectNextControl(SelectModDlg.ActiveControl, false, true, false, true);
                }
            }
            else
            {
                StartCurrent = IntNewValue;
                FindModel();

            }
        }

        /// <summary>
        /// Event Handler, called when the Start Time has changed occurs (by the user).
        /// </summary>
        private void OnStartTimeChange(string NewValue)
        {
            int IntNewValue;
            IntNewValue = int.Parse(NewValue);

            // An accepted start time feeds the cycle checks in FindModel2, which may lower
            // StartsPerHour and show a warning.
            if ((IntNewValue < selectedProduct.SelectModelDialogValues.StartTime.Min) || (IntNewValue > selectedProduct.SelectModelDialogValues.StartTime.Max))
            {
                ShowIntegerWarning(selectedProduct.SelectModelDialogValues.StartTime.Min, selectedProduct.SelectModelDialogValues.StartTime.Max);
                SelectModDlg.ModelStartTime = StartTime.ToString();
                if (SelectModDlg.ValidateKey == Keys.Tab)
                {
                    SelectModDlg.SelectNextControl(SelectModDlg.ActiveControl, false, true, false, true);
                }
            }
            else
            {
                StartTime = IntNewValue;
                FindModel();

            }
        }


        /// <summary>
        /// Event Handler, called when the Start per Hour  has changed occurs (by the user).
        /// </summary>
        private void OnStartsPerHourChange(string NewValue)
        {
            int IntNewValue;
            IntNewValue = int.Parse(NewValue);

            // A value accepted here may still be lowered by FindModel2 when the start, stop and
            // off times do not fit into the hour.
            if ((IntNewValue < selectedProduct.SelectModelDialogValues.StartsPerHour.Min) || (IntNewValue > selectedProduct.SelectModelDialogValues.StartsPerHour.Max))
            {
                ShowIntegerWarning(selectedProduct.SelectModelDialogValues.StartsPerHour.Min, selectedProduct.SelectModelDialogValues.StartsPerHour.Max);

                SelectModDlg.ModelStartsPerHour = StartsPerHour.ToString();
                if (SelectModDlg.ValidateKey == Keys.Tab)
                {
                    SelectModDlg.SelectNextControl(SelectModDlg.ActiveControl, false, true, false, true);
                }
            }
            else
            {
                StartsPerHour = IntNewValue;
                FindModel();

            }
        }

        /// <summary>
        /// Event Handler, called when the StopTime has changed occurs (by the user).
        /// </summary>
        private void OnStopTimeChange(string NewValue)
        {
            int IntNewValue;

            IntNewValue = int.Parse(NewValue);

            if ((IntNewValue < selectedProduct.SelectModelDialogValues.StopTime.Min) || (IntNewValue > selectedProduct.SelectModelDialogValues.StopTime.Max))
            {
                ShowIntegerWarning(selectedProduct.SelectModelDialogValues.StopTime.Min,
                    selectedProduct.SelectModelDialogValues.StopTime.Max);
                SelectModDlg.ModelStopTime = StopTime.ToString();
                if (SelectModDlg.ValidateKey == Keys.Tab)
                {
                    SelectModDlg.SelectNextControl(SelectModDlg.ActiveControl, false, true, false, true);
                }
            }
            else
            {
                StopTime = IntNewValue;
                FindModel();

            }
        }

        /// <summary>
        /// Event Handler, called when the Sixwire check box is checked.
        /// </summary>
        private void OnSixWireChange([MarshalAs(UnmanagedType.U1)]bool NewState)
        {

            // The six-wire flag changes both the search current (FLC / 1.5) and which models may
            // match.
            SixWire = NewState;
            FindModel();
        }

        /// <summary>
        /// Event Handler, called when the Bypassed check box is checked.
        /// </summary>
        private void OnBypassedChange([MarshalAs(UnmanagedType.U1)]bool NewState)
        {
            // Also recorded in userBypassFlagChecked, because FindModel forces Bypassed to true
            // for its first pass and restores the user's choice from that field.
            Bypassed = NewState;
            userBypassFlagChecked = Bypassed;
            FindModel();
        }


        /// <summary>
        /// Computes the Off Time used in the calculations.
        /// </summary>
        private void UpdateOffTime()
        {
            // Off time is the off share of the hour split evenly over the starts; the cast to int
            // comes before the integer division, e.g. 30 % duty at 7 starts gives 2520 / 7 = 360
            // seconds.
            double DutyCycleTmp = ((double)DutyCycle) / (100.0);        
            OffTime = ((int)(3600.0 - (3600.0 * DutyCycleTmp)) / StartsPerHour);
        }


        /// <summary>
        /// Copy the Selection to the clipboard
        /// </summary>
        private void SendToClipboard()
        {
            // Copies the same text that SendToPrinter prints, then shows an information message.
            Clipboard.SetDataObject(GetOutputText(false));

            WinStartMessage.ShowInfo(FileManager.GetString("dlg_clipboard_mssg"));
        }


        /// <summary>
        /// Print out the Selection
        /// </summary>
        private void SendToPrinter()
        {
            PrintManager PrintMan = null;

            // Prints one page titled with the application name and the starter-selection label,
            // using the same text as the clipboard.
            PrintMan = new PrintManager();
            PrintMan.PrintPage(
                    FileManager.ApplicationName + " " + FileManager.GetString("clip_starter_selection"), GetOutputText(false));
        }

        private string GetMotorText()
        {
            string Text;

            // SelectedMotor is read from the dialog; GetOutputText adds this line only for one
            // distributor code.
            Text = FileManager.GetString("clip_selected_motor") + ": "
                + SelectModDlg.SelectedMotor;

            return Text;
        }


        private string GetOutputText([MarshalAs(UnmanagedType.U1)]bool DistributorDetails)
        {
            // Builds the report in a fixed order: distributor header, version, date and time,
            // optional application name, FLC, connection, starts, start current, start and stop
            // times, duty cycle only when not bypassed, ambient temperature, altitude, model,
            // optional voltage range, optional motor line, rating and power. Blank lines separate
            // the header, the inputs and the results.
            string outputText = null;

            ///Distributor
            outputText = DistributorPtr.DistributorName + " "
                + FileManager.GetString("clip_starter_selection") + "\n\n";

            ///Version string
            outputText += GetVersionText() + "\n";

            ///Time && Date string
            outputText += GetDateTimeText() + "\n\n";

            // The application name comes from the dialog and is left out when null.
            if (CalcSelectDialog.GetSelectModelApplicationName() != null)
            {
                outputText += FileManager.GetString("clip_application") + ": ";
                outputText += CalcSelectDialog.GetSelectModelApplicationName() + "\n";
            }

            outputText += GetMotorFLCText() + "\n";

            ///Connection String
            outputText += GetConnectionText() + "\n";

            ///Start Frequency
            outputText += GetStartFreqText() + "\n";

            ///Start Current
            outputText += GetStartCrrntText() + "\n";

            ///Start Time
            outputText += GetStartTimeText() + "\n";

            ///Stop Time
            outputText += GetStopTimeText() + "\n";

            ///Duty Cycle
            if (!Bypassed)
                outputText += GetDutyCycleText() + "\n";

            ///Ambient Temp
            outputText += GetAmbTempText() + "\n";

            ///Altitude
            outputText += GetAltitudeText() + "\n\n";

            ///Selected Model
            outputText += GetModelText() + "\n";

            ///Motor Voltage Range
            if (SelectModDlg.GetSelectModelVoltageRangeText() != null)
                outputText += FileManager.GetString("dlg_voltage") + ": " +
                SelectModDlg.GetSelectModelVoltageRangeText() + "\n";

            // The motor line is added only when the distributor code equals this exact literal.
            if( DistributorPtr.DistributorCode == "ws761124")
                outputText += GetMotorText() + "\n";
            ///Selected Model Computation Results (MAX Ie)
            outputText += GetRatingText() + "\n";
            outputText += GetPowerText() + "\n\n\n";

            return outputText;
        }

        /// <summary>
        /// Returns the formatted date and time text.
        /// </summary>
        /// <returns></returns>
        private string GetDateTimeText()
        {
            string Text;

            // Two separate DateTime.Now reads: the date comes from one and the time from the
            // other, in the current culture's long date and short time formats.
            DateTime Time = DateTime.Now;
            DateTime Date = DateTime.Now;

            Text = FileManager.GetString("clip_date_time") + ": " +
                Date.ToLongDateString() + ", " + Time.ToShortTimeString();

            return Text;

        }

        /// <summary>
        /// Returns the formatted version text.
        /// </summary>
        /// <returns></returns>
        private string GetVersionText()
        {
            string Text;

            // The version string comes from the distributor record.
            Text = FileManager.ApplicationName + ": " + FileManager.GetString("clip_version")
               + " " + DistributorPtr.ApplicationVersionString;
            return Text;
        }

        /// <summary>
        /// Returns the formatted Model text with the Model.
        /// </summary>
        /// <returns></returns>
        private string GetModelText()
        {
            string Text = null;

            // Get the current Model
            Text = ModelText;
            // ModelText holds either the chosen model name or the no-model string, so the report
            // always has a model line.
            string TmpText = FileManager.GetString("clip_starter_model") + ": " + Text;
            return TmpText;
        }



        private string GetConnectionText()
        {
            string Text = null;

            // Two parts joined by a comma: the bypassed or non-bypassed label from Bypassed, then
            // the label chosen by SixWire.
            Text = FileManager.GetString("clip_connect_method") + ": ";
            if (Bypassed)
            {
                Text += FileManager.GetString("dlg_bypassed") + ", ";
            }
            else
            {
                Text += FileManager.GetString("clip_non_bypassed") + ", ";
            }

            if (SixWire)
            {
                Text += FileManager.GetString("dlg_inside_delta");
            }
            else
            {

                Text += FileManager.GetString("clip_inline");
            }

            return Text;

        }

        private string GetMotorFLCText()
        {
            string Text;


            // Prints the stored FLC to one decimal; after a user entry it is 0.05 below what was
            // typed.
            Text = FileManager.GetString("dlg_motor_flc") + ": " + FLC.ToString("F1") + " "
                   + FileManager.GetString("dlg_amperes");
            return Text;
        }


        private string GetStartFreqText()
        {
            string Text = null;
            int startFreq;

            Text = FileManager.GetString("clip_start_frequency") + ": ";
            startFreq = StartsPerHour;
            // F0 on an int gives the plain whole number, e.g. 10.
            Text += startFreq.ToString("F0") + " " + FileManager.GetString("dlg_starts_per_hour");
            return Text;
        }


        private string GetStartCrrntText()
        {
            string Text;
            int StartCurrentTmp;

            StartCurrentTmp = StartCurrent;
            // Prints the stored percentage, e.g. 350, after any clamping by FindModel2.
            Text = FileManager.GetString("dlg_start_current") + ": " + StartCurrentTmp.ToString("F0") + " "
                + FileManager.GetString("clip_percent");
            return Text;
        }

        private string GetStartTimeText()
        {
            string Text;
            int StartTimeTmp;

            StartTimeTmp = StartTime;
            Text = FileManager.GetString("dlg_start_time") + ": " + StartTimeTmp.ToString("F0")
                + " " + FileManager.GetString("dlg_seconds");
            return Text;
        }


        private string GetStopTimeText()
        {
            string Text;
            int StopTimeTmp;

            StopTimeTmp = StopTime;
            Text = FileManager.GetString("dlg_stop_time") + ": " + StopTimeTmp.ToString("F0") + " "
                    + FileManager.GetString("dlg_seconds");
            return Text;
        }


        private string GetDutyCycleText()
        {
            string Text;
            int DutyCycleTmp;

            DutyCycleTmp = DutyCycle;
            // Only called when not bypassed, see GetOutputText.
            Text = FileManager.GetString("dlg_duty_cycle") + ": " + DutyCycleTmp.ToString("F0") + " "
                    + FileManager.GetString("clip_percent");
            return Text;
        }




        private string GetAmbTempText()
        {
            string Text;
            int AmbientTempTmp;

            AmbientTempTmp = AmbientTemp;
            Text = FileManager.GetString("dlg_amb_temp") + ": " + AmbientTempTmp.ToString("F0") + " "
                    + FileManager.GetString("dlg_degrees_c");
            return Text;
        }

        private string GetAltitudeText()
        {
            string Text;
            int AltitudeTmp;

            AltitudeTmp = Altitude;
            Text = FileManager.GetString("dlg_altitude") + ": " + AltitudeTmp.ToString("F0") + " "
                    + FileManager.GetString("dlg_meters");
            return Text;
        }

        private string GetRatingText()
        {
            string Text;
            // RatingText is the calculator's IEC result or the no-model string.
            Text = FileManager.GetString("dlg_iec_60947") + ": " + RatingText;
            return Text;
        }

        private string GetPowerText()
        {
            string Text;

            // PowerText is "0" when no model was found.
            Text = FileManager.GetString("dlg_power_dis") + ": " + PowerText + " "
                + FileManager.GetString("dlg_watts");
            return Text;
        }

        private void ShowIntegerWarning(int value1, int value2)
        {
            string Text = null;

            // The localized template carries X and Y, which are replaced by the lower and upper
            // bound; Replace swaps every X and every Y, including any other capital X or Y in the
            // translated text.
            Text = FileManager.GetString("dlg_please_enter_int");
            int value = value1;
            Text = Text.Replace("X", value.ToString());
            value = value2;
            Text = Text.Replace("Y", value.ToString());

            WinStartMessage.ShowWarning(Text);
        }

        private void ShowDecimalWarning(int value1, int value2)
        {
            string Text = null;

            // Same as ShowIntegerWarning with the decimal template; the bounds are still passed in
            // as integers.
            Text = FileManager.GetString("dlg_please_enter_dec");
            int value = value1;
            Text = Text.Replace("X", value.ToString());
            value = value2;
            Text = Text.Replace("Y", value.ToString());

            WinStartMessage.ShowWarning(Text);
        }

    }
}
