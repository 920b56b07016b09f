/*
 * Drives the starter calculator dialog through its private controls. Open builds the dialog from a
 * product record and the distributor data of an unshown Form1, then shows it. Tests set boxes,
 * combos and check boxes, then read result labels. Enter runs the dialog's own ValidateTextBox on
 * a box. It returns a list of strings that tests compare with the expected message texts. Tests
 * cover both calculation tabs, range checks, application presets, copy, print, and tab order per
 * product.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WinStartLibrary;
using Xunit;

namespace WinStart.Tests
{
    public class CalcTests
    {
        // The calculator dialog as Form1 builds it for a product of the sample database, shown.
        internal static CalcSelectDialog Open(string product)
        {
            // The main form is only constructed, never shown; it supplies the product and file
            // managers the dialog is built from.
            Form1 main = new Form1();
            object products = Ui.Get<object>(main, "ProductMngr");
            ProductRecord record = (ProductRecord)Ui.Call(products, "GetProduct", product);
            CalcSelectDialog dialog = new CalcSelectDialog(record, Ui.Get<FileManager>(main, "FileMngr").DistributorData);
            dialog.Show();
            // Messages queued by Show are handled before tests read the dialog's controls.
            Application.DoEvents();
            return dialog;
        }

        static string Text(Control dialog, string control) { return Ui.Get<Control>(dialog, control).Text; }

        static System.Collections.Generic.List<string> Enter(CalcSelectDialog dialog, string box, string value)
        {
            // The new text is set first, so ValidateTextBox sees it; a refused value shows up as
            // the box reverting to its previous text.
            TextBox text = Ui.Get<TextBox>(dialog, box);
            text.Text = value;
            return Ui.Answering(() => Ui.Call(dialog, "ValidateTextBox", text));
        }

        [Fact]
        public void StartersMenuOpensTheProductsDialog()
        {
            Ui.Run(() =>
            {
                Form1 main = new Form1();
                ToolStripMenuItem starters = Ui.Get<ToolStripMenuItem>(main, "startersToolStripMenuItem");
                string title = null;
                // Index 1 is the second starters entry, which StartTests expects to be PowerStart,
                // matching the title asserted below.
                Ui.Answering(() => starters.DropDownItems[1].PerformClick(), dialog =>
                {
                    title = dialog.Text;
                    Assert.IsType<CalcSelectDialog>(dialog);
                    dialog.Close();
                });
                Assert.Equal("PowerStart - Select Model", title);
            });
        }

        [Fact]
        public void MaxFlcTabGivesTheCurrentRatingAndPowerOfTheModel()
        {
            Ui.Run(() =>
            {
                CalcSelectDialog dialog = Open("CompactStart [CS]");
                // The bypass box is hidden for the first model and appears once model index 2,
                // rated 72 A, is chosen.
                Assert.False(Ui.Get<CheckBox>(dialog, "chkBxBypassed").Visible);   // CS-23 is bypassed inside
                Ui.Get<ComboBox>(dialog, "cmbBxStarterModel").SelectedIndex = 2;
                Assert.True(Ui.Get<CheckBox>(dialog, "chkBxBypassed").Visible);
                Assert.Equal("72.0", Text(dialog, "lblInlineFLCResult"));
                Assert.Equal("72 A: AC53a: 3.5-20: 50-10", Text(dialog, "lblIEC947Result"));
                Assert.Equal("222.4", Text(dialog, "lblPowerResult"));

                // Inside delta turns the in-line result to N/A and gives 108.0, that is 72 × 1.5.
                // Bypassing then disables the duty cycle entry and changes the rating category
                // from AC53a to AC53b.
                Ui.Get<CheckBox>(dialog, "chkBxInsideDelta").Checked = true;
                Assert.Equal("N/A", Text(dialog, "lblInlineFLCResult"));
                Assert.Equal("108.0", Text(dialog, "lblInsideDeltaFLC"));
                Ui.Get<CheckBox>(dialog, "chkBxBypassed").Checked = true;
                Assert.False(Ui.Get<TextBox>(dialog, "txtBxDutyCycle").Enabled);
                Assert.StartsWith("108 A: AC53b: 3.5-20:", Text(dialog, "lblIEC947Result"));
            });
        }

        [Fact]
        public void EntriesThatLeaveNoTimeInTheHourAreCorrected()
        {
            Ui.Run(() =>
            {
                CalcSelectDialog dialog = Open("CompactStart [CS]");
                Ui.Get<ComboBox>(dialog, "cmbBxStarterModel").SelectedIndex = 2;
                // Sixty starts of 60 s each fill all 3600 s of the hour with starting. Two
                // corrections are expected: starts drop to 59 and the duty cycle rises to 98.
                Enter(dialog, "txtBxStartsPerHr", "60");
                var messages = Enter(dialog, "txtBxStartTime", "60");
                // Environment.NewLine is replaced by \n, so the comparison does not depend on the
                // platform's line ending.
                Assert.Equal(new[] { "Invalid parameters.\nThe number of starts per hour has been changed.", "Invalid parameters.\nThe duty cycle has been changed." },
                             messages.Select(m => m.Replace(Environment.NewLine, "\n")));
                Assert.Equal("59", Text(dialog, "txtBxStartsPerHr"));
                Assert.Equal("98", Text(dialog, "txtBxDutyCycle"));

                Enter(dialog, "txtBxStartCurrent", "600");
                Enter(dialog, "txtBxAmbTemp", "60");                                      // a result below the model's 72 A
                Assert.Single(Enter(dialog, "txtBxStartTime", "119"));                  // starts per hour: 29
                // The result is taken after the automatic correction, to compare with the result
                // of typing the corrected value by hand.
                string corrected = Text(dialog, "lblInlineFLCResult");
                Enter(dialog, "txtBxStartsPerHr", "29");
                Assert.Equal(Text(dialog, "lblInlineFLCResult"), corrected);         // the run time too is that of the corrected entries
            });
        }

        [Fact]
        public void SelectModelTabRecommendsAModelByTheBypassAndConnectionRules()
        {
            Ui.Run(() =>
            {
                CalcSelectDialog dialog = Open("PowerStart [PS]");
                // PowerStart opens at 150 A motor current, which gives PS-210.
                Assert.Equal("PS-210", Text(dialog, "lblModelResult"));                  // 150 A
                Assert.True(Ui.Get<CheckBox>(dialog, "chkBxModelBypassed").Enabled);
                // 250 A needs a model with an internal bypass, so the bypass box is then checked
                // and disabled.
                Enter(dialog, "txtBxModelFLC", "250.0");
                Assert.Equal("PS-320", Text(dialog, "lblModelResult"));                  // bypassed inside
                Assert.True(Ui.Get<CheckBox>(dialog, "chkBxModelBypassed").Checked);
                Assert.False(Ui.Get<CheckBox>(dialog, "chkBxModelBypassed").Enabled);
                Enter(dialog, "txtBxModelFLC", "800.0");
                // No PowerStart model covers 800 A, so the label says so instead of naming a
                // model.
                Assert.Equal("No suitable model", Text(dialog, "lblModelResult"));

                dialog = Open("CompactStart [CS]");
                Assert.Equal("CS-43", Text(dialog, "lblModelResult"));                   // 30 A
                // Inside delta carries the 30 A current at 30 / 1.5 = 20 A a phase, which lands on
                // CS-23, a model that is not six-wire, so no model is offered. At 100 A the phase
                // current is about 66.7 A, which fits the six-wire CS-72.
                Ui.Get<CheckBox>(dialog, "chkBxModelInsideDelta").Checked = true;
                Assert.Equal("No suitable model", Text(dialog, "lblModelResult"));       // 20 A a phase: CS-23, not six-wire
                Enter(dialog, "txtBxModelFLC", "100.0");
                Assert.Equal("CS-72", Text(dialog, "lblModelResult"));
            });
        }

        [Fact]
        public void ApplicationsLoadTheirValuesAndVoltageRangesShowOrCloseUp()
        {
            Ui.Run(() =>
            {
                CalcSelectDialog dialog = Open("PowerStart [PS]");
                ComboBox applications = Ui.Get<ComboBox>(dialog, "comboBoxApplications");
                Assert.Equal(new[] { "General", "Crusher", "Fan", "Pump" }, applications.Items.Cast<string>());
                // Picking Pump, index 3, loads its start current, start time and stop time into
                // the model tab's boxes.
                Ui.Answering(() => applications.SelectedIndex = 3);
                Assert.Equal(new[] { "400", "25", "10" }, new[] { "txtBxModelStartCrrnt", "txtBxModelStartTime", "txtBxModelStopTime" }.Select(b => Text(dialog, b)));
                // The Click handler runs before the selection changes, as a real click on the list
                // would. The revert message that follows names Pump, the application selected at
                // that moment.
                Ui.Call(dialog, "comboBoxApplications_Click", applications, EventArgs.Empty);
                var messages = Ui.Answering(() => applications.SelectedIndex = 1);      // 90 s, above the 60 s allowed
                Assert.Equal(new[] { "Please enter a whole number from 1 to 60.", "The value has been reverted to the value of the application Pump" }, messages);
                // The start time keeps Pump's 25 s instead of taking the refused 90 s.
                Assert.Equal("25", Text(dialog, "txtBxModelStartTime"));
                Assert.Equal(new[] { "200 to 440 Vac", "380 to 500 Vac", "500 to 690 Vac" }, Ui.Get<ComboBox>(dialog, "comboBoxVoltagesSelectModel").Items.Cast<string>());

                dialog = Open("CompactStart [CS]");
                // CompactStart hides the application and voltage controls and moves the other
                // controls up to the tops checked below.
                Assert.False(Ui.Get<ComboBox>(dialog, "comboBoxApplications").Visible);
                Assert.False(Ui.Get<Label>(dialog, "lblVoltage").Visible);
                Assert.Equal(40, Ui.Get<Label>(dialog, "lblModel").Top);
                Assert.Equal(30, Ui.Get<TextBox>(dialog, "txtBxStartsPerHr").Top);
            });
        }

        [Fact]
        public void CopyPutsTheTabsTextOnTheClipboard()
        {
            Ui.Run(() =>
            {
                CalcSelectDialog dialog = Open("PowerStart [PS]");
                // Voltage index 1 is "380 to 500 Vac", which the copied text must then contain.
                Ui.Get<ComboBox>(dialog, "comboBoxVoltagesSelectModel").SelectedIndex = 1;
                var messages = Ui.Answering(Ui.Get<Button>(dialog, "btnCopy").PerformClick);
                Assert.Equal(new[] { "The results have been copied to the clipboard." }, messages);
                string text = Clipboard.GetText();
                // Each expected line must be followed by \n, so each line is matched whole and the
                // clipboard text must use LF line endings.
                foreach (string line in new[] { "Northwind Drives Ltd Starter Selection", "WinStart: Version 2.1", "Application: General", "Motor FLC: 150.0 A",
                                                "Start frequency: 6 starts per hour", "Starter model: PS-210", "Voltage: 380 to 500 Vac", "IEC 60947-4-2 rating: 210 A: AC53a: 3.5-12: 60-6" })
                    Assert.Contains(line + "\n", text);
            });
        }

        [Fact]
        public void PrintSendsTheTabsTextToThePrinter()
        {
            Ui.Run(() =>
            {
                CalcSelectDialog dialog = Open("CompactStart [CS]");
                DateTime start = DateTime.Now;
                // The print dialog is answered with OK, so the job goes to the printer.
                Ui.Answering(Ui.Get<Button>(dialog, "btnPrint").PerformClick, print => Ui.Click(print, "OK"));
                string printed = Ui.PrintedText(start);
                Assert.Contains("Starter model: CS-23", printed);
                Assert.Contains("In-line max FLC: 23.0 A", printed);

                start = DateTime.Now.AddSeconds(1);
                // PrintManager is created by reflection from its full type name in Form1's
                // assembly. Its PrintPage gets 150 lines, so finding the last one shows that pages
                // after the first are printed.
                object manager = Activator.CreateInstance(typeof(Form1).Assembly.GetType("WinStart.PrintManager"));
                string text = string.Join("\n", Enumerable.Range(1, 150).Select(i => "Line " + i));  // more than a page
                Ui.Answering(() => Ui.Call(manager, "PrintPage", "WinStart", text), print => Ui.Click(print, "OK"));
                printed = Ui.PrintedText(start);
                Assert.Contains("Line 150", printed);
            });
        }

        [Fact]
        public void AnEntryOutOfRangeOrNotANumberIsRefused()
        {
            Ui.Run(() =>
            {
                CalcSelectDialog dialog = Open("CompactStart [CS]");
                // The rating is read before the bad entries, to show that refused values leave the
                // results unchanged.
                string rating = Text(dialog, "lblIEC947Result");
                // 500 lies above the 1 to 60 range, and the box returns to its previous 10. Below,
                // "high" is not a number, and altitude returns to 1000.
                Assert.Equal(new[] { "Please enter a whole number from 1 to 60." }, Enter(dialog, "txtBxStartsPerHr", "500"));
                Assert.Equal("10", Text(dialog, "txtBxStartsPerHr"));
                Assert.Equal(new[] { "Please enter a whole number from 0 to 5000." }, Enter(dialog, "txtBxAltitude", "high"));
                Assert.Equal("1000", Text(dialog, "txtBxAltitude"));
                Assert.Equal(rating, Text(dialog, "lblIEC947Result"));
            });
        }

        [Fact]
        public void AboutTabShowsTheProductImageInTheTabOrderOfTheProduct()
        {
            Ui.Run(() =>
            {
                CalcSelectDialog dialog = Open("PowerStart [PS]");
                TabControl tabs = Ui.Get<TabControl>(dialog, "tabCntrlStarter");
                // PowerStart puts model selection first, then the calculation tab, then an About
                // tab with the product image. CompactStart has the calculation tab first and no
                // About tab.
                Assert.Equal(new[] { "tabSelectModel", "tabCalcMaxFLC", "tabAbout" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Name));
                Assert.NotNull(Ui.Get<PictureBox>(dialog, "pictureBoxProductImage").Image);
                tabs = Ui.Get<TabControl>(Open("CompactStart [CS]"), "tabCntrlStarter");
                Assert.Equal(new[] { "tabCalcMaxFLC", "tabSelectModel" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Name));
            });
        }
    }
}
