// TEMPORARY SKELETON: the list handlers, filled by the game-data work.
using System;
using System.Windows.Forms;
namespace GameClient2
{
	public partial class MainForm
	{
		private void OnRefreshBagClicked(object sender, LinkLabelLinkClickedEventArgs e) { }
		private void OnBagColumnClick(object sender, ColumnClickEventArgs e) { }
		private void OnItemColumnClick(object sender, ColumnClickEventArgs e) { }
		private void OnMapSelectionChanged(object sender, EventArgs e) { }
		private void RefreshAllLists() { }
		private void ShowInfoDialog(object sender, LinkLabelLinkClickedEventArgs e) { }
	}
}
