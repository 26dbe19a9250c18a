using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using net.zaltaro.game.logic.msg;
using App.Config;
using App.Game;
using App.Net.Transport;
using App.Session2;
using Diagnostics2;
using Persistence;

namespace GameClient2
{
	/// <summary>
	/// The account list: logging accounts in, their options, details and log, pausing, resuming
	/// and removing them, and the heartbeat that keeps them updated.
	/// </summary>
	public partial class MainForm
	{
		private void ShowLoginForm(object sender, EventArgs e)
		{
			LogIn(Interaction.InputBox("账号：", "登录", "", -1, -1));
		}

		/// <summary>Logs in every account of a text file, one id a line.</summary>
		private void OpenMultiLogin(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				// A cancelled dialog leaves FileName empty, as in the map files' dialogs.
				dialog.ShowDialog(this);
				if (dialog.FileName.Length == 0)
				{
					return;
				}
				foreach (string line in File.ReadAllLines(dialog.FileName))
				{
					LogIn(line);
				}
			}
		}

		/// <summary>
		/// Adds the account to Profiles (AutoUpdate on) and the list, makes it the current one
		/// and asks the server for its shop. An empty id logs nothing in.
		/// </summary>
		private void LogIn(string qq)
		{
			qq = qq.Trim();
			if (qq.Length == 0)
			{
				return;
			}
			UserProfile profile = new UserProfile();
			profile.AutoUpdate = true;
			SessionState.Profiles[qq] = profile;
			ListViewItem row = AccountList.Items.Add(qq);
			row.SubItems.Add(AppConfig.ServerUrl);
			CurrentAccount = qq;
			Logger.WriteLog(qq, "登录 " + AppConfig.ServerUrl);
			ConnectionManager.SendMessage(qq, new MceInit(), false);
			ConnectionManager.SendMessage(qq, new MceMapDetail(), false);
		}

		private void OpenOptionsWindow(object sender, EventArgs e)
		{
			if (AccountList.SelectedItems.Count == 0)
			{
				return;
			}
			string qq = AccountList.SelectedItems[0].Text;
			using (Form dialog = new Form())
			{
				PropertyGrid grid = new PropertyGrid();
				grid.Dock = DockStyle.Fill;
				grid.SelectedObject = SessionState.Profiles[qq];
				dialog.Text = qq;
				dialog.Controls.Add(grid);
				dialog.ShowDialog(this);
			}
		}

		private void OnAccountSelected(object sender, EventArgs e)
		{
			if (AccountList.SelectedItems.Count == 0)
			{
				return;
			}
			CurrentAccount = AccountList.SelectedItems[0].Text;
			GameState state = SessionState.GetState(CurrentAccount);
			StringBuilder text = new StringBuilder();
			lock (state.History)
			{
				foreach (string line in state.History)
				{
					text.AppendLine(line);
				}
			}
			LogBox.Text = text.ToString();
		}

		private void ShowSelectedDetails(object sender, EventArgs e)
		{
			if (AccountList.SelectedItems.Count > 0)
			{
				ShowSummary(AccountList.SelectedItems[0].Text);
			}
		}

		private void ShowCurrentAccountSummary(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (CurrentAccount != null)
			{
				ShowSummary(CurrentAccount);
			}
		}

		private void ShowSummary(string qq)
		{
			MessageBox.Show(SessionState.GetState(qq).BuildSummary(), qq);
		}

		private void PauseSelectedAccounts(object sender, EventArgs e)
		{
			SetAutoUpdate(false);
		}

		private void ResumeSelectedAccounts(object sender, EventArgs e)
		{
			SetAutoUpdate(true);
		}

		private void SetAutoUpdate(bool on)
		{
			foreach (ListViewItem row in AccountList.SelectedItems)
			{
				((UserProfile)SessionState.Profiles[row.Text]).AutoUpdate = on;
				Logger.WriteLog(row.Text, on ? "恢复更新" : "暂停更新");
			}
		}

		private void RemoveSelectedAccounts(object sender, EventArgs e)
		{
			foreach (ListViewItem row in new ArrayList(AccountList.SelectedItems))
			{
				SessionState.Profiles.Remove(row.Text);
				AccountList.Items.Remove(row);
				if (row.Text == CurrentAccount)
				{
					CurrentAccount = null;
				}
			}
		}

		private void OnClearHistoryClicked(object sender, EventArgs e)
		{
			if (CurrentAccount == null)
			{
				return;
			}
			GameState state = SessionState.GetState(CurrentAccount);
			lock (state.History)
			{
				state.History.Clear();
			}
			LogBox.Clear();
		}

		/// <summary>
		/// RefreshTimer's tick: a heartbeat for every account whose AutoUpdate is on, and the
		/// current account's name, level and money in the status bar.
		/// </summary>
		private void OnRefreshTimerTick(object sender, EventArgs e)
		{
			ArrayList accounts;
			lock (SessionState.Profiles.SyncRoot)
			{
				accounts = new ArrayList(SessionState.Profiles.Keys);
			}
			foreach (string qq in accounts)
			{
				UserProfile profile = (UserProfile)SessionState.Profiles[qq];
				if (profile.AutoUpdate)
				{
					ConnectionManager.SendMessage(qq, new MceHeartbeat(), false);
				}
			}
			if (CurrentAccount != null)
			{
				GameState state = SessionState.GetState(CurrentAccount);
				StatusLabel.Text = state.Name + "  等级:" + state.Level + "  金钱:" + state.Money;
			}
		}

		private void OnOpenServerLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (AccountList.SelectedItems.Count == 0)
			{
				return;
			}
			string url = AccountList.SelectedItems[0].SubItems[1].Text;
			try
			{
				System.Diagnostics.Process.Start(url);
			}
			catch (Exception ex)
			{
				MessageBox.Show("打开链接失败：" + url + " " + ex.Message);
			}
		}
	}
}
