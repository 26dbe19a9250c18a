/*
 * Runs the program's real entry point and checks, from inside it, that the main window appears
 * with its icons, first tab and tile list loaded, then closes the window so the entry point
 * returns. The checks run in a Windows Forms timer tick because the entry point does not return
 * while the window is open; values are copied into locals there and asserted only after it
 * returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GameClient2.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramStartOpensTheMainWindowAndClosingEndsIt()
        {
            MainForm shown = null;
            int icons = 0;
            string firstTab = null;
            bool loaded = false;
            // Ticks every 100 ms on the UI thread, looking for a visible MainForm.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                shown = Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible);
                if (shown != null)
                {
                    // Stopped first, so no later tick runs against the window being closed.
                    timer.Stop();
                    icons = FormDriver.Get<ImageList>(shown, "IconImageList").Images.Count;
                    firstTab = FormDriver.Get<TabControl>(shown, "MainTabs").TabPages[0].Text;
                    loaded = FormDriver.Get<System.Collections.ArrayList>(shown, "TileList") != null;
                    // Closing the window lets the entry point return.
                    shown.Close();
                }
            };
            // Started before the entry point is invoked; its ticks are raised once the program's
            // message loop is running.
            timer.Start();

            typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);

            Assert.NotNull(shown);
            Assert.Equal(8, icons);
            Assert.StartsWith("hidden:", firstTab);
            Assert.True(loaded);
            // The window must be disposed once it has closed; if the timer never found it, shown
            // is null and the first check fails.
            Assert.True(shown.IsDisposed);
        }
    }
}
