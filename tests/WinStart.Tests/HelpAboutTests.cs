/*
 * Checks the Help and About menus and the web links. Help launches are observed through a shell
 * script named in MONO_HELP_VIEWER, which appends each argument it receives to a temp log; Lines
 * polls that log. Link clicks are checked against the log file named in BROWSER_LOG. The About
 * labels are compared with the assembly's version and file time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WinStart.Tests
{
    public class HelpAboutTests
    {
        [Fact]
        public void HelpTopicsOpensTheHelpFileOfTheUiLanguage()
        {
            string log = Path.GetTempFileName();
            string viewer = Path.GetTempFileName();
            // The script appends its first argument, one line per launch, so the log's lines are
            // the help files opened, in order.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" >> " + log + "\n");
            // The script must be executable to be launched as a viewer.
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            Ui.Run(() =>
            {
                Form1 form = new Form1();
                ToolStripMenuItem help = Ui.Get<ToolStripMenuItem>(form, "helpTopicsToolStripMenuItem");
                help.PerformClick();
                // Waits until the first launch is logged before switching language, so the log
                // lines stay in launch order.
                Lines(log, 1);
                Options.SetSetting(WinStartSetting.Language, "fr-FR");
                help.PerformClick();
                Lines(log, 2);
                // No Spanish file, though the exe's path (tests/) holds "es", and no English one to fall back to: none opens
                string english = Path.Combine(Ui.Bin, "help", "winstart-en.chm");
                // The English file is moved aside and put back in finally, so a failing click
                // cannot leave it missing for later tests.
                File.Move(english, english + ".away");
                try
                {
                    Options.SetSetting(WinStartSetting.Language, "es-ES");
                    help.PerformClick();
                }
                finally { File.Move(english + ".away", english); }
            });
            // Exactly two lines are expected: the Spanish launch must open nothing. Lines waits
            // its full 5 s for a third line, then returns the two it has.
            Assert.Equal(new[] { Path.Combine(Ui.Bin, "help", "winstart-en.chm"), Path.Combine(Ui.Bin, "help", "winstart-fr.chm") }, Lines(log, 3));
        }

        [Fact]
        public void AboutShowsTheVersionBuildTimeCopyrightAndWebAddress()
        {
            Version version = typeof(Form1).Assembly.GetName().Version;
            Ui.Run(() =>
            {
                Form1 form = new Form1();
                Ui.Answering(Ui.Get<ToolStripMenuItem>(form, "aboutToolStripMenuItem").PerformClick, about =>
                {
                    Assert.Equal("WinStart " + version + " beta", Ui.Get<Label>(about, "lblVersion").Text);
                    DateTime built = DateTime.Parse(Ui.Get<Label>(about, "lblBuild").Text.Substring("Build Date/Time: ".Length));
                    // The displayed build time must lie between ten minutes before the assembly
                    // file was last written and now.
                    Assert.InRange(built, File.GetLastWriteTime(typeof(Form1).Assembly.Location).AddMinutes(-10), DateTime.Now);
                    Assert.Equal("Copyright © 2007 - Northwind Drives Ltd", Ui.Get<Label>(about, "lblCopyright").Text);
                    Assert.Equal("www.northwind-drives.example", Ui.Get<LinkLabel>(about, "linkLblWeb").Text);
                    Ui.Get<Button>(about, "btnOk").PerformClick();
                    Assert.False(about.Visible);
                });

                // With the distributor's Web field emptied, a freshly built Form1's About link
                // shows no text.
                Ui.Rewrite(Ui.Bin, db => db.Distributor.Web = "");
                form = new Form1();
                Ui.Answering(Ui.Get<ToolStripMenuItem>(form, "aboutToolStripMenuItem").PerformClick, about =>
                {
                    Assert.Equal("", Ui.Get<LinkLabel>(about, "linkLblWeb").Text);
                    about.Close();
                });
            });
        }

        [Fact]
        public void WebAddressesOpenInTheBrowserAndLeaveTheWindowsOpen()
        {
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("BROWSER_LOG", log);
            Ui.Run(() =>
            {
                Form1 form = new Form1();
                form.Show();
                Ui.Answering(Ui.Get<ToolStripMenuItem>(form, "aboutToolStripMenuItem").PerformClick, about =>
                {
                    Click(Ui.Get<LinkLabel>(about, "linkLblWeb"));
                    Assert.True(about.Visible);
                    about.Close();
                });
                Assert.True(form.Visible);
            });
            Ui.Run(() =>
            {
                Form1 form = new Form1();
                form.Show();
                Click(Ui.Get<LinkLabel>(form, "linkLabelWeb"));
                Assert.True(form.Visible);
            }, branded: true);
            Assert.Equal(new[] { "http://www.northwind-drives.example", "http://www.northwind-drives.example" }, Lines(log, 2));
        }

        // The lines of the log once it holds count of them, or after 5 s.
        static string[] Lines(string log, int count)
        {
            string[] lines = null;
            // The file is reread before each length check. After 50 tries of 100 ms, whatever the
            // last read held is returned, even if it has fewer than count lines.
            for (int i = 0; i < 50 && (lines = File.ReadAllLines(log)).Length < count; i++) Thread.Sleep(100);
            return lines;
        }

        static void Click(LinkLabel link)
        {
            // Raises the first link's click event directly, so no window needs to be on screen.
            Ui.Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
        }
    }
}
