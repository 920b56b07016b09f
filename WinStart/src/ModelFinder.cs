/*
 * Picks the first model in a product's model list that passes a search by calculated maximum
 * full-load current, using one set of motor-start conditions. Callers set the input properties and
 * then call FindModel. FindModel clamps or adjusts several inputs and writes them back into the
 * same fields. It then loads them into a MaxFlcCalculator, scans the product's ModelList, checks
 * bypass and six-wire compatibility on the chosen entry, and fills RatingText and PowerText. It
 * returns null when the search or the compatibility checks fail, and it may show warning dialogs
 * along the way.
 */
using System;
using System.Text;
using WinStartLibrary;

using StarterCalculations ;

public class ModelFinder
{
    private int altitude;
    private int ambientTemp;
    private int offTime;
    private int startCurrent;
    private int startTime;
    private int startsPerHour;
    private int stopTime;
    private int dutyCycle;
    private double flc;
    private bool sixWire;
    private bool bypassed;
    private string powerText;
    private string ratingText;
    private ProductRecord selectedProduct;

    public ModelFinder(ProductRecord product)
    {
        this.selectedProduct = product;
    }

    public ModelRecord FindModel()
    {
        bool isRequiredBypass = true;
        MaxFlcCalculator calculator = new MaxFlcCalculator();
        // The off share of the hour is spread over the starts. Example: dutyCycle 50 and
        // startsPerHour 10 give (3600 - 1800) / 10 = 180 seconds. startsPerHour must be nonzero,
        // or the integer division throws.
        this.offTime = (int)(3600 - (this.dutyCycle / 100.0) * 3600) / this.startsPerHour;
        calculator.Bypassed = this.bypassed;
        calculator.SixWire = this.sixWire;
        double flc = this.flc;
        // The search compares against the local flc, which is reduced by a factor of 1.5 for
        // six-wire; the stored field keeps the entered value.
        if (this.sixWire)
        {
            flc = this.flc / 1.5;
        }
        // Values below 1 are raised to 1 in both the local copy and the stored field, so the FLC
        // property reads back 1 afterwards.
        if (flc < 1.0)
        {
            flc = 1.0;
            this.flc = 1;
        }
        calculator.StartFrequency = this.startsPerHour;
        // startCurrent is a percentage of FLC, held to 200..900 (ratio 2..9) and written back.
        // Example: 150 becomes 200.
        if ((this.startCurrent / 100.0) < 2)
        {
            this.startCurrent = 200;
        }
        else if ((this.startCurrent / 100.0) > 9)
        {
            this.startCurrent = 900;
        }
        calculator.StartRatio = this.startCurrent / 100.0;
        calculator.StartTime = this.startTime;
        calculator.StopTime = this.stopTime;
        //Make sure the start, stop and pause times dont exceed total time
        bool tooManyStarts = false;
        int totalTime = (this.stopTime + this.startTime) * this.startsPerHour;
        if (totalTime >= 3600)
        {
            tooManyStarts = true;
        }

        // This triggers when start plus stop time fills the hour, or leaves no more than one
        // second of pause per start. Example: startTime 30 and stopTime 10 give 3600 / 40 - 1 = 89
        // starts. Math.Max keeps at least one start.
        if ((3600 - totalTime) <= this.startsPerHour || tooManyStarts)
        {
            WinStart.WinStartMessage.ShowWarning(WinStart.FileManager.GetString("dlg_invalid_params") + System.Environment.NewLine + WinStart.FileManager.GetString("dlg_starts_perhour_change"));
            this.startsPerHour = Math.Max(1, (3600 / (this.stopTime + this.startTime)) - 1);
            calculator.StartFrequency = this.startsPerHour;
        }

        //Adjust dutycycle if necessary
        if (!this.bypassed)
        {
        
            // This is recomputed because startsPerHour may have been lowered above.
            this.offTime = (int)((3600 - (this.dutyCycle / 100.0) * 3600) / this.startsPerHour);
            //if pausetime longer than worst case pausetime increase duty cycle
            if (this.offTime > 3600.0/calculator.StartFrequency - calculator.StartTime - calculator.StopTime)
            {
                WinStart.WinStartMessage.ShowWarning(WinStart.FileManager.GetString("dlg_invalid_params") + System.Environment.NewLine + WinStart.FileManager.GetString("dlg_duty_cycle_change"));

                //Calculate minimum pause time
                double worstPause = (3600.0 / calculator.StartFrequency) - calculator.StartTime;
                //Minimum pause is:
                int minPause = (int)(worstPause - calculator.StopTime);
                //We use this time
                this.offTime = minPause;
                //Use starts RPH to calculate new Duty Cycle
                this.dutyCycle = (int)(((3600 / this.startsPerHour) - minPause) * 100 / (3600 / this.startsPerHour));
                // Example: 10 starts, start 30 s, stop 10 s, duty 10 % give offTime 324, against a
                // limit of 360 - 30 - 10 = 320. minPause is 320, and the duty cycle becomes (360 -
                // 320) * 100 / 360 = 11. The new offTime is 3204 / 10 = 320, so no further step is
                // needed.
                this.offTime = (int)(3600 - ((this.dutyCycle / 100.0) * 3600)) / this.startsPerHour;
                //If pause time is still too long increase duty cycle once more
                worstPause = (3600.0 / calculator.StartFrequency) - calculator.StartTime;
                // Integer truncation can still leave the pause over the limit. In that case one
                // more percent of duty cycle is added, and offTime is refreshed through
                // UpdateOffTime before it is copied to the calculator.
                if (this.offTime > worstPause - calculator.StopTime)
                {
                    this.dutyCycle += 1;
                    this.UpdateOffTime();
                }

            }
            
        }
        calculator.OffTime = this.offTime;
        calculator.AmbientTemp = this.ambientTemp;
        calculator.Altitude = this.altitude;
        // Example continued: 360 - 320 - 10 = 30 seconds of run time per cycle. Negative results
        // are raised to 0.
        calculator.RunTime = ((3600.0 / calculator.StartFrequency) - calculator.OffTime) - calculator.StopTime;
        if (calculator.RunTime < 0)
        {
            calculator.RunTime = 0;
        }
       



        // An empty ModelList makes later indexing throw. ValidateProductData in ProductManager
        // rejects such lists.
        int lowest = 0;
        int totalModels = selectedProduct.ModelList.Length;
        int lastModelIndex = totalModels - 1;
        // The first pass skips models whose rated max_current is below flc, without running the
        // thermal calculation. It stops at the last index even if that model is also too small.
        if (lowest < lastModelIndex)
        {
            while (selectedProduct.ModelList[lowest].max_current < flc)
            {
                lowest++;
                if (lowest >= lastModelIndex)
                {
                    break;
                }
            }
        }
        if (lowest < lastModelIndex)
        {
            // The second pass moves on from there while the calculated maximum FLC is still below
            // flc.
            while (CalculateMaxFLC(selectedProduct.ModelList[lowest], calculator) < flc)
            {
                lowest++;
                if (lowest >= lastModelIndex)
                {
                    break;
                }
            }
        }

        bool lowestFound = true;
        // The loop walks back toward index 0 while the models keep fitting. It stops on the first
        // one that does not fit and marks that position as not found. It is skipped when lowest
        // already sits on the last index.
        while (lowest > 0 && lowest < totalModels - 1)
        {
            lowest--;
            if (CalculateMaxFLC(selectedProduct.ModelList[lowest], calculator) < flc)
            {
                lowestFound = false;
                break;
            }
        }
        // From a failing position, the search steps upward to the first model whose calculated
        // maximum is strictly greater than flc. If none exists, lowestFound stays false.
        if ((CalculateMaxFLC(selectedProduct.ModelList[lowest], calculator) < flc) || (!lowestFound))
        {
            lowestFound = false;
            while (lowest < (totalModels - 1))
            {
                lowest++;
                if (CalculateMaxFLC(selectedProduct.ModelList[lowest], calculator) > flc)
                {
                    lowestFound = true;
                    break;
                }
            }
        }
        bool modelSuitable = true;
        WinStartLibrary.ModelRecord theModel = null;
        // When not bypassed, a model with an internal bypass is rejected. Only the chosen index is
        // checked, and no other model is tried.
        if ((this.bypassed == false) && (this.selectedProduct.ModelList[lowest].InternalBypass == isRequiredBypass))
        {
            modelSuitable = false;
        }
        if (this.sixWire && !this.selectedProduct.ModelList[lowest].SixWire)
        {
            modelSuitable = false;
        }
        if (lowestFound && modelSuitable)
        {
            theModel = this.selectedProduct.ModelList[lowest];
            this.ratingText = calculator.GetIECResult(calculator.FLCResult);
            this.powerText = calculator.GetPowerResult(theModel.pd);
        }
        else
        {
            // On failure only PowerText is reset; RatingText keeps its value from any earlier
            // call.
            this.powerText = "0";
        }

        return theModel;
    }

