/*
 * Computes cabinet ventilation results and pushes them into a modal VentDialog. ShowDialog creates
 * the dialog, wires its five update delegates to the handlers here, and seeds default inputs into
 * both the text boxes and the matching fields. It then runs one calculation and blocks until the
 * dialog closes. Each handler range-checks the new integer, stores it and reruns the imperial or
 * metric routine chosen by the Imperial flag, or warns and restores the last accepted value.
 */
using System;
using System.Text;
using WinStartLibrary;

namespace WinStart
{
    public class CalculateVent
    {
        #region Constructor

        public CalculateVent()
        {
        }

        /// <summary>
        /// Imperial fixes the unit system for the session: the labels, the defaults and which
        /// calculation every later edit runs. VentDlg must exist before the first calculation,
        /// because the calculation writes its results straight into the dialog's controls. Setting
        /// a box's text raises no Validating event, so each default is also stored in its field by
        /// hand.
        /// </summary>
        public void ShowDialog(bool Imperial, DistributorRecord activeDistributor)
        {
            VentDlg = new VentDialog(Imperial, activeDistributor);

            // Delegates
            VentDlg.CabinetWidthUpdated = this.OnCabinetWidthUpdated;
            VentDlg.CabinetHeightUpdated = this.OnCabinetHeightUpdated;
            VentDlg.CabinetDepthUpdated = this.OnCabinetDepthUpdated;
            VentDlg.PowerUpdated = this.OnCabinetPowerUpdated;
            VentDlg.TempRiseUpdated = this.OnCabinetTempRiseUpdated;

            // Initial set up for display
            this.Imperial = Imperial;
            if (Imperial)
            {
                VentDlg.CabinetWidth = "24";
                W1 = 24;
                VentDlg.CabinetDepth = "12";
                D1 = 12;
                VentDlg.CabinetHeight = "24";
                H1 = 24;
                VentDlg.Power = "500";
                P1 = 500;
                VentDlg.MaxTempRise = "5";
                MaxDeltaTemp = 5;

                CalcVentilationImperial();
            }
            else // MKS
            {
                VentDlg.CabinetWidth = "600";
                W1 = 600;
                VentDlg.CabinetDepth = "300";
                D1 = 300;
                VentDlg.CabinetHeight = "600";
                H1 = 600;
                VentDlg.Power = "500";
                P1 = 500;
                VentDlg.MaxTempRise = "5";
                MaxDeltaTemp = 5;

                CalcVentilation();
            }

            // Every later recalculation happens inside the handlers while this modal call blocks,
            // and the form is disposed once it returns.
            VentDlg.ShowDialog();
            VentDlg.Dispose();
        }
        #endregion

        #region Private Field Variables

        private double H1;                  // Panel height
        private double W1;                  // Panel width
        private double D1;                  // Panel depth
        private double P1;                  // panel heat dissipation
        private double EquivalentArea;      // m2 in metric units or ft2 as Imperial units
        private double DeltaTemp;           // temperature rise within cubicle
        private double MaxDeltaTemp;        // maximum allowed elevation of cubicle temperature
        private bool Imperial;
        private VentDialog VentDlg;
        private DistributorRecord distributor;

        #endregion

        #region Private methods

        /// <summary>
        /// Divides inch dimensions by 12 to get an area in ft2, then multiplies by
        /// 25.4*25.4*12*12/1000/1000 (about 0.0929) to reach m2, so the same 5.5 coefficient as the
        /// metric routine applies. The defaults 24 x 24 x 12 give (2+1)*(2*1.8)+(2*1.4*1) = 13.6
        /// ft2, about 1.263 m2, and a rise of about 71.95.
        /// </summary>
        private void CalcVentilationImperial()
        {
            EquivalentArea = CalcEquivArea(W1 / 12, H1 / 12, D1 / 12, 1);    // ft2

            // Calc Cubicle temp rise
            DeltaTemp = P1 / (EquivalentArea * 5.5 * 25.4 * 25.4 * 12 * 12 / 1000 / 1000);

            double flowFan;

            VentDlg.SurfaceArea = EquivalentArea.ToString("F2");
            VentDlg.CabinetTempRise = DeltaTemp.ToString("F2");
            // Check if Cool Fan is required
            if (DeltaTemp > MaxDeltaTemp)
            {
                // Scales the metric flow by 35.315; with the defaults this is 500*0.01*35.315*5/5
                // = 176.575 before formatting.
                flowFan = (P1 * (0.01) * 35.315 * 5) / MaxDeltaTemp;
                VentDlg.MinFanFlow = flowFan.ToString("F2");
            }
            else
                VentDlg.MinFanFlow = "";
        }

