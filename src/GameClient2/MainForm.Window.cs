// TEMPORARY SKELETON: the window's own handlers, filled by the window work.
using System;
using System.Windows.Forms;
using GameDataCache;
namespace GameClient2
{
	public partial class MainForm
	{
		private void MainForm_Load(object sender, EventArgs e)
		{
			DataCache.Load();
			TileList = new System.Collections.ArrayList();
			columnSorter = new ListViewColumnSorter();
		}
		private void ClearLog(object sender, LinkLabelLinkClickedEventArgs e) { }
		private void CopyLogToClipboard(object sender, LinkLabelLinkClickedEventArgs e) { }
		private void OpenClickedLink(object sender, LinkClickedEventArgs e) { }
		private void HideWhenMinimized(object sender, EventArgs e) { }
		private void ShowMainWindow(object sender, MouseEventArgs e) { }
		private void OnFormClosing(object sender, FormClosingEventArgs e) { }
		private void ShowAboutDialog(object sender, EventArgs e) { }
		private void ExpandPanels(object sender, EventArgs e) { }
		private void CollapsePanels(object sender, EventArgs e) { }
		private void ShowHotKeySettings(object sender, EventArgs e) { }
		private void UnregisterHotKeyOnClose(object sender, FormClosedEventArgs e) { }
		private void OpenWebsite(object sender, EventArgs e) { }
		private void OpenSupportPage(object sender, EventArgs e) { }
	}
}
