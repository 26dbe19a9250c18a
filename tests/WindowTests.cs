/*
 * Opens the main window through FormDriver and calls its private handlers by name to check hiding
 * and restoring, the hot key, the side panel, the About box, the log pane and closing. With gives
 * each test a fresh window and always closes and disposes it, so one failing check does not leave
 * a window behind for the next test. Dialogs.Answer runs a call that shows a dialog, answers it
 * and returns what was shown, and Dialogs.Wait gives pending work time to run.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Diagnostics2;
using Xunit;

namespace GameClient2.Tests
{
    /// <summary>The main window's own jobs: tray, hot key, side panel, About, log pane, closing.</summary>
    public class WindowTests
    {
        private static void With(Action<MainForm> job)
        {
            MainForm form = FormDriver.Open();
            try
            {
                job(form);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void ResizeThatIsNotMinimizeKeepsWindowShown()
        {
            // Xvfb has no window manager, so a real minimize cannot happen here (WindowState
            // stays Normal); the SizeChanged path is driven with a plain resize instead.
            With(form =>
            {
                form.Width += 20;
                // The condition is never true, so this waits out its full limit, giving the
                // SizeChanged handler time to run before Visible is read.
                Dialogs.Wait(() => false, 1);
                Assert.True(form.Visible);
            });
        }

        [Fact]
        public void ChosenHotKeyHidesWindowAndTrayDoubleClickRestores()
        {
            With(form =>
            {
                // Sets F12 as the hot key by answering the settings dialog.
                Dialogs.Answer(() => FormDriver.Call(form, "ShowHotKeySettings", null, EventArgs.Empty), "F12");
                // A key other than the chosen one must leave the window shown.
                FormDriver.Call(form, "OnKeyDown", new KeyEventArgs(Keys.F11));
                Assert.True(form.Visible);
                FormDriver.Call(form, "OnKeyDown", new KeyEventArgs(Keys.F12));
                Assert.False(form.Visible);
                NotifyIcon tray = FormDriver.Get<NotifyIcon>(form, "trayIcon");
                // A left-button double click from the tray icon, click count 2, must restore the
                // window to Normal.
                FormDriver.Call(form, "ShowMainWindow", tray, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.True(form.Visible);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
            });
        }

        [Fact]
        public void SidePanelCollapsesAndExpands()
        {
            With(form =>
            {
                Panel panel = FormDriver.Get<Panel>(form, "LeftPanel");
                FormDriver.Call(form, "CollapsePanels", null, EventArgs.Empty);
                Assert.False(panel.Visible);
                FormDriver.Call(form, "ExpandPanels", null, EventArgs.Empty);
                Assert.True(panel.Visible);
            });
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            With(form =>
            {
                // Answers the About dialog with OK; seen holds the text of each dialog shown.
                var seen = Dialogs.Answer(() => FormDriver.Call(form, "ShowAboutDialog", null, EventArgs.Empty), DialogResult.OK);
                Assembly program = typeof(MainForm).Assembly;
                Assert.Single(seen);
                // The name and version are taken from the assembly's product and informational
                // version attributes.
                Assert.Contains(program.GetCustomAttribute<AssemblyProductAttribute>().Product, seen[0]);
                Assert.Contains(program.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, seen[0]);
            });
        }

        [Fact]
        public void LogPaneShowsCurrentAccountLinesClearsAndCopies()
        {
            With(form =>
            {
                RichTextBox log = FormDriver.Get<RichTextBox>(form, "LogBox");
                // Only lines for the current account, 70001, belong in the pane.
                FormDriver.Set(form, "CurrentAccount", "70001");
                Logger.WriteLog("70001", "own line");
                Logger.WriteLog("70002", "other account");
                // A line written from another thread must still reach the pane; Wait returns
                // whether the text showed up in time.
                var writer = new Thread(() => Logger.WriteLog("70001", "from a thread"));
                writer.Start();
                writer.Join();
                Assert.True(Dialogs.Wait(() => log.Text.Contains("from a thread")));
                Assert.Contains("own line", log.Text);
                Assert.DoesNotContain("other account", log.Text);

                FormDriver.Call(form, "CopyLogToClipboard", null, null);
                // The copied text must match the pane text exactly.
                Assert.Equal(log.Text, Clipboard.GetText());
                FormDriver.Call(form, "ClearLog", null, null);
                Assert.Equal("", log.Text);
            });
        }

        [Fact]
        public void ClosingHidesTrayIconAndUnhooksLog()
        {
            MainForm form = FormDriver.Open();
            NotifyIcon tray = FormDriver.Get<NotifyIcon>(form, "trayIcon");
            FormDriver.Set(form, "CurrentAccount", "70003");
            // Starts true, so the check fails if FormClosed never runs.
            bool trayShownAtClose = true;
            // Reads the tray icon's visibility while the window is closing.
            form.FormClosed += (s, e) => trayShownAtClose = tray.Visible;
            form.Close();
            form.Dispose();
            Assert.False(trayShownAtClose);
            // Writing for the closed window's account after disposal must not throw; the test
            // makes no other check here.
            Logger.WriteLog("70003", "after close");
        }
    }
}
