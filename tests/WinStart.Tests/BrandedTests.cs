/*
 * Tests the branded start of the main window, with each run given branded: true. Start shows a
 * Form1 and gives it about a second to settle. The tests then read private controls by the names
 * they pass as strings. They check the splash, the background panel, the product picture buttons,
 * the web link and the About dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WinStart.Tests
{
    public class BrandedTests
    {
        /// <summary>
        /// Shows a new main form, then handles window messages 20 times with 50 ms pauses, about
        /// one second in all, so work queued after Show can run before a test reads the form.
        /// </summary>
        static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            return form;
        }

        [Fact]
        public void StartShowsTheSplashThenTheBackgroundButtonsLinkAndTranslatedMenus()
        {
            Ui.Run(() =>
            {
                Form1 form = Start();
                SplashScreen splash = Ui.Get<SplashScreen>(form, "Splash");
                Assert.Equal("Loading user interface...", Ui.Get<string>(splash, "statusTxt"));
                // Full progress must already be reached within Start's one-second pump; a slower
                // splash fails here.
                Assert.Equal(100, splash.ProgressPosition);
                Panel panel = Ui.Get<Panel>(form, "panelBackground");
                Assert.Equal(new Size(800, 600), panel.BackgroundImage.Size);
                // Branded mode hides the company label, which the plain start in StartTests
                // expects to be visible and centred.
                Assert.False(Ui.Get<Label>(form, "lblCompany").Visible);
                LinkLabel web = Ui.Get<LinkLabel>(form, "linkLabelWeb");
                Assert.Equal("www.northwind-drives.example", web.Text);
                Assert.Equal(new Point(300, 540), web.Location);
                Assert.Equal(12f, web.Font.Size);
                // Exactly two picture buttons are expected, each 220 × 66, in this order among the
                // panel's controls.
                Assert.Equal(new[] { new Rectangle(300, 420, 220, 66), new Rectangle(180, 160, 220, 66) }, panel.Controls.OfType<PictureButton>().Select(b => b.Bounds));
                Assert.Equal("Language...", Ui.Get<ToolStripMenuItem>(form, "languageToolStripMenuItem").Text);
            }, branded: true);
        }

        [Fact]
        public void AProductButtonShowsItsStatesAndOpensThatProductsDialog()
        {
            Ui.Run(() =>
            {
                // Single throws unless exactly one button has this name, so a renamed or
                // duplicated product button fails here.
                PictureButton button = Ui.Get<Panel>(Start(), "panelBackground").Controls.OfType<PictureButton>().Single(b => b.Name == "PowerStart [PS]");
                // Paints the button into an off-screen bitmap of its own size by calling OnPaint
                // directly, then samples the centre pixel, so each state's colour is read without
                // drawing on screen.
                Func<Color> painted = () =>
                {
                    using (Bitmap bitmap = new Bitmap(220, 66))
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        Ui.Call(button, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 220, 66)));
                        return bitmap.GetPixel(110, 33);
                    }
                };
                // Colours are compared as ARGB values because Color equality also compares names,
                // so a known colour never equals the same pixel read back. The order checked is
                // normal, then hover after OnMouseEnter, then pressed after OnMouseDown.
                Assert.Equal(Color.SteelBlue.ToArgb(), painted().ToArgb());
                Ui.Call(button, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(Color.CornflowerBlue.ToArgb(), painted().ToArgb());
                Ui.Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Assert.Equal(Color.Navy.ToArgb(), painted().ToArgb());
                string title = null;
                // The click opens the product's dialog; the handler records its title and closes
                // it, so the run can go on.
                Ui.Answering(() => Ui.Call(button, "OnClick", EventArgs.Empty), dialog => { title = dialog.Text; dialog.Close(); });
                Assert.Equal("PowerStart - Select Model", title);
            }, branded: true);
        }

        [Fact]
        public void AboutOpensOverTheSplashImageWithVersionRevisionAndBuildTime()
        {
            // The expected revision and build-time labels are both derived from the version of
            // Form1's assembly.
            Version version = typeof(Form1).Assembly.GetName().Version;
            Ui.Run(() =>
            {
                Form1 form = Start();
                Ui.Answering(Ui.Get<ToolStripMenuItem>(form, "aboutToolStripMenuItem").PerformClick, about =>
                {
                    Assert.IsType<TransparentAboutDialog>(about);
                    Assert.Equal(new Size(550, 360), about.Size);
                    // The branded version label is fixed text, unlike the plain About test, which
                    // expects the full assembly version plus " beta".
                    Assert.Equal("WinStart 2.1", Ui.Get<Label>(about, "lblVersion").Text);
                    Assert.Equal("Build Revision: " + version.Revision, Ui.Get<Label>(about, "lblBuildNumber").Text);
                    // The build time is the fixed start date plus Build days and Revision
                    // two-second steps; for example, Build 10 and Revision 30 give ten days and 60
                    // seconds past it.
                    Assert.Equal("Build Date/Time: " + new DateTime(2000, 1, 1).AddDays(version.Build).AddSeconds(version.Revision * 2), Ui.Get<Label>(about, "lblBuild").Text);
                    Assert.Equal("www.northwind-drives.example", Ui.Get<LinkLabel>(about, "LinkWeb").Text);
                    Ui.Click(about, "OK");
                    Assert.False(about.Visible);
                });
            }, branded: true);
        }
    }
}