        /// <summary>
        /// Divides millimetre dimensions by 1000, so the area is in m2. The defaults 600 x 600 x
        /// 300 with 500 give an area of (0.6+0.3)*(0.6*1.8)+(0.6*1.4*0.3) = 1.224 and a rise of
        /// 500/(1.224*5.5) = 74.27, above the allowed 5, so the fan flow shows 500*0.01*5/5 = 5.00.
        /// </summary>
        private void CalcVentilation()
        {
            EquivalentArea = CalcEquivArea(W1 / 1000, H1 / 1000, D1 / 1000, 1);

            // Calc Cubicle Temperature Rise
            DeltaTemp = P1 / (EquivalentArea * 5.5);

            double flowFan;
            VentDlg.SurfaceArea = EquivalentArea.ToString("F2");
            VentDlg.CabinetTempRise = DeltaTemp.ToString("F2");
            // Check if Cool Fan is required
            if (DeltaTemp > MaxDeltaTemp)
            {
                // MaxDeltaTemp is held at 1 or more by its handler, so this division never sees
                // zero. When no fan is needed the result label is cleared, and the copied report
                // shows an empty flow.
                flowFan = (P1 * (0.01) * 5) / MaxDeltaTemp;
                VentDlg.MinFanFlow = flowFan.ToString("F2");
            }
            else
                VentDlg.MinFanFlow = "";
        }

        /// <summary>
        /// For Mount 1, which both callers pass, weights (W+D)*H by 1.8 and W*D by 1.4. A Mount
        /// outside 1 to 4 leaves the result at 0. The area comes out in the square of the input
        /// unit.
        /// </summary>
        private double CalcEquivArea(double W, double H, double D, int Mount)
        {
            double value = 0;
            switch (Mount)
            {
                case 1:
                    value = (W + D) * (H * 1.8) + (W * 1.4 * D);
                    break;
                case 2:
                    value = (H + D) * (W * 1.4) + (D * 1.8 * H);
                    break;
                case 3:
                    value = (W + H) * (D * 1.4) + (W * 1.8 * H);
                    break;
                case 4:
                    value = (W + D) * (H * 1.4) + (W * 1.4 * D);
                    break;
            }
            return value;
        }

        private double CalcTempRise(double EquivArea, double Power)
        {
            return Power / (EquivArea * 5.5);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// All five handlers share this pattern. The dialog passes the box text, or "-1" when the
        /// text is not an int, so Parse sees an integer. -1, or anything outside 1..10000, shows
        /// the warning and writes the last accepted value back into the box. Clearing the width
        /// box, for example, sends "-1", and the box shows 24 again if W1 is still 24.
        /// </summary>
        private void OnCabinetWidthUpdated(string NewValue)
        {
            int value = Int32.Parse(NewValue);
            if ((value >= 1) && (value <= 10000))
            {
                W1 = value;

                if (Imperial)
                    CalcVentilationImperial();
                else
                    CalcVentilation();
            }
            else
            {
                ShowIntegerWarning(1, 10000);
                VentDlg.CabinetWidth = W1.ToString();
            }
        }

        private void OnCabinetHeightUpdated(string NewValue)
        {
            int value = Int32.Parse(NewValue);
            if ((value >= 1) && (value <= 10000))
            {
                H1 = value;

                if (Imperial)
                    CalcVentilationImperial();
                else
                    CalcVentilation();
            }
            else
            {
                ShowIntegerWarning(1, 10000);
                VentDlg.CabinetHeight = H1.ToString();
            }
        }

        private void OnCabinetDepthUpdated(string NewValue)
        {
            int value = Int32.Parse(NewValue);
            if ((value >= 1) && (value <= 10000))
            {
                D1 = value;

                if (Imperial)
                    CalcVentilationImperial();
                else
                    CalcVentilation();
            }
            else
            {
                ShowIntegerWarning(1, 10000);
                VentDlg.CabinetDepth = D1.ToString();
            }
        }

        private void OnCabinetPowerUpdated(string NewValue)
        {
            int value = Int32.Parse(NewValue);
            // Power alone caps at 9999, and its warning quotes that limit.
            if ((value >= 1) && (value <= 9999))
            {
                P1 = value;

                if (Imperial)
                    CalcVentilationImperial();
                else
                    CalcVentilation();
            }
            else
            {
                ShowIntegerWarning(1, 9999);
                VentDlg.Power = P1.ToString();
            }
        }

        private void OnCabinetTempRiseUpdated(string NewValue)
        {
            int value = Int32.Parse(NewValue);
            if ((value >= 1) && (value <= 10000))
            {
                MaxDeltaTemp = value;

                if (Imperial)
                    CalcVentilationImperial();
                else
                    CalcVentilation();
            }
            else
            {
                ShowIntegerWarning(1, 10000);
                VentDlg.MaxTempRise = MaxDeltaTemp.ToString();
            }
        }
        #endregion

        #region Local methods
        /// <summary>
        /// Replaces every capital X with the lower bound and every capital Y with the upper bound,
        /// so the resource string must use those letters only as placeholders.
        /// </summary>
        private void ShowIntegerWarning(int value1, int value2)
        {
            string s = FileManager.GetString("dlg_please_enter_int");
            s = s.Replace("X", value1.ToString());
            s = s.Replace("Y", value2.ToString());
            WinStartMessage.ShowWarning(s);
        }
        #endregion
    }
}
