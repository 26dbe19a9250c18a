// TEMPORARY SKELETON: the account handlers, filled by the accounts and server work.
using System;
using System.Windows.Forms;
namespace GameClient2
{
	public partial class MainForm
	{
		private void ShowLoginForm(object sender, EventArgs e) { }
		private void OpenMultiLogin(object sender, EventArgs e) { }
		private void OpenOptionsWindow(object sender, EventArgs e) { }
		private void OnTaskSelected(object sender, EventArgs e) { }
		private void ShowSelectedDetails(object sender, EventArgs e) { }
		private void ShowThreadDetails(object sender, LinkLabelLinkClickedEventArgs e) { }
		private void SuspendSelectedThreads(object sender, EventArgs e) { }
		private void ResumeSelectedThreads(object sender, EventArgs e) { }
		private void RemoveSelectedTasks(object sender, EventArgs e) { }
		private void OnClearHistoryClicked(object sender, EventArgs e) { }
		private void OnStartClicked(object sender, EventArgs e) { }
		private void OnOpenServerLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { }
	}
}
