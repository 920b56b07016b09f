/*
 * Tests that the calculation dialog takes a motor from the wizard folder under the test binaries.
 * The test writes the wizard's files, clicks the one button in the parameters group and pumps
 * messages until the FLC box shows the expected value. It then checks the motor label, voltage
 * choice and model, and that later changes to the wizard files leave the chosen current alone.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WinStart.Tests
{
    public class WizardTests
    {
        static readonly string Wizard = Path.Combine(Ui.Bin, "WizardMotor");

        // Clicks Select motor with the stand-in wizard given this motor, and waits for the dialog to take it.
        static void SelectMotor(CalcSelectDialog dialog, string motor, string flc)
        {
            // The motor line holds full-load current, description and voltage, separated by
            // semicolons.
            File.WriteAllText(Path.Combine(Wizard, "motor.txt"), motor + "\n");
            // Single throws unless the group holds exactly one button.
            Ui.Get<GroupBox>(dialog, "grpBxParameters").Controls.OfType<Button>().Single().PerformClick();
            TextBox box = Ui.Get<TextBox>(dialog, "txtBxModelFLC");
            // Waits up to about ten seconds, calling DoEvents because this runs on the UI thread;
            // on timeout it just returns and the asserts that follow fail.
            for (int i = 0; i < 100 && box.Text != flc; i++) { Application.DoEvents(); Thread.Sleep(100); }
        }

        [Fact]
        public void SelectMotorTakesTheWizardsMotorAndFindsTheModel()
        {
            Ui.Run(() =>
            {
                // en-GB formats decimals with a point, as in the expected "250.0".
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                File.WriteAllText(Path.Combine(Wizard, "Wizard.prm"), "[Wizard]\r\nLangue=FR\r\nValidation=0\r\n");
                CalcSelectDialog dialog = CalcTests.Open("PowerStart [PS]");
                SelectMotor(dialog, "31.5;Induction motor 15 kW;400", "31.5");
                Assert.Equal("31.5", Ui.Get<TextBox>(dialog, "txtBxModelFLC").Text);
                Assert.Equal("Induction motor 15 kW", Ui.Get<Label>(dialog, "lblMotor").Text);
                Assert.Equal(0, Ui.Get<ComboBox>(dialog, "comboBoxVoltagesSelectModel").SelectedIndex);
                Assert.Equal("PS-140", Ui.Get<Label>(dialog, "lblModelResult").Text);
                // The prm was written with Langue=FR, so this checks that selecting a motor
                // rewrote it.
                Assert.Contains("Langue=EN", File.ReadAllText(Path.Combine(Wizard, "Wizard.prm")));
                Ui.Answering(Ui.Get<Button>(dialog, "btnCopy").PerformClick);
                Assert.Contains("Selected motor: Induction motor 15 kW\n", Clipboard.GetText());

                SelectMotor(dialog, "250;Induction motor 132 kW;480", "250.0");
                Assert.Equal("250.0", Ui.Get<TextBox>(dialog, "txtBxModelFLC").Text);
                // The 480 V motor selects the second voltage where the 400 V one selected the
                // first.
                Assert.Equal(1, Ui.Get<ComboBox>(dialog, "comboBoxVoltagesSelectModel").SelectedIndex);
                Assert.Equal("PS-320", Ui.Get<Label>(dialog, "lblModelResult").Text);

                // The files change without the button being clicked; after two seconds of pumping
                // the FLC box must still hold the earlier value.
                File.WriteAllText(Path.Combine(Wizard, "Wizard.prm"), "[Wizard]\r\nValidation=0\r\nMotorRatedCurrent=99\r\n");
                File.WriteAllText(Path.Combine(Wizard, "Validation.prm"), "1\n");
                for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(100); }
                Assert.Equal("250.0", Ui.Get<TextBox>(dialog, "txtBxModelFLC").Text);
            }, code: "ws761124");
        }
    }
}
