// The main window's own handlers: start-up, the log pane, the tray, the Group menu and the links.
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Diagnostics2;
using GameDataCache;
using Microsoft.VisualBasic;
namespace GameClient2
{
	public partial class MainForm
	{
		// The key that hides the window to the tray when pressed in it (Keys.None: no hot key).
		private Keys hideKey = Keys.None;

		private void MainForm_Load(object sender, EventArgs e)
		{
			DataCache.Load();
			TileList = new System.Collections.ArrayList();
			columnSorter = new ListViewColumnSorter();
			GuestDefinitionList.ListViewItemSorter = columnSorter;
			PropList.ListViewItemSorter = columnSorter;
			GoodsList.ListViewItemSorter = columnSorter;
			StatisticsList.ListViewItemSorter = columnSorter;
			BagListView.ListViewItemSorter = columnSorter;
			MapItemList.ListViewItemSorter = columnSorter;
			Logger.LineWritten += ShowLogLine;
			RefreshTimer.Start();
			MapSelector.SelectedIndex = 0;
			MapItemsMapSelector.SelectedIndex = 0;
		}

		// Logger.LineWritten: the current account's lines go to the log pane, on the UI thread.
		private void ShowLogLine(string qq, string line)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action<string, string>(ShowLogLine), qq, line);
				return;
			}
			if (qq == CurrentAccount)
			{
				LogBox.AppendText(line + "\n");
			}
		}

		private void ClearLog(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LogBox.Clear();
		}

		private void CopyLogToClipboard(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Clipboard.SetText(LogBox.Text);
		}

		private void OpenClickedLink(object sender, LinkClickedEventArgs e)
		{
			OpenInBrowser(e.LinkText);
		}

		// Hands the address to the system browser; a failure is shown, not thrown.
		private void OpenInBrowser(string address)
		{
			try
			{
				Process.Start(address);
			}
			catch (Exception ex)
			{
				MessageBox.Show("打开链接失败：" + ex.Message);
			}
		}

		private void HideWhenMinimized(object sender, EventArgs e)
		{
			if (WindowState == FormWindowState.Minimized)
			{
				Hide();
			}
		}

		private void ShowMainWindow(object sender, MouseEventArgs e)
		{
			Show();
			WindowState = FormWindowState.Normal;
			Activate();
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			trayIcon.Visible = false;
		}

		private void ShowAboutDialog(object sender, EventArgs e)
		{
			MessageBox.Show(Application.ProductName + " " + Application.ProductVersion, Application.ProductName);
		}

		private void ExpandPanels(object sender, EventArgs e)
		{
			LeftPanel.Visible = true;
		}

		private void CollapsePanels(object sender, EventArgs e)
		{
			LeftPanel.Visible = false;
		}

		private void ShowHotKeySettings(object sender, EventArgs e)
		{
			string name = Interaction.InputBox("在本窗口中按下此键时隐藏到托盘（键名，如 F12、Ctrl+H；None 为不用热键）：", "热键设置", hideKey.ToString());
			if (name.Length == 0)
			{
				return;
			}
			try
			{
				hideKey = (Keys)new KeysConverter().ConvertFromString(name);
			}
			catch (Exception ex)
			{
				MessageBox.Show("无效的键名：" + name + " " + ex.Message);
				return;
			}
			KeyPreview = true;
			KeyDown -= HideOnHotKey;
			KeyDown += HideOnHotKey;
		}

		// KeyDown (with KeyPreview): the chosen key hides the window; the tray icon brings it back.
		private void HideOnHotKey(object sender, KeyEventArgs e)
		{
			if (hideKey != Keys.None && e.KeyData == hideKey)
			{
				e.Handled = true;
				Hide();
			}
		}

		// FormClosed: drops the hot key, and the log pane's hook so the closed window gets no more lines.
		private void UnregisterHotKeyOnClose(object sender, FormClosedEventArgs e)
		{
			KeyDown -= HideOnHotKey;
			hideKey = Keys.None;
			Logger.LineWritten -= ShowLogLine;
		}

		private void OpenWebsite(object sender, EventArgs e)
		{
			OpenInBrowser(WebsiteStatusLabel.Text);
		}

		private void OpenSupportPage(object sender, EventArgs e)
		{
			OpenInBrowser(WebsiteStatusLabel.Text);
		}
	}
}
