/*
 * Tests the enclosure ventilation dialog in its metric and imperial forms. Vent opens it from
 * Form1's menu inside Ui.Run, so each test gets a fresh sample database and runs on the UI thread.
 * Each test's checks run while Ui.Answering holds the modal dialog, and the dialog is closed
 * afterwards. Enter sets a box and raises its validation, collecting any message box texts.
 * Results reads the three result labels so tests can compare them as strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WinStart.Tests
{
    public class VentTests
    {
        // Opens the ventilation dialog from the main window's menu and hands it to act.
        static void Vent(bool imperial, Action<VentDialog> act)
        {
            Ui.Run(() =>
            {
                Form1 main = new Form1();
                // The menu item is looked up by its private field name, so imperial picks the
                // other item.
                string item = imperial ? "calculateEnclosureVentilationImperialToolStripMenuItem" : "calculateEnclosureVentilationMToolStripMenuItem";
                bool shown = false;
                // PerformClick opens the dialog modally and does not return until it closes;
                // Answering's timer hands the dialog to the lambda while that modal loop runs.
                Ui.Answering(Ui.Get<ToolStripMenuItem>(main, item).PerformClick, dialog =>
                {
                    // Set inside the callback so that the assert after Answering fails if no modal
                    // form ever appeared.
                    shown = true;
                    act((VentDialog)dialog);
                    // act must leave the dialog open, because the Close button is what ends the
                    // modal loop that PerformClick waits on.
                    Assert.True(dialog.Visible);
                    Ui.Get<Button>(dialog, "btnClose").PerformClick();
                    Assert.False(dialog.Visible);
                });
                Assert.True(shown);
            });
        }

        // Types the value into the box and leaves it; returns the messages shown.
        static List<string> Enter(VentDialog dialog, string box, string value)
        {
            // Only the Text changes here; the dialog reacts on validation, not on the text change.
            TextBox text = Ui.Get<TextBox>(dialog, box);
            text.Text = value;
            // OnValidating is called by reflection to act as if focus left the box. With no answer
            // callback, any modal form other than a message box makes Answering throw; message
            // boxes are closed and their texts returned.
            return Ui.Answering(() => Ui.Call(text, "OnValidating", new System.ComponentModel.CancelEventArgs()));
        }

        static string[] Results(VentDialog dialog)
        {
            // Order is surface area, temperature rise, fan flow, which every Results assertion
            // relies on.
            return new[] { Ui.Get<Label>(dialog, "lblSrfcAreaResult").Text, Ui.Get<Label>(dialog, "lblCbntTempRiseResult").Text, Ui.Get<Label>(dialog, "lblFanFlowResult").Text };
        }

        [Fact]
        public void MetricDialogComputesTheVentilationAndRecomputesOnEachEntry()
        {
            Vent(false, dialog =>
            {
                Assert.Equal("Calculate Enclosure Ventilation (metric)...", dialog.Text);
                Assert.Equal("Cabinet width (mm)", Ui.Get<Label>(dialog, "lblCabinetWidth").Text);
                Assert.Equal(new[] { "600", "600", "300", "500", "5" }, new[] { "txtBxCabinetW", "txtBxCabinetH", "txtBxCabinetD", "txtBxPower", "txtBxMaxTempRise" }.Select(b => Ui.Get<TextBox>(dialog, b).Text));
                // Expected results for the default sizes 600 × 600 × 300 mm, 500 W and a maximum
                // rise of 5.
                Assert.Equal(new[] { "1.22", "74.27", "5.00" }, Results(dialog));
                Enter(dialog, "txtBxCabinetW", "1200");
                Assert.Equal(new[] { "2.12", "42.80", "5.00" }, Results(dialog));
                Enter(dialog, "txtBxMaxTempRise", "50");
                // Fan flow goes blank once the allowed rise of 50 is above the temperature rise of
                // 42.80.
                Assert.Equal(new[] { "2.12", "42.80", "" }, Results(dialog));
            });
        }

        [Fact]
        public void ImperialDialogWorksInInchesAndSquareFeet()
        {
            Vent(true, dialog =>
            {
                Assert.Equal("Calculate Enclosure Ventilation (imperial)...", dialog.Text);
                Assert.Equal("Equivalent surface area (sq ft)", Ui.Get<Label>(dialog, "lblSrfcArea").Text);
                Assert.Equal(new[] { "13.60", "71.95", "176.58" }, Results(dialog));
            });
        }

        [Fact]
        public void AnEntryOutOfRangeOrNotANumberIsRefused()
        {
            Vent(false, dialog =>
            {
                Assert.Equal(new[] { "Please enter a whole number from 1 to 10000." }, Enter(dialog, "txtBxCabinetW", "0"));
                // A refused entry puts the box back to its previous value.
                Assert.Equal("600", Ui.Get<TextBox>(dialog, "txtBxCabinetW").Text);
                Assert.Equal(new[] { "Please enter a whole number from 1 to 9999." }, Enter(dialog, "txtBxPower", "lots"));
                Assert.Equal("500", Ui.Get<TextBox>(dialog, "txtBxPower").Text);
                // Results stay as for the defaults, showing that neither refused entry was taken.
                Assert.Equal(new[] { "1.22", "74.27", "5.00" }, Results(dialog));
            });
        }

        [Fact]
        public void CopyAndPrintGiveTheDialogsText()
        {
            Vent(true, dialog =>
            {
                // The confirmation is a message box, so Answering closes it and returns its text.
                var messages = Ui.Answering(Ui.Get<Button>(dialog, "btnCopy").PerformClick);
                Assert.Equal(new[] { "The results have been copied to the clipboard." }, messages);
                string copied = Clipboard.GetText();
                // Each line is matched with a trailing "\n", which also checks that the copied
                // lines end in a bare line feed.
                foreach (string line in new[] { "Northwind Drives Ltd Starter Selection", "WinStart: Version 2.1", "Calculate Enclosure Ventilation (imperial)...",
                                                "Cabinet width (in): 24", "Power dissipation (W): 500", "Equivalent surface area (sq ft): 13.60", "Minimum fan flow (cfm): 176.58" })
                    Assert.Contains(line + "\n", copied);
                // Taken before printing; PrintedText looks for PDFs written from one second before
                // this time.
                DateTime start = DateTime.Now;
                // The print form is answered by searching its controls for a button labelled OK.
                Ui.Answering(Ui.Get<Button>(dialog, "btnPrint").PerformClick, print => Ui.Click(print, "OK"));
                string printed = Ui.PrintedText(start);
                Assert.Contains("Cabinet temperature rise (°C): 71.95", printed);
            });
        }

        [Fact]
        public void SurfaceAreaAndFanFlowThresholdForKnownSizes()
        {
            Vent(false, dialog =>
            {
                Enter(dialog, "txtBxCabinetW", "1000");
                Enter(dialog, "txtBxCabinetH", "2000");
                Enter(dialog, "txtBxCabinetD", "500");
                Enter(dialog, "txtBxPower", "100");
                // At 100 W the temperature rise of 2.98 is under the default maximum of 5, so no
                // fan flow is given.
                Assert.Equal(new[] { "6.10", "2.98", "" }, Results(dialog));
                Enter(dialog, "txtBxPower", "200");
                // Doubling the power doubles the rise to 5.96, which passes 5 and gives a fan
                // flow.
                Assert.Equal(new[] { "6.10", "5.96", "2.00" }, Results(dialog));
            });
            // A second Vent call runs a new Ui.Run, so the imperial dialog starts from a fresh
            // database and its own default entries.
            Vent(true, dialog =>
            {
                Enter(dialog, "txtBxCabinetW", "36");
                Enter(dialog, "txtBxCabinetH", "72");
                Enter(dialog, "txtBxCabinetD", "18");
                Enter(dialog, "txtBxPower", "100");
                Assert.Equal(new[] { "54.90", "3.56", "" }, Results(dialog));
                Enter(dialog, "txtBxPower", "200");
                Assert.Equal(new[] { "54.90", "7.13", "70.63" }, Results(dialog));
            });
        }
    }
}
