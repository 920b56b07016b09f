/*
 * Covers start-up and shutdown of WinStart: the main window's company label, icon and starters
 * menu, the language dialog and how its choice is kept, and Exit. It also launches the program as
 * its own process with no database, with invalid data, and twice. Resource lookup is tested on a
 * WinStartResourceManager filled in memory. A final test checks that a text uses the distributor's
 * application name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using WinStartLibrary;
using Xunit;

namespace WinStart.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowShowsTheDistributorAndOnlyItsProducts()
        {
            Ui.Run(() =>
            {
                Form1 form = new Form1();
                form.Show();
                Application.DoEvents();
                Label company = Ui.Get<Label>(form, "lblCompany");
                Assert.Equal("Northwind Drives Ltd", company.Text);
                // The label's centre must lie within 2 px of the form's centre, which allows for
                // integer halving.
                Assert.InRange(company.Left + company.Width / 2 - form.Width / 2, -2, 2);
                Assert.Equal(32, form.Icon.Width);
                ToolStripMenuItem starters = Ui.Get<ToolStripMenuItem>(form, "startersToolStripMenuItem");
                // The starters menu lists just the distributor's two products, each ending in an
                // ellipsis.
                Assert.Equal(new[] { "CompactStart...", "PowerStart..." }, starters.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            });
        }

        [Fact]
        public void LanguageChoiceIsStoredRelabelsTheMenusAndHoldsAtTheNextStart()
        {
            Ui.Run(() =>
            {
                Form1 form = new Form1();
                ToolStripMenuItem language = Ui.Get<ToolStripMenuItem>(form, "languageToolStripMenuItem");
                List<string> offered = null;
                Ui.Answering(language.PerformClick, dialog =>
                {
                    ComboBox languages = Ui.Get<ComboBox>(dialog, "comboBxLanguage");
                    offered = languages.Items.Cast<string>().ToList();
                    Assert.Equal(new CultureInfo("en-GB").DisplayName, languages.SelectedItem);
                    languages.SelectedIndex = 1;
                    // Cancel must discard the choice of index 1, which the next assertion
                    // confirms.
                    Ui.Get<Button>(dialog, "btnCancel").PerformClick();
                });
                Assert.Equal(new[] { new CultureInfo("en-GB").DisplayName, new CultureInfo("fr-FR").DisplayName }, offered);
                Assert.Equal("en-GB", Options.GetSetting(WinStartSetting.Language));

                Ui.Answering(language.PerformClick, dialog =>
                {
                    ComboBox languages = Ui.Get<ComboBox>(dialog, "comboBxLanguage");    // the user types a name that no item has
                    System.Drawing.Point at = languages.PointToScreen(new System.Drawing.Point(20, languages.Height / 2));
                    // Real input is sent with xdotool so the text goes through the combo's edit
                    // box; ctrl+a selects the current text, and the typed name replaces it.
                    System.Diagnostics.Process.Start("xdotool", "windowfocus " + dialog.Handle + " mousemove " + at.X + " " + at.Y + " click 1 key ctrl+a type Klingon").WaitForExit();
                    // Handles messages for about a second, so the typed keys reach the combo
                    // before its text is read.
                    for (int i = 0; i < 20; i++, System.Threading.Thread.Sleep(50)) Application.DoEvents();
                    Assert.Equal("Klingon", languages.Text);
                    Ui.Get<Button>(dialog, "btnOk").PerformClick();
                });
                // A name that matches no item leaves the stored language unchanged, even after OK.
                Assert.Equal("en-GB", Options.GetSetting(WinStartSetting.Language));

                Ui.Answering(language.PerformClick, dialog =>
                {
                    Ui.Get<ComboBox>(dialog, "comboBxLanguage").SelectedIndex = 1;
                    Ui.Get<Button>(dialog, "btnOk").PerformClick();
                });
                Assert.Equal("fr-FR", Options.GetSetting(WinStartSetting.Language));
                // The open form's menus are relabelled in French at once.
                Assert.Equal("Fichier", Ui.Get<ToolStripMenuItem>(form, "fileToolStripMenuItem").Text);

                // The UI culture is reset to en-GB before a new form is built. The stored fr-FR
                // setting must take over at construction, in both the new menus and the thread
                // culture.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-GB");
                Form1 next = new Form1();
                Assert.Equal("Fichier", Ui.Get<ToolStripMenuItem>(next, "fileToolStripMenuItem").Text);
                Assert.Equal("fr-FR", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("Quitter", FileManager.GetString("menu_exit"));
            });
        }

        [Fact]
        public void ExitClosesTheMainWindow()
        {
            Ui.Run(() =>
            {
                Form1 form = new Form1();
                form.Show();
                Ui.Get<ToolStripMenuItem>(form, "exitToolStripMenuItem").PerformClick();
                // Exit must dispose the form, not just hide it.
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void WithoutADatabaseTheProgramSaysSoAndEnds()
        {
            // The setup writes nothing, so the program starts without a database and is expected
            // to end on its own, with code 0 and no exception text.
            using (var program = Ui.Start(folder => { }))
            {
                Assert.True(Ui.AnswerUntilExit(program));
                Assert.Equal(0, program.ExitCode);
                Assert.DoesNotContain("Exception", program.StandardError.ReadToEnd());
            }
        }

        [Fact]
        public void InvalidProductDataIsReportedAndTheProgramEnds()
        {
            using (var program = Ui.Start(folder =>
            {
                DatabaseWriter.Program.Write(folder, DatabaseWriter.Program.DefaultCode, false);
                // Writes the default database, then sets tj of the third model of the second
                // product of the first platform to 250, the invalid data this test needs.
                Ui.Rewrite(folder, db => ((PlatformRecord)db.ProductDB[0]).ProductList[1].ModelList[2].tj = 250);
            }))
            {
                Assert.True(Ui.AnswerUntilExit(program));
                Assert.Equal(0, program.ExitCode);
            }
        }

        [Fact]
        public void ASecondLaunchOpensNoSecondWindow()
        {
            using (var first = Ui.Start(folder => DatabaseWriter.Program.Write(folder, DatabaseWriter.Program.DefaultCode, false)))
            {
                // Waits up to 60 s for a visible window titled exactly WinStart, so the second
                // launch starts only once the first is up.
                System.Diagnostics.Process.Start("timeout", "60 xdotool search --sync --onlyvisible --name ^WinStart$").WaitForExit();
                using (var second = Ui.Start(folder => DatabaseWriter.Program.Write(folder, DatabaseWriter.Program.DefaultCode, false)))
                {
                    // The second process must exit within 20 s while the first keeps running.
                    Assert.True(second.WaitForExit(20000));
                    Assert.False(first.HasExited);
                }
                // The first instance is still running at this point, so the test kills it.
                first.Kill();
            }
        }

        [Fact]
        public void ResourceManagerFallsBackFromTheCultureToItsLanguageThenToEnglish()
        {
            WinStartResourceManager manager = new WinStartResourceManager();
            foreach (string name in new[] { "en-GB", "fr-FR", "es-ES" })
            {
                LanguageResource resource = new LanguageResource(new CultureInfo(name));
                resource.SaveString("key", name);
                // Each of the three resources stores its own culture name under "key", so the
                // returned value shows which resource answered.
                manager.LanguageResources.Add(resource);
            }
            Assert.Equal("es-ES", manager.GetString("key", new CultureInfo("es-ES")));
            // fr-CA has no resource of its own and falls back to its language, fr; de-DE has none
            // and falls back to English.
            Assert.Equal("fr-FR", manager.GetString("key", new CultureInfo("fr-CA")));
            Assert.Equal("en-GB", manager.GetString("key", new CultureInfo("de-DE")));
            // A key that no resource has throws. After the English resource at index 0 is removed,
            // de-DE has no fallback and throws too.
            Assert.Throws<ApplicationException>(() => manager.GetString("missing", new CultureInfo("de-DE")));
            manager.LanguageResources.RemoveAt(0);
            Assert.Throws<ApplicationException>(() => manager.GetString("key", new CultureInfo("de-DE")));
        }

        [Fact]
        public void TextsNameTheDistributorsApplication()
        {
            Ui.Run(() =>
            {
                Ui.Rewrite(Ui.Bin, db => db.Distributor.ApplicationName = "MotorPro");
                Assert.True(new FileManager().LoadDatabase());
                // The culture is set explicitly, so the English text is read, with the application
                // name taken from the rewritten database.
                FileManager.SetUICulture(new CultureInfo("en-GB"));
                Assert.Equal("About MotorPro...", FileManager.GetString("dlg_about"));
            });
        }
    }
}