    //Altitude property
    public int Altitude
    {
        get { return this.altitude; }
        set { this.altitude = value; }
    }
    //Ambient temperature property
    public int AmbientTemp
    {
        get { return this.ambientTemp; }
        set { this.ambientTemp = value; }
    }
    //Offtime property
    public int OffTime
    {
        // FindModel recomputes this from DutyCycle and StartsPerHour, so a value set beforehand is
        // overwritten.
        get { return this.offTime; }
        set { this.offTime = value; }
    }
    //Starting current property
    public int StartCurrent
    {
        get { return this.startCurrent; }
        set { this.startCurrent = value; }
    }
    //StartTime property
    public int StartTime
    {
        get { return this.startTime; }
        set { this.startTime = value; }
    }
    //Starts Rph property
    public int StartsPerHour
    {
        // FindModel may lower this when start and stop times leave too little room in the hour.
        get { return this.startsPerHour; }
        set { this.startsPerHour = value; }
    }
    public int StopTime
    {
        get { return this.stopTime; }
        set { this.stopTime = value; }
    }
    //Duty Cycle property
    public int DutyCycle
    {
        // FindModel may raise this percentage when the resulting pause is longer than a cycle
        // allows.
        get { return this.dutyCycle; }
        set { this.dutyCycle = value; }
    }
    //Flc property
    public double FLC
    {
        get { return this.flc  ; }
        set { this.flc = value; }
    }
    //Six Wire property
    public bool SixWire
    {
        get { return this.sixWire; }
        set { this.sixWire = value; }
    }
    //Bypassed property
    public bool Bypassed
    {
        get { return this.bypassed; }
        set { this.bypassed = value; }
    }
    //Power text
    public string PowerText
    {
        get { return this.powerText; }
        set { this.powerText = value; }
    }
    //Rating text
    public string RatingText
    {
        get { return this.ratingText; }
        set { this.ratingText = value; }
    }
    //Helper used to update OffTime field from Duty Cycle input
    private void UpdateOffTime()
    {
        //Calculate Start/Stop time run/pause times
        this.offTime = (int)((3600 - (this.dutyCycle / 100.0) * 3600) / this.startsPerHour);
    }
    //Calculates the Max FLC by the selected RTH method used for the given model.
    private double CalculateMaxFLC(ModelRecord model, MaxFlcCalculator flcCalculator)
    {
        // The model's thermal and current parameters are passed in a fixed order, with a constant
        // first argument of 0.0 and a constant flag of true.
        return flcCalculator.calc_max_flc(0.0,model.vto, model.rt, model.rthjc, model.rthch, model.av_current,
                                 model.rms_current, model.rthha , model.mass, model.tj, model.max_current,
                                 true, model.adjust_ratio);
    }
    
}
