/*
 * Tests ModelFinder on a product of four models built in memory. Find sets the motor current,
 * bypass, connection and duty inputs, runs FindModel, and returns the chosen model or null. The
 * last test also loads the database first and reads the corrected inputs back through the used
 * array.
 */
using WinStartLibrary;
using Xunit;

namespace WinStart.Tests
{
    public class ModelFinderTests
    {
        // Four models whose thermal limits lie above their ceilings, so each carries its max_current.
        static ModelRecord Model(string name, double maxCurrent, bool internalBypass, bool sixWire)
        {
            // flc equals max_current, so each model's limit is the rating in its name: 23, 43, 72
            // and 105 A.
            return new ModelRecord
            {
                ModelName = name, InternalBypass = internalBypass, SixWire = sixWire, vto = 0.9, rt = 0.0005,
                rthjc = 0.05, rthch = 0.03, av_current = 400, rms_current = 1000, rthha = 0.25, mass = 4,
                max_current = maxCurrent, flc = maxCurrent, tj = 125, pd = 15, adjust_ratio = 1
            };
        }

        static ModelRecord Find(double flc, bool bypassed, bool sixWire, int startsPerHour = 10, int startTime = 20, ModelFinder[] used = null)
        {
            ProductRecord product = new ProductRecord("ws0001", "Test [T]");
            // M23 is plain, M43 has an internal bypass, and M72 and M105 are six-wire.
            product.ModelList = new[] { Model("M23", 23, false, false), Model("M43", 43, true, false), Model("M72", 72, false, true), Model("M105", 105, false, true) };
            product.NumModels = 4;
            ModelFinder finder = new ModelFinder(product)
            {
                FLC = flc, Bypassed = bypassed, SixWire = sixWire, StartsPerHour = startsPerHour, StartCurrent = 350,
                StartTime = startTime, StopTime = 0, DutyCycle = 50, AmbientTemp = 40, Altitude = 1000
            };
            // Keeps the finder, so a test can read the inputs FindModel changed.
            if (used != null) used[0] = finder;
            return finder.FindModel();
        }

        [Fact]
        public void FindsTheSmallestModelWhoseMaxFlcCoversTheMotor()
        {
            // At 30 A, M23 is too small and M43 is the next; a bypassed starter accepts its
            // internal bypass.
            Assert.Equal("M43", Find(30, true, false).ModelName);
        }

        [Fact]
        public void RefusesUnsuitableModelsAndTooLargeMotors()
        {
            Assert.Null(Find(30, false, false));         // internally bypassed model, starter not bypassed
            Assert.Null(Find(30, true, true));           // inside delta: 20 A fits M23, which is not six-wire
            // 90 A inside delta is 60 A a phase, and the first six-wire model to cover it is M72.
            Assert.Equal("M72", Find(90, true, true).ModelName);
            // 500 A exceeds the largest model's 105 A.
            Assert.Null(Find(500, true, false));
        }

        [Fact]
        public void EntriesThatLeaveNoTimeInTheHourAreCorrected()
        {
            Ui.Run(() =>
            {
                new FileManager().LoadDatabase();
                ModelFinder[] finder = new ModelFinder[1];
                var messages = Ui.Answering(() => Find(30, false, false, startsPerHour: 60, startTime: 60, used: finder));
                Assert.Equal(new[] { "Invalid parameters.\nThe number of starts per hour has been changed.", "Invalid parameters.\nThe duty cycle has been changed." },
                             messages.ConvertAll(m => m.Replace(System.Environment.NewLine, "\n")));
                // These are the same corrected values that the calculator dialog test expects: 59
                // starts and a 98 duty cycle.
                Assert.Equal(59, finder[0].StartsPerHour);
                Assert.Equal(98, finder[0].DutyCycle);
            });
        }
    }
}
