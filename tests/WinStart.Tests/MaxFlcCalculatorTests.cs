/*
 * Checks MaxFlcCalculator arithmetic directly, with no window. Calculate fixes one set of start
 * conditions and device data and varies only altitude, bypass and the two current ceilings. The
 * tests compare the resulting maximum full-load current, the rating text and the power text.
 */
using StarterCalculations;
using Xunit;

namespace WinStart.Tests
{
    public class MaxFlcCalculatorTests
    {
        // 10 starts an hour at 350 % for 20 s, 50 % duty, 40 °C: a 100 A thyristor pair on a 0.6 K/W heatsink.
        static MaxFlcCalculator Calculate(double altitude, out double flc, bool bypassed = false, double rms = 1000, double ceiling = 1000)
        {
            MaxFlcCalculator calculator = new MaxFlcCalculator { StartFrequency = 10, StartRatio = 3.5, StartCurrent = 350, StartTime = 20, StopTime = 0, AmbientTemp = 40, Altitude = altitude, Bypassed = bypassed };
            // Ten starts make a 360 s cycle, and the test expects 180 s off for 50 % duty. Run
            // time is what remains: 360 − 20 − 180 = 160 s.
            calculator.OffTime = calculator.CalculateOffTime(50, 10);
            calculator.RunTime = 360 - 20 - calculator.OffTime;
            // The rms and ceiling limits default to 1000 A, so they cap nothing unless a test
            // lowers them.
            flc = calculator.calc_max_flc(0.0, 0.9, 0.0012, 0.10, 0.05, 100, rms, 0.6, 1.0, 125, ceiling, true, 1);
            return calculator;
        }

        [Fact]
        public void KnownInputsGiveTheMaxFlcRatingAndPower()
        {
            MaxFlcCalculator calculator = Calculate(1000, out double flc);
            Assert.Equal(180, calculator.OffTime);
            Assert.Equal(135.976, flc, 3);
            Assert.Equal(flc, calculator.FLCResult);
            Assert.Equal("136 A: AC53a: 3.5-20: 50-10", calculator.GetIECResult(flc));
            Assert.Equal("461.6", calculator.GetPowerResult(8));
            calculator.SixWire = true;
            // Six-wire multiplies the stated rating by 1.5, so 136 A in-line reads as 204 A.
            Assert.Equal("204 A: AC53a: 3.5-20: 50-10", calculator.GetIECResult(flc));

            calculator = Calculate(1000, out flc, bypassed: true);
            Assert.True(flc > 136);
            // The bypassed rating switches to AC53b, and its last field starts with 340, the 360 s
            // cycle less the 20 s start.
            Assert.StartsWith(flc.ToString("F0") + " A: AC53b: 3.5-20: 340", calculator.GetIECResult(flc));
        }

        [Fact]
        public void HighAltitudeDeratesTheHeatsinkInSteps()
        {
            double[] flc = new double[7];
            // No change up to 1000 m, a steady fall from 1001 to 5500 m, and nothing more by 9000
            // m.
            double[] altitudes = { 0, 1000, 1001, 1500, 2000, 5500, 9000 };
            for (int i = 0; i < altitudes.Length; i++)
                Calculate(altitudes[i], out flc[i]);
            Assert.Equal(flc[0], flc[1]);
            Assert.True(flc[1] > flc[2] && flc[2] > flc[3] && flc[3] > flc[4] && flc[4] > flc[5]);
            Assert.Equal(flc[5], flc[6]);
        }

        [Fact]
        public void TheRmsAndSystemCeilingsCapTheCurrent()
        {
            Calculate(1000, out double flc, rms: 130);
            // A 130 A rms limit caps the result at 130 × 2 / 3.5 ≈ 74.29 A, with 3.5 being the
            // start ratio.
            Assert.Equal(130 * 2 / 3.5, flc, 6);
            Calculate(1000, out flc, ceiling: 100);
            Assert.Equal(100, flc);
        }
    }
}
