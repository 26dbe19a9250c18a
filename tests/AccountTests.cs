using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Game;
using App.Net.Transport;
using App.Session2;
using net.zaltaro.game.logic.msg;
using Xunit;

namespace GameClient2.Tests
{
    /// <summary>
    /// The account list's handlers and the real ConnectionManager against the stand-in game
    /// server on the port that tests/App.config's ServerUrl names.
    /// </summary>
    public class AccountTests
    {
        private const int Port = 18642;
        private static readonly string[] Accounts = { "acc-one", "acc-two", "acc-three", "acc-four" };

        private static void Click(MainForm form, string handler)
        {
            FormDriver.Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>Pumps events for a while, so that sends already under way are answered.</summary>
        private static void Settle()
        {
            Dialogs.Wait(() => false, 1);
        }

        [Fact]
        public void LoggedInAccountsAreListedShownPausedResumedAndRemoved()
        {
            var server = new GameServer.Server(Port);
            server.Start();
            MainForm form = FormDriver.Open();
            string file = Path.GetTempFileName();
            // The heartbeats sent to acc-one: one a RefreshTimer tick once it is logged in, one a click.
            Timer refresh = FormDriver.Get<Timer>(form, "RefreshTimer");
            int toOne = 0;
            refresh.Tick += (s, e) => toOne += SessionState.Profiles.ContainsKey("acc-one") ? 1 : 0;
            try
            {
                Dialogs.Answer(() => Click(form, "ShowLoginForm"), "acc-one");
                File.WriteAllText(file, "acc-two\n\nacc-three\nacc-four\n");
                Dialogs.Answer(() => Click(form, "OpenMultiLogin"), file);

                ListView list = FormDriver.Get<ListView>(form, "AccountList");
                Assert.Equal(Accounts, list.Items.Cast<ListViewItem>().Select(r => r.Text));

                // Every account reaches the stand-in at once: MceInit's and MceMapDetail's replies
                // land, and RefreshTimer's heartbeats arrive.
                foreach (string qq in Accounts)
                {
                    GameState state = SessionState.GetState(qq);
                    Assert.True(Dialogs.Wait(() => state.BagInfo != null && state.VisitTable.Count == 2 && server.Heartbeats(qq) > 0), qq);
                }

                Assert.Equal("http://127.0.0.1:18642/", list.Items[1].SubItems[1].Text);
                Assert.True(((Persistence.UserProfile)SessionState.Profiles["acc-two"]).AutoUpdate);

                // The stand-in's seed shop reaches the account's state.
                GameState two = SessionState.GetState("acc-two");
                Assert.True(Dialogs.Wait(() => two.VisitTable.Count == 2 && two.PlayerInfo != null && two.ActiveGuests != null));
                Assert.Equal("acc-two", two.Name);
                Assert.Equal(10, two.Level);
                Assert.Equal(5000, two.Money);
                Assert.Equal(3, two.BagInfo.goods.Count);
                Assert.Equal(2, two.SpecialGuests.specialinfo.Count);
                Assert.Equal(3, two.ActiveGuests.randGuest.Count);
                Assert.Equal(3, ((MseMapInfo)two.VisitTable[0]).items.Count);
                Assert.Equal(702, ((ItemOnMap)((MseMapInfo)two.VisitTable[0]).items[1]).propid);

                // Selecting an account makes it current and shows its log; details show its summary.
                list.Items[0].Selected = true;
                Click(form, "OnAccountSelected");
                Assert.Equal("acc-one", FormDriver.Get<string>(form, "CurrentAccount"));
                Assert.Contains("登录 http://127.0.0.1:18642/", FormDriver.Get<RichTextBox>(form, "LogBox").Text);
                var seen = Dialogs.Answer(() => Click(form, "ShowSelectedDetails"));
                Assert.Equal(SessionState.GetState("acc-one").BuildSummary(), seen.Single());

                // Heartbeats reach the stand-in, and the status bar shows the current account.
                Click(form, "OnRefreshTimerTick");
                Assert.True(Dialogs.Wait(() => server.Heartbeats("acc-one") > 0));
                Click(form, "OnRefreshTimerTick");
                toOne += 2;
                Assert.Equal("acc-one  等级:10  金钱:5000", FormDriver.Get<ToolStripStatusLabel>(form, "StatusLabel").Text);

                // Paused, acc-one sends no heartbeat while acc-two goes on; resumed, it sends again.
                // Only the clicks below send from here on; acc-one's sends under way are let finish.
                refresh.Stop();
                Click(form, "PauseSelectedAccounts");
                Assert.True(Dialogs.Wait(() => server.Heartbeats("acc-one") == toOne), "acc-one's sent heartbeats arrive");
                int paused = toOne;
                int other = server.Heartbeats("acc-two");
                Click(form, "OnRefreshTimerTick");
                Click(form, "OnRefreshTimerTick");
                Assert.True(Dialogs.Wait(() => server.Heartbeats("acc-two") >= other + 2), "acc-two's heartbeats go on");
                Assert.Equal(paused, server.Heartbeats("acc-one"));
                Click(form, "ResumeSelectedAccounts");
                Click(form, "OnRefreshTimerTick");
                Assert.True(Dialogs.Wait(() => server.Heartbeats("acc-one") > paused), "acc-one's heartbeats start again");

                // Clearing empties the current account's log and the pane.
                Click(form, "OnClearHistoryClicked");
                Assert.Empty(SessionState.GetState("acc-one").History);
                Assert.Equal("", FormDriver.Get<RichTextBox>(form, "LogBox").Text);

                // Removing drops the account from the list and from Profiles.
                Click(form, "RemoveSelectedAccounts");
                Assert.Equal(Accounts.Skip(1), list.Items.Cast<ListViewItem>().Select(r => r.Text));
                Assert.False(SessionState.Profiles.ContainsKey("acc-one"));
            }
            finally
            {
                foreach (string qq in Accounts)
                {
                    SessionState.Profiles.Remove(qq);
                }
                File.Delete(file);
                form.Close();
                Settle();
                server.Stop();
            }
        }

        [Fact]
        public void AnEmptyAccountIdIsRefused()
        {
            MainForm form = FormDriver.Open();
            int accounts = SessionState.Profiles.Count;
            Dialogs.Answer(() => Click(form, "ShowLoginForm"), "  ");
            Assert.Empty(FormDriver.Get<ListView>(form, "AccountList").Items);
            Assert.Equal(accounts, SessionState.Profiles.Count);
            form.Close();
        }

        [Fact]
        public void AWaitedSendStoresTheRepliesAndAFailedSendIsLoggedOrThrown()
        {
            var server = new GameServer.Server(Port);
            server.Start();
            try
            {
                var select = new MceSelectMap { id = "acc-wait", index = 2, hasIndex = true };
                ConnectionManager.SendMessage("acc-wait", select, true);
                Assert.Equal(1, SessionState.GetState("acc-wait").MapInfo.mapindex);
            }
            finally
            {
                server.Stop();
            }

            // With the server down a waited send throws; a send on a worker thread logs the failure.
            Assert.ThrowsAny<Exception>(() => ConnectionManager.SendMessage("acc-down", new MceHeartbeat(), true));
            ConnectionManager.SendMessage("acc-down", new MceHeartbeat(), false);
            GameState down = SessionState.GetState("acc-down");
            Assert.True(Dialogs.Wait(() => down.History.Count > 0));
            Assert.Contains("MceHeartbeat 失败：", (string)down.History[0]);
        }
    }
}
